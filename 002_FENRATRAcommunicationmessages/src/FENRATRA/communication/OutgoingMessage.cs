/*
 * Describes one message to send to an instrument: whether a reply is expected, how long to pause
 * after sending, and whether output is cleared first.
 */
namespace FENRATRA.communication
{
    public class OutgoingMessage
    {
        public bool RequiresResponse { get; set; } = true;

        public OutgoingMessage()
        {

        }
        public OutgoingMessage(string message, bool requiresResponse = true, int waitAfter = 0)
        {
            Message = message;
            RequiresResponse = requiresResponse;
            WaitAfterSend = waitAfter;
        }

        /// <summary>
        /// Copies every setting except RemainingInput, which stays null in the copy.
        /// </summary>
        public OutgoingMessage(OutgoingMessage other)
        {
            Message = other.Message;
            RequiresResponse = other.RequiresResponse;
            WaitAfterSend = other.WaitAfterSend;
            ClearOutputBeforeSending = other.ClearOutputBeforeSending;
        }

        public string Message { get; set; }

        public string RemainingInput { get; set; }

        public int WaitAfterSend { get; set; }

        public bool ClearOutputBeforeSending { get; set; }
    }
}
