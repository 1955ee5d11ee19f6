/*
 * Wraps a comment record for the Immulite2000 link. It has no TryParse override, so parsing yields
 * only the sequence digit and the record letter.
 */
using FENRATRA.communication.messages.Immulite2000.Output;

namespace FENRATRA.communication.messages.Immulite2000
{
    public class CommentMessage : MessageBase<CommentLevel3>
    {
        public CommentMessage()
        {
        }

        public CommentMessage(string rawMessage)
            : base(rawMessage)
        {
        }

        public CommentMessage(MessageBase<OutputBase> other)
            : base(other)
        {
        }
    }
}
