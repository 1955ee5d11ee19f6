/*
 * Extends IMessage with a settable RemainingInput string for text messages.
 */
namespace FENRATRA.communication
{
    public interface ITextMessage : IMessage
    {
        string RemainingInput { get; set; }
    }
}
