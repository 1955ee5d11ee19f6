/*
 * Collects serial text into messages framed by STX (char 2) and ETX (char 3). The first AddString
 * call moves the reception from Initial to Listening and creates the message list. Each call then
 * hands text to the current message, which uses the two helpers below to find and cut off a frame.
 * Complete, valid messages are kept. Once a message ends the reception, the state becomes
 * Processing and later input is ignored.
 */
using FENRATRA.communication.messages.protocols.Text;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.ReactifU100.processing
{
    internal class ReactifU100Reception : ReceptionBase
    {
        #region Private Members
        private readonly string terminatorPattern = ((char)3).ToString();
        private readonly string messagePattern = "(?<message>" + (char)2 + @".*?" + (char)3 + ")(?<rest>.*)";
        #endregion

        #region Methods
        protected override ITextMessage GetNewMessage()
        {
            return new Message(ContainsMessageTerminator, SplitMessageTerminator, false);
        }
        #endregion

        #region Public Methods
        public override OutgoingMessage AddString(string str, out string messageToLog)
        {
            // Locking on the shared _door object serialises concurrent calls, so state changes and
            // list updates do not interleave.
            lock (_door)
            {
                messageToLog = null;

                if (State == ReceptionState.Initial)
                {
                    State = ReceptionState.Listening;
                    CurrentMessage = GetNewMessage();
                    Messages = new System.Collections.Generic.List<IMessage>();
                }

                OutgoingMessage output = null;

                // Outside Listening, i.e. once Processing has started, the input is dropped and
                // null is returned.
                if (State == ReceptionState.Listening)
                {
                    output = new OutgoingMessage(CurrentMessage.AddString(str), false);

                    if (CurrentMessage.EndsReception)
                    {
                        messageToLog = CurrentMessage.Raw;
                        State = ReceptionState.Processing;
                    }

                    if (CurrentMessage.StartsNewReception)
                    {
                        FollowedByAnother = true;
                    }

                    // Incomplete or invalid messages are not stored, but their leftover input is
                    // still carried in RemainingInput.
                    if (CurrentMessage.State == MessageState.Complete && CurrentMessage.IsValid)
                    {
                        Messages.Add(CurrentMessage);
                    }

                    RemainingInput = CurrentMessage.RemainingInput;
                }

                return output;
            }
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Checks whether the string contains the message terminator.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private bool ContainsMessageTerminator(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }

            return Regex.IsMatch(str, terminatorPattern);
        }


        /// <summary>
        /// Splits the string into the message and the rest.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string[] SplitMessageTerminator(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                // Empty input yields two null parts rather than throwing.
                return new string[2];
            }

            var match = Regex.Match(str, messagePattern, RegexOptions.Singleline);
            if (!match.Success)
            {
                return new string[2];
            }
            else
            {
                // The second part is the text that follows the matched message.
                return new[] { match.Groups["message"].Value, match.Groups["rest"].Value };
            }
        }
        #endregion

    }
}
