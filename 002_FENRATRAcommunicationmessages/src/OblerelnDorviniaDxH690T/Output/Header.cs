using System;

namespace FENRATRA.communication.messages.OblerelnDorviniaDxH690T.Output
{
    /// <summary>
    /// The fields mirror the header record. Only Delimiters, InstrumentType and TimeOfMessage are
    /// filled by parsing.
    /// </summary>
    public class Header : OutputBase
    {
        public Header() { }

        /// <summary>
        /// OutputBase constructor for base conversion
        /// </summary>
        /// <param name="other"></param>
        public Header(OutputBase other) : base()
        {
            // Only the record prefix is copied. The header-specific fields stay unset.
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
        /// <summary>
        /// Delimiters definition
        /// </summary>
        public string Delimiters { get; set; }
        /// <summary>
        /// Instrument type
        /// </summary>
        public string InstrumentType { get; set; }
        /// <summary>
        /// Instrument Id
        /// </summary>
        public string InstrumentId { get; set; }
        /// <summary>
        /// Software version
        /// </summary>
        public string SoftwareVersion { get; set; }
        /// <summary>
        /// Processing Id
        /// </summary>
        public string ProcessingId { get; set; }
        /// <summary>
        /// Time of message
        /// </summary>
        public DateTime TimeOfMessage { get; set; }
    }
}
