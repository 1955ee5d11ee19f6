namespace FENRATRA.communication.messages.protocols.Text
{
    /// <summary>
    /// Text-based reception: the file-based reception under the name the text devices use, except
    /// that outgoing messages are queued instead of refused.
    /// </summary>
    public class ReceptionBase : File.ReceptionBase
    {
        public ReceptionBase()
        {
        }

        public ReceptionBase(string patientId) : base(patientId)
        {
        }

        public override void AddOutgoingMessage(OutgoingMessage message)
        {
            lock (_door)
            {
                OutgoingMessages.Enqueue(message);
            }
        }
    }
}
