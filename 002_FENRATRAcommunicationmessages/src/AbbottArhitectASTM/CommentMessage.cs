/*
 * Typed wrapper that reads a record into a CommentLevel3 using only the shared base parser, since
 * it adds no TryParse override.
 */
using FENRATRA.communication.messages.AbbottArhitectASTM.Output;

namespace FENRATRA.communication.messages.AbbottArhitectASTM
{
    public class CommentMessage : MessageBase<CommentLevel3>
    {
        public CommentMessage() : base()
        {
        }

        public CommentMessage(string rawMessage) : base(rawMessage)
        {
        }

        public CommentMessage(MessageBase<OutputBase> other) : base(other)
        {
        }
    }
}
