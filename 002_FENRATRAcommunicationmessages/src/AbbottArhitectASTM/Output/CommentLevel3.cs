/*
 * Result of parsing a comment record: the sequence and record type plus an error code.
 * CommentMessage adds no parsing of its own, so ErrorCodes stays at NoError, the zero member.
 */
namespace FENRATRA.communication.messages.AbbottArhitectASTM.Output
{
    public class CommentLevel3 : OutputBase
    {
        public CommentLevel3() : base()
        {
        }

        public CommentLevel3(OutputBase other) : base()
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
        public ErrorCode ErrorCodes { get; set; }
        public enum ErrorCode
        {
            NoError,
            E3,
            E4,
            E5,
            E104,
            E105,
            E108,
            E201,
            E210,
            E211,
            E220,
            E221
        }


    }
}
