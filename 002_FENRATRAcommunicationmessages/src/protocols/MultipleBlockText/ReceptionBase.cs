using System.Linq;

namespace FENRATRA.communication.messages.protocols.MultipleBlockText
{
    /// <summary>
    /// Reception of a message sent as several checksummed blocks. Outgoing messages are queued as
    /// they are given, and the transmission ends when EOT is the next one to go.
    /// </summary>
    public class ReceptionBase : File.ReceptionBase
    {
        public override void AddOutgoingMessage(OutgoingMessage message)
        {
            lock (_door)
            {
                OutgoingMessages.Enqueue(message);
            }
        }

        public override bool EndsTransmission
        {
            get
            {
                lock (_door)
                {
                    return OutgoingMessages.Any() && OutgoingMessages.Peek().Message == EndOfTransmissionMessage;
                }
            }
        }

        public override string EndOfTransmissionMessage => ((char)Scsp.ASTM.ControlCharacter.EOT).ToString();
    }
}
