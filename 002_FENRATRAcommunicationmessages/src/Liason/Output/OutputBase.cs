/*
 * Common base for parsed record outputs. It holds the sequence number, the record type id that the
 * processor switches on, and a message state. FromBase copies only the sequence and type id and
 * leaves State unchanged.
 */
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.Liason.Output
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
    }
}
