/*
 * Konelab header record values: delimiter field, instrument type, ID and software version,
 * processing ID and message time. Copying from another output keeps only its sequence and record
 * type; the rest start null, and TimeOfMessage starts at DateTime's default.
 */
using System;

namespace FENRATRA.communication.messages.Konelab.Output
{
    public class Header : OutputBase
    {
        public Header() { }

        public Header(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public string Delimiters { get; set; }

        public string InstrumentType { get; set; }

        public string InstrumentId { get; set; }

        public string SoftwareVersion { get; set; }

        public string ProcessingId { get; set; }

        public DateTime TimeOfMessage { get; set; }
    }
}
