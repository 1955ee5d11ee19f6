/*
 * Header record data for this instrument. Sequence and RecordTypeId come from OutputBase, and the
 * copy constructor carries over only those two, leaving delimiters, instrument fields and time at
 * their defaults.
 */
using System;

namespace FENRATRA.communication.messages.LifotronicH8.Output
{
    public class Header: OutputBase
    {
        public Header(): base() { }

        public Header(OutputBase other): base()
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
