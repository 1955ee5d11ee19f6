/*
 * Common base of this instrument's output types. FromBase is how MessageBase.TryParse moves the
 * parsed prefix into the concrete type, and it copies nothing beyond sequence and record type, not
 * even State.
 */
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.BioRadD10.Output
{
    public class OutputBase : IOutput
    {
        public int Sequence { get; set; }
        public string RecordTypeId { get; set; }
        public MessageState State { get; set; }
        public void FromBase(IOutput other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
        public OutputBase()
        { }
    }
}
