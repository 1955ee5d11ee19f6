/*
 * Comment record carrying an ErrorCode whose members run from NoError = 0 to 11 in declaration
 * order; the OutputBase constructor copies only Sequence and RecordTypeId, so ErrorCodes starts as
 * NoError.
 */
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.AdviaCentaurCP.Output
{
	public class CommentLevel3 : OutputBase
    {
        public enum ErrorCode
        {
            NoError = 0,
            E3=1,
            E4 =2,
            E5=3,
            E104=4,
            E105=5,
            E108=6,
            E201=7,
            E210 = 8,
            E211=9,
            E220=10,
            E221=11
        }
        public CommentLevel3() 
        {
        }

        public CommentLevel3(OutputBase other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }

        public ErrorCode ErrorCodes { get; set; }
  }
}
