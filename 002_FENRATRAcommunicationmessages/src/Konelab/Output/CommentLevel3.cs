/*
 * Comment record for the Konelab ASTM link, carrying an error code; the copy constructor takes
 * only the sequence and record type from the other output.
 */
namespace FENRATRA.communication.messages.Konelab.Output
{
    public class CommentLevel3 : OutputBase
    {

        public CommentLevel3() { }

        public CommentLevel3(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public enum ErrorCode
        {
            /// <summary>
            /// NoError is the first member, with value 0, so ErrorCodes reads NoError until it is
            /// set.
            /// </summary>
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

        public ErrorCode ErrorCodes { get; set; }
    }
}
