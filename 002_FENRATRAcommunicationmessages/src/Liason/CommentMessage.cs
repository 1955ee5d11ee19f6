/*
 * Typed wrapper for comment records; it adds no parsing, so the base TryParse yields a
 * CommentLevel3 with only the sequence and record type filled in.
 */
using FENRATRA.communication.messages.Liason.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.Liason
{
    public class CommentMessage : MessageBase<CommentLevel3>
    {
        public CommentMessage()
            : base()
        { }

        public CommentMessage(string rawMessage) : base(rawMessage) { }

        public CommentMessage(MessageBase<OutputBase> other)
            : base(other)
        { }

    }
}
