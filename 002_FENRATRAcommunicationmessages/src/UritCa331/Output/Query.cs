/*
 * Parsed device query: constructors mark it FullQuery, QueryMessage.TryParse fills QrdString with
 * the segment after MSH and PatientId from its field at index 8, and OrderMessage reads QrdString
 * and DeviceType.
 */
namespace FENRATRA.communication.messages.UritCa331.Output
{
    public class Query : OutputBase
    {
        public Query()
        {
            MessageType = communication.MessageType.FullQuery;
        }

        public Query(OutputBase other)
        {
            MessageControlId = other.MessageControlId;
            MessageType = communication.MessageType.FullQuery;
        }

        public Query(string messageControlId)
        {
            MessageType = communication.MessageType.FullQuery;
            MessageControlId = messageControlId;
        }
        public string QrdString { get; set; }

        public string PatientId {get; set;}

        public string DeviceType { get; set; }
    }
}
