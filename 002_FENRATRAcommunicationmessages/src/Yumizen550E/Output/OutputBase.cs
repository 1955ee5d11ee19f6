/*
 * Common result type of the parsers, holding Sequence, RecordTypeId and State; FromBase copies
 * only the first two, so State keeps its default after MessageBase.TryParse.
 */
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.Yumizen550E.Output
{
    public class OutputBase : IOutput
    {
        #region Properties
        public int Sequence { get; set; }
        public string RecordTypeId { get; set; }
        public MessageState State { get; set; }
        #endregion
        public void FromBase(IOutput other) 
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
    }
}
