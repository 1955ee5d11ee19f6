/*
 * Comment record output; the copying constructor takes only Sequence and RecordTypeId from the
 * other output, leaving ErrorCodes at its default.
 */
namespace FENRATRA.communication.messages.Immulite2000.Output
{
    public partial class CommentLevel3 : OutputBase
    {
        public CommentLevel3() { }
        public CommentLevel3(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public ErrorCode ErrorCodes { get; set; }
    }
}
