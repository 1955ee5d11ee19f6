/*
 * Describes an HL7 acknowledgement. Every constructor ends with MessageType set to HL7ACK, and the
 * ones that take an argument carry the message control id being acknowledged.
 */
namespace FENRATRA.communication.messages.LabUMatHL7.Output
{
    public class Acknowledge : OutputBase
    {
        public Acknowledge() : base()
        {
            MessageType = MessageType.HL7ACK;
        }

        public Acknowledge(OutputBase other) : this()
        {
            MessageControlId = other.MessageControlId;
            MessageType = MessageType.HL7ACK;
        }

        public Acknowledge(string messageControlId) : this()
        {
            MessageControlId = messageControlId;
        }
    }
}
