/*
 * Holds the fields that HeaderMessage parses from a header record. The copy constructor carries
 * only Sequence and RecordTypeId.
 */
using System;

namespace FENRATRA.communication.messages.LabUMatASTM.Output
{
    public class Header : OutputBase
    {
        public Header() : base() {}

        public Header(OutputBase other) : this()
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public string Delimiters { get; set; }
        public string InstrumentType { get; set; }
        public string InstrumentId { get; set; }
        public string SoftwareVersion { get; set; }
        public string ProcessingId { get; set; }
        /// <summary>
        /// Stays DateTime.MinValue when the record has no field 13 or that field fails to parse.
        /// </summary>
        public DateTime TimeOfMessage { get; set; }
    }
}
