/*
 * Binds the shared record parser to CommentLevel3 output; with no override of its own, parsing
 * yields only the sequence and record type.
 */
using FENRATRA.communication.messages.BioRadD10.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.BioRadD10
{
    public class CommentMessage : MessageBase<CommentLevel3>
    {
        public CommentMessage() { }
        
        public CommentMessage(string rawMessage) : base(rawMessage) { }
        
        /// <summary>
        /// Copies the stripped Message of an already parsed generic record so the line can be
        /// parsed again as a comment.
        /// </summary>
        public CommentMessage(MessageBase<OutputBase> other) : base(other) { }
    }
}
