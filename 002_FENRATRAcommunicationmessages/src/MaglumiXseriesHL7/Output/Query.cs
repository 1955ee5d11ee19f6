/*
 * Parsed HL7 query whose constructors all set MessageType to FullQuery. QueryMessage stores the
 * whole second segment in QrdString and its patient id in PatientId.
 */
namespace FENRATRA.communication.messages.MaglumiXseriesHL7.Output
{
    public class Query : OutputBase
    {
        public Query()
        {
            MessageType = MessageType.FullQuery;
        }

        /// <summary>
        /// Carries the control id forward so the reply can echo it.
        /// </summary>
        public Query(OutputBase other)
        {
            MessageControlId = other.MessageControlId;
            MessageType = MessageType.FullQuery;
        }

        public Query(string messageControlId)
        {
            MessageType = MessageType.FullQuery;
            MessageControlId = messageControlId;
        }

        public string QrdString { get; set; }
        public string PatientId { get; set; }
        public string DeviceSoftwareVersion { get; set; }
    }
}
