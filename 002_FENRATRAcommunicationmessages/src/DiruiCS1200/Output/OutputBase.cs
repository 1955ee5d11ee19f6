/*
 * Base of the DiruiCS1200 output records, with sequence number, record type id and message state;
 * FromBase copies the first two from another output and leaves State unchanged.
 */
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.DiruiCS1200.Output
{
    public class OutputBase : IOutput
    {
        public int Sequence { get; set; }
        public string RecordTypeId { get; set; }
        public MessageState State { get; set; }

        public void FromBase(IOutput other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }
    }
}
