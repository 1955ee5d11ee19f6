/*
 * Common base for this link's parsed records. MessageBase.TryParse fills one with the prefix
 * values, and FromBase copies them into the typed record while leaving State untouched.
 */
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.LabUMatASTM.Output
{
    public class OutputBase : IOutput
    {
        #region Implementation of IOutput

        public int Sequence { get; set; }
        public string RecordTypeId { get; set; }

        public MessageState State { get; set; }
        public void FromBase(IOutput other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }
        #endregion
    }
}
