/*
 * Output object for acknowledgements. Each constructor fixes MessageType to HL7ACK; two of them
 * also set the control id, taken either from another output or from a string.
 */
namespace FENRATRA.communication.messages.YhloiFlash1200.Output
{
    public class Acknowledge : OutputBase
    {
        public Acknowledge() : base() { MessageType = MessageType.HL7ACK; }

        public Acknowledge(OutputBase other) 
        { 
            MessageControlId = other.MessageControlId; 
            MessageType = MessageType.HL7ACK; 
        }

        public Acknowledge(string messageControlId) { MessageType = MessageType.HL7ACK; MessageControlId = messageControlId; }
    }
}
