/*
 * Output record for a header line: delimiters, instrument type, id and software version,
 * processing id and message time. The copy constructor takes only Sequence and RecordTypeId from
 * the other record.
 */
using System;

namespace FENRATRA.communication.messages.DiruiCS1200.Output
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
