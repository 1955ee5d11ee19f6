/*
 * Base for every Konelab output record: the sequence and record type taken from the start of a
 * record line, plus a message state.
 */
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.Konelab.Output
{
    public class OutputBase : IOutput
    {
        public int Sequence { get; set; }

        public string RecordTypeId { get; set; }

        public MessageState State { get; set; }

        /// <summary>
        /// Copies the sequence and record type from any ASTM output; State is left as it was.
        /// </summary>
        public void FromBase(IOutput other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }
    }
}
