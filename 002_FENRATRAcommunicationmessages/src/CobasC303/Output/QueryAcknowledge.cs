/*
 * Output object for the query reply, fixed to MessageType HL7QCK. The three-argument constructor
 * carries the control id, query tag and raw query line that QueryAcknowledgeMessage writes into
 * MSA, QAK and the echoed segment.
 */
namespace FENRATRA.communication.messages.CobasC303.Output
{
    public class QueryAcknowledge : OutputBase
    {
        public QueryAcknowledge() : base()
        {
            MessageType = MessageType.HL7QCK;
        }

        public QueryAcknowledge(OutputBase other)
        {
            MessageControlId = other.MessageControlId;
            MessageType = MessageType.HL7QCK;
        }

        public QueryAcknowledge(string messageControlId, string queryTag, string qrdString) : this()
        {
            MessageType = MessageType.HL7QCK;
            MessageControlId = messageControlId;
            this.QueryTag = queryTag;
            this.QrdString = qrdString;
        }

        public string QueryTag { get; set; }

        public string QrdString { get; set; }
    }
}
