/*
 * Data parsed from or written to a header record. HeaderMessage.TryParse fills Delimiters,
 * InstrumentType and TimeOfMessage, which stays DateTime.MinValue when the field is absent. The
 * copy constructor takes only Sequence and RecordTypeId.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using System;

namespace FENRATRA.communication.messages.AbbottArhitectASTM.Output
{
    public class Header : OutputBase
    {
        public Header() : base()
        {
        }

        public Header(OutputBase other) : base()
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
