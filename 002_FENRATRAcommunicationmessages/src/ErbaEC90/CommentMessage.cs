/*
 * Message class for comment records typed to CommentLevel3; it parses nothing itself and passes
 * each constructor argument straight to MessageBase.
 */
using FENRATRA.communication.messages.ErbaEC90.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.ErbaEC90
{
    public class CommentMessage : MessageBase<CommentLevel3>
    {
        public CommentMessage() { }
        public CommentMessage(string rawMessage) : base(rawMessage) { }
        public CommentMessage(MessageBase<OutputBase> other) : base(other) { }
    }
}
