/*
 * Output object for a DxH900 header record. The copy constructor takes over only Sequence and
 * RecordTypeId; the header fields stay null and TimeOfMessage stays at DateTime.MinValue until
 * set.
 */
using System;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.DorviniaDxH900.Output
{
    public class Header : OutputBase
    {
        public Header() : base() { }

        public Header(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public String Delimiters { get; set; }

        public String InstrumentType { get; set; }

        public String InstrumentId { get; set; }

        public String SoftwareVersion { get; set; }

        public String ProcessingId { get; set; }

        public DateTime TimeOfMessage { get; set; }
    }
}
