using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.AbbottArhitectHL7.Output
{
    /// <summary>
    /// Class Query.
    /// </summary>
    /// <seealso cref="OutputBase" />
    public class Query : OutputBase
    {
        /// <summary>
        /// Gets or sets the query string.
        /// </summary>
        /// <value>
        /// The query string.
        /// </value>
        public string QrdString { get; set; }


        /// <summary>
        ///     Gets or sets the patient i d.
        /// </summary>
        /// <value>
        ///     The patient i d.
        /// </value>
        public string PatientId { get; set; }

        /// <summary>
        /// Every constructor sets the type to FullQuery, whichever one is used.
        /// </summary>
        public Query()
        {
            MessageType = MessageType.FullQuery;
        }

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
    }
}
