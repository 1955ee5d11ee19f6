/*
 * Holds one static message id shared across the whole process.
 */
namespace FENRATRA.communication.messages.protocols.MultipleBlockText
{
    public static class OutgoingMessageId
    {
        public static int MessageId { get; set; }
    }
}
