using System;

namespace FENRATRA.communication.messages.protocols.Text
{
    /// <summary>
    /// Text message framed by the terminator and split rules of its reception; the same as the
    /// file-based message.
    /// </summary>
    internal class Message : File.Message
    {
        public Message(Func<string, bool> containsMessageTerminator, Func<string, string[]> messageGroup, bool checksumIsRelevant = true)
            : base(containsMessageTerminator, messageGroup, checksumIsRelevant)
        {
        }
    }
}
