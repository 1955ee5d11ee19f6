using System;

namespace FENRATRA.communication.messages.Yumizen550EBi.Output
{
    /// <summary>
    /// Header record fields. The delimiters are copied into the host reply header.
    /// </summary>
    public class Header : OutputBase
    {
        public Header() : base()
        {
        }

        /// <summary>
        /// Only the sequence and record type are copied; the record-specific fields stay at their
        /// defaults.
        /// </summary>
        public Header(OutputBase other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }

        public string Delimiters { get; set; }

        public string InstrumentType { get; set; }
        
        public string InstrumentId { get; set; }

        public string SoftwareVersion { get; set; }

        public string ProcessingId { get; set; }

        public DateTime TimeOfMessage { get; set; }
    }
}
