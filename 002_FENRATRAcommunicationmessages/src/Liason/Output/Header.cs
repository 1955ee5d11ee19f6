/*
 * Header record with delimiters, instrument type and id, software version, processing id and
 * message time. The processor reads a received Header for its delimiters and builds its own
 * Header, with the same delimiters, when it answers queries.
 */
using System;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.Liason.Output
{
    public class Header : OutputBase
    {
        public Header() { }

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
