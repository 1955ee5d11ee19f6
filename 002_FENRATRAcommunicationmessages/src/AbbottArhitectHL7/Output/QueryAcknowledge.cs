/*
 * Output type for the HL7 QCK query acknowledgement. Each constructor sets MessageType to HL7QCK,
 * and two of them also take the control id, either directly or from another output.
 */
namespace FENRATRA.communication.messages.AbbottArhitectHL7.Output
{
    public class QueryAcknowledge : OutputBase
    {
        public QueryAcknowledge()
        {
            MessageType = MessageType.HL7QCK;
        }

        public QueryAcknowledge(OutputBase other)
        {
            MessageControlId = other.MessageControlId;

            MessageType = MessageType.HL7QCK;
        }

        public QueryAcknowledge(string messageControlId)
        {
            MessageType = MessageType.HL7QCK;
            MessageControlId = messageControlId;
        }
    }
}
