/*
 * HL7 acknowledgement output. Every constructor sets MessageType to HL7ACK. The control id is
 * copied from another output, taken from the argument, or left null.
 */
namespace FENRATRA.communication.messages.Urit51xx.Output
{
    public class Acknowledge : OutputBase
    {
        public Acknowledge()
        {
            MessageType = MessageType.HL7ACK;
        }

        public Acknowledge(OutputBase other)
        {
            MessageControlId = other.MessageControlId;
            MessageType = MessageType.HL7ACK;
        }

        public Acknowledge(string messageControlId)
        {
            MessageType = MessageType.HL7ACK;
            MessageControlId = messageControlId;
        }
    }
}
