/*
 * Output object for a host query. QueryMessage fills the tag, patient id, rack id, rack position
 * and the raw second line. QueryAcknowledgeMessage echoes the tag and that line, and OrderMessage
 * uses the rack fields.
 */
namespace FENRATRA.communication.messages.CobasC303.Output
{
    public class Query : OutputBase
    {
        public Query() : base()
        {
            MessageType = MessageType.FullQuery;
        }

        public Query(OutputBase other)
        {
            MessageControlId = other.MessageControlId;
            MessageType = MessageType.FullQuery;
        }

        public Query(string messageControlId) : this()
        {
            MessageType = MessageType.FullQuery;
            MessageControlId = messageControlId;
        }

        public string QrdString { get; set; }

        public string PatientId { get; set; }

        public string QueryTag { get; set; }

        public string RackId { get; set;  }

        public string RackPosition { get; set; }
    }
}
