/*
 * Common base for this instrument's outputs; FromBase copies only sequence and record type,
 * leaving State and the subclass fields to the specific parser.
 */
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.ClinitekAdvantus.Output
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
