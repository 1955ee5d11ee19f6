/*
 * Output of a parsed or outgoing acknowledgement; each of the three constructors sets MessageType
 * to HL7ACK and the others also set the control ID, taken from another output or given directly.
 */
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.DiruiFUS1000.Output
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
