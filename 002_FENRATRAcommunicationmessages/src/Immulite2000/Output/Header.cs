/*
 * Header record output carrying the delimiters, instrument identity, processing ID and message
 * time. The copying constructor copies only Sequence and RecordTypeId, so every header-specific
 * property starts at its default.
 */
using System;

namespace FENRATRA.communication.messages.Immulite2000.Output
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
