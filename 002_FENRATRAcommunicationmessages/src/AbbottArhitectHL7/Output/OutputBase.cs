using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.AbbottArhitectHL7.Output
{
    /// <summary>
    /// Class OutputBase.
    /// </summary>
    /// <seealso cref="FENRATRA.communication.messages.protocols.HL7.IOutput" />
    public class OutputBase : IOutput
    {
        public OutputBase()
        {
        }

        /// <summary>
        /// Only the control id is copied; the sequence, record type and message type stay
        /// unchanged.
        /// </summary>
        public void FromBase(IOutput other)
        {
            MessageControlId = other.MessageControlId;
        }

        /// <summary>
        /// Gets or sets the sequence.
        /// </summary>
        /// <value>
        /// The sequence.
        /// </value>
        public int Sequence { get; set; }

        /// <summary>
        /// Gets or sets the type of the record.
        /// </summary>
        /// <value>
        /// The type of the record.
        /// </value>
        public char RecordTypeId { get; set; }

        /// <summary>
        /// The MSH-10 value, echoed in every acknowledgement so the analyzer can match replies to
        /// its messages.
        /// </summary>
        public string MessageControlId { get; set; }

        /// <summary>
        /// The new type of the message
        /// </summary>
        public MessageType MessageType { get; set; }
    }
}
