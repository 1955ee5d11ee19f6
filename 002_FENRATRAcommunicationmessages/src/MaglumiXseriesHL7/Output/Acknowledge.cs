/*
 * Parsed or outgoing acknowledgement: every constructor sets MessageType to HL7ACK. Two
 * constructors take a control id, from another output or directly, for AcknowledgeMessage to echo.
 */
namespace FENRATRA.communication.messages.MaglumiXseriesHL7.Output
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
