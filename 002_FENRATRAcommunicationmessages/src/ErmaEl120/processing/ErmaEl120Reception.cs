/*
 * Collects incoming text for this instrument into messages framed by STX (U+0002) and ETX
 * (U+0003). AddString runs a small state machine under a lock. The first call starts listening,
 * each chunk goes to the current Text message, and a message that ends the reception moves the
 * state to Processing. The two private helpers are handed to that message: one detects a
 * terminator, and the other cuts one framed message off the front of the input.
 */
using FENRATRA.communication.messages.protocols.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.ErmaEl120.processing
{
    public class ErmaEl120Reception : ReceptionBase
    {
        private readonly string terminatorPattern = '\u0003'.ToString();
        /// <summary>
        /// Lazy match: "message" runs from the first STX to the first ETX after it, and "rest"
        /// takes everything after that. Newlines are included because of Singleline.
        /// </summary>
        private readonly string messagePattern = "(?<message>\u0002.*?\u0003)(?<rest>.*)";

        protected override ITextMessage GetNewMessage()
            => new FENRATRA.communication.messages.protocols.Text.Message(ContainsMessageTerminator, SplitMessageTerminator);

        public override OutgoingMessage AddString(string str, out string messageToLog)
        {
            lock (_door)
            {
                messageToLog = null;
                // Only the first call after creation sets up the current message and an empty
                // Messages list; later calls reuse them.
                if (State == ReceptionState.Initial)
                {
                    State = ReceptionState.Listening;
                    CurrentMessage = GetNewMessage();
                    Messages = new List<IMessage>();
                }

                OutgoingMessage result = null;
                if (State == ReceptionState.Listening)
                {
                    result = new OutgoingMessage(CurrentMessage.AddString(str));
                    // Once the message ends the reception, its raw text is handed back for
                    // logging. Further chunks are ignored because State is no longer Listening.
                    if (CurrentMessage.EndsReception)
                    {
                        messageToLog = CurrentMessage.Raw;
                        State = ReceptionState.Processing;
                    }

                    if (CurrentMessage.StartsNewReception)
                    {
                        FollowedByAnother = true;

                    }

                    // Only complete, valid messages are added to Messages. Any other message is
                    // left out, but its leftover input is still carried over in RemainingInput.
                    if (CurrentMessage.State == MessageState.Complete && CurrentMessage.IsValid)
                    {
                        Messages.Add(CurrentMessage);
                    }

                    RemainingInput = CurrentMessage.RemainingInput;
                }

                // Returns null in every case; callers learn the outcome through messageToLog,
                // State and Messages.
                return null;
            }
        }
        private bool ContainsMessageTerminator(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            else
            {
                return Regex.IsMatch(str, terminatorPattern);
            }
        }

        private string[] SplitMessageTerminator(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                // Null or empty input, or input with no STX…ETX pair, yields a two-element array
                // of nulls rather than null.
                return new string[2];
            }
            else
            {
                Match match = Regex.Match(str, messagePattern, RegexOptions.Singleline);
                if (!match.Success)
                {
                    return new string[2];
                }
                return new string[] { match.Groups["message"].Value, match.Groups["rest"].Value };
            }
        }
    }
}
