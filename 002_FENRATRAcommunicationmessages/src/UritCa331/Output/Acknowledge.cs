/*
 * Output type for acknowledgements; every constructor sets MessageType to HL7ACK, and the copy and
 * string constructors also set the MessageControlId that the reply echoes.
 */
namespace FENRATRA.communication.messages.UritCa331.Output
{
    public class Acknowledge : OutputBase
    {
        public Acknowledge()
        {
            MessageType = communication.MessageType.HL7ACK;
        }

        public Acknowledge(OutputBase other)
        {
            MessageControlId = other.MessageControlId;
            MessageType = communication.MessageType.HL7ACK;
        }

        public Acknowledge(string messageControlId)
        {
            MessageType = communication.MessageType.HL7ACK;
            MessageControlId = messageControlId;
        }
    }
}
