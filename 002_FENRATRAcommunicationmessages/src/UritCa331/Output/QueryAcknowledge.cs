/*
 * Output type for a query acknowledgement; every constructor marks it HL7QCK, and the copy and
 * string constructors also set the MessageControlId that QueryAcknowledgeMessage echoes.
 */
namespace FENRATRA.communication.messages.UritCa331.Output
{
    public class QueryAcknowledge : OutputBase
    {
        public QueryAcknowledge()
        {
            MessageType = communication.MessageType.HL7QCK;
        }

        public QueryAcknowledge(OutputBase other)
        {
            MessageControlId = other.MessageControlId;
            MessageType = communication.MessageType.HL7QCK;
        }

        public QueryAcknowledge(string messageControlId)
        {
            MessageType = communication.MessageType.HL7QCK;
            MessageControlId = messageControlId;
        }
    }
}
