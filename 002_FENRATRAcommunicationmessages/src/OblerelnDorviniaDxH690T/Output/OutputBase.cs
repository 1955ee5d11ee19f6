/*
 * Holds the sequence digit and record-type letter read from a frame's first field; FromBase copies
 * both into a typed record.
 */
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.OblerelnDorviniaDxH690T.Output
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
