namespace FENRATRA.communication.messages.Immulite2000.Output
{
    public partial class CommentLevel3
    {
        /// <summary>
        /// Instrument error codes. NoError is 0, so a new record reports no error until ErrorCodes is set.
        /// </summary>
        public enum ErrorCode
        {
            NoError, E3, E4, E5, E104, E105, E108, E201, E210, E211, E220, E221
        }
    }
}
