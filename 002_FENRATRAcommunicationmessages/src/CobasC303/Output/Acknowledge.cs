/*
 * Output object for an HL7 acknowledgment. Every constructor fixes MessageType to HL7ACK, and the
 * other two also carry the control id that the reply echoes.
 */
namespace FENRATRA.communication.messages.CobasC303.Output
{
    public class Acknowledge : OutputBase
    {
        public Acknowledge() : base()
        {
            MessageType = MessageType.HL7ACK;
        }

        public Acknowledge(OutputBase other)
        {
            MessageControlId = other.MessageControlId;
            MessageType = MessageType.HL7ACK;
        }

        public Acknowledge(string messageControlId ) : this()
        {
            MessageType = MessageType.HL7ACK;
            MessageControlId = messageControlId;
        }

    }
}
