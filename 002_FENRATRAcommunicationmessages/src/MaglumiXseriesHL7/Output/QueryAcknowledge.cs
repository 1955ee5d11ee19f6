/*
 * Query acknowledgement output: each constructor sets MessageType to HL7QCK. Two constructors also
 * take the control id that QueryAcknowledgeMessage writes into MSH-10 and MSA-2.
 */
namespace FENRATRA.communication.messages.MaglumiXseriesHL7.Output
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
