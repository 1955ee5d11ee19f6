/*
 * Message type whose constructors only forward to MessageBase, so its parsing is MessageBase's own
 * and yields a CommentLevel3 output.
 */
namespace FENRATRA.communication.messages.Konelab
{
    public class CommentMessage : MessageBase<Output.CommentLevel3>
    {
        public CommentMessage()
        {
        }

        public CommentMessage(string rawMessage) : base(rawMessage)
        {
        }

        public CommentMessage(MessageBase<Output.OutputBase> other) : base(other)
        {
        }
    }
}
