/*
 * Comment record output that carries one error code from a fixed set. The copying constructor
 * takes only the sequence number and record type id from the given output.
 */
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.Liason.Output
{
    public class CommentLevel3 : OutputBase
    {
        public enum ErrorCode { NoError, E3, E4, E5, E104, E105, E108, E201, E210, E211, E220, E221 }

        public ErrorCode ErrorCodes { get; set; }

        public CommentLevel3() { }

        public CommentLevel3(OutputBase other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
    }
}
