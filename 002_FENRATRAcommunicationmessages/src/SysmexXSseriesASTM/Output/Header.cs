/*
 * Header record output. The copy constructor, like FromBase, takes only Sequence and RecordTypeId;
 * the other properties stay unset until a parser fills them.
 */
using System;


namespace FENRATRA.communication.messages.SysmexXSseriesASTM.Output
{
    public class Header : OutputBase
    {
        public Header()
        {
        }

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
