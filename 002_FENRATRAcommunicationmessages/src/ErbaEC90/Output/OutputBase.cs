/*
 * Common base for ErbaEC90 record outputs: the sequence, the record type used to pick a parser,
 * and a message state.
 */
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.ErbaEC90.Output
{
    public class OutputBase : IOutput
    {
        public int Sequence { get; set; }
        public string RecordTypeId { get; set; }
        public MessageState State { get; set; }

        /// <summary>
        /// Copies only Sequence and RecordTypeId; State is left as it was.
        /// </summary>
        public void FromBase(IOutput other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
    }
}
