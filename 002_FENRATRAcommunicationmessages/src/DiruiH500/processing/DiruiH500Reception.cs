/*
 * Collects serial text from a DiruiH500 instrument into one framed message between \x02 and \x03.
 * AddString creates the Message lazily on the first chunk, passes it the terminator test and
 * splitter defined here, and moves from Listening to Processing when the message ends the
 * reception. Complete, valid messages are queued in Messages for ReceptionProcessor, and
 * unconsumed text is exposed through RemainingInput.
 */
using FENRATRA.communication.messages.protocols.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.DiruiH500.processing
{
    public class DiruiH500Reception : ReceptionBase
    {
        readonly string terminatorPattern = '\x03'.ToString();
        /// <summary>
        /// Lazy match: "message" is the first \x02 through the next \x03; "rest" is everything
        /// after, across line breaks because of Singleline.
        /// </summary>
        readonly string messagePattern = "(?<message>\x02.*?\x03)(?<rest>.*)";
        protected override ITextMessage GetNewMessage()
        {
            return new Message(
                ContainsMessageTerminator,
                SplitMessageTerminator
                , false);
        }

        /// <summary>
        /// Runs under the _door lock; after the reception reaches Processing, further chunks are
        /// ignored and null is returned.
        /// </summary>
        public override OutgoingMessage AddString(string str, out string messageToLog)
        {
            lock (_door)
            {
                messageToLog = null;


                // On the first chunk the state, message and Messages list are all initialised
                // together.
                if (State == ReceptionState.Initial)
                {
                    this.State = ReceptionState.Listening;
                    this.CurrentMessage = this.GetNewMessage();
                    this.Messages = new List<IMessage>();

                }

                OutgoingMessage result = null;
                if (State == ReceptionState.Listening)
                {
                    result = new OutgoingMessage(CurrentMessage.AddString(str));

                    // The raw text is handed out for logging only at the point the reception ends.
                    if (CurrentMessage.EndsReception)
                    {
                        messageToLog = CurrentMessage.Raw;
                        this.State = ReceptionState.Processing;
                    }
                    if (CurrentMessage.StartsNewReception)
                    {
                        FollowedByAnother = true;

                    }
                    // Invalid or unfinished messages never reach Messages, so Process sees only
                    // complete ones.
                    if (CurrentMessage.State == MessageState.Complete && CurrentMessage.IsValid)
                    {
                        this.Messages.Add(CurrentMessage);
                    }
                    this.RemainingInput = CurrentMessage.RemainingInput;
                }

                return result;
            }
        }
        private bool ContainsMessageTerminator(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            return Regex.IsMatch(str, terminatorPattern);
        }

        /// <summary>
        /// An input of "\x02A\x03tail" yields "\x02A\x03" and "tail"; null, empty or unframed input
        /// yields two null entries.
        /// </summary>
        private string[] SplitMessageTerminator(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return new string[2];
            }
            Match match = Regex.Match(str, messagePattern, RegexOptions.Singleline);

            if (!match.Success)
            {
                return new string[2];
            }
            // The second element holds whatever follows the terminator.
            return new string[] { match.Groups["message"].Value, match.Groups["rest"].Value };
        }
    }
}
