/*
 * Output that carries the control id to acknowledge. Every constructor fixes MessageType to
 * HL7ACK, and the copy and string constructors also take the control id from their argument.
 */
namespace FENRATRA.communication.messages.MNChip.Output
{
    public class Acknowledge : OutputBase
    {
        public Acknowledge()
        {
            MessageType = FENRATRA.communication.MessageType.HL7ACK;
        }

        public Acknowledge(OutputBase other)
        {
            MessageControlId = other.MessageControlId;
            MessageType = FENRATRA.communication.MessageType.HL7ACK;
        }

        public Acknowledge(string messageControlId)
        {
            MessageType = FENRATRA.communication.MessageType.HL7ACK;
            MessageControlId = messageControlId;
        }
    }
}
