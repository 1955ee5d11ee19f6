/*
 * Output type for an HL7 acknowledgement. Every constructor fixes MessageType to HL7ACK, and two
 * of them also set the control id, either from a string or from another output.
 */
namespace FENRATRA.communication.messages.AbbottArhitectHL7.Output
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
