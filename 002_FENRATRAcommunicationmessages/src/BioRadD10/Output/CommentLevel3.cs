/*
 * Output type for comment records, holding the shared sequence and record type plus an error code;
 * CommentMessage's parser leaves ErrorCodes at its default, NoError, the first member.
 */
namespace FENRATRA.communication.messages.BioRadD10.Output
{
    public class CommentLevel3 : OutputBase
    {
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
        public CommentLevel3()
        {
        }
        /// <summary>
        /// Copies only sequence and record type; ErrorCodes stays NoError.
        /// </summary>
        public CommentLevel3(OutputBase other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
        public ErrorCode ErrorCodes { get; set; }
    }
}
