/*
 * Base for parsed records. FromBase copies Sequence and RecordTypeId but not State, and
 * MessageBase.TryParse uses it to fill each new typed record.
 */
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.AbbottArhitectASTM.Output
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
