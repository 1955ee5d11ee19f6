/*
 * Frames the SysmexXNText stream into messages that each run from a 0x02 character to the next
 * 0x03. Under the _door lock, AddString opens a message list on the first call, passes each chunk
 * to the current message and stores it once it is complete and valid. It moves to Processing,
 * logging the raw text, when a message ends the reception.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.SysmexXNText.processing
{
    public class SysmexXNTextReception : ReceptionBase
    {
        readonly string terminatorPattern = ((char)0x03).ToString();
        readonly string messagePattern = @"(?<message>" + ((char)0x02).ToString() + @".*?" + ((char)0x03).ToString() + ")(?<rest>.*)";

        protected override ITextMessage GetNewMessage()
        {
            return new Message(ContainsMessageTerminator, SplitMessageTerminator);
        }

        public override OutgoingMessage AddString(string str, out string messageToLog)
        {
            lock (_door)
            {
                messageToLog = null;
                // Setup happens only once. After the state leaves Listening, further input is
                // ignored and null is returned.
                if (State == ReceptionState.Initial)
                {
                    State = ReceptionState.Listening;
                    CurrentMessage = GetNewMessage();
                    Messages = new List<IMessage>();
                }

                OutgoingMessage outgoing = null;
                if (State == ReceptionState.Listening)
                {
                    outgoing = new OutgoingMessage(CurrentMessage.AddString(str), true);
                    // messageToLog stays null for every call except the one whose message ends the
                    // reception.
                    if (CurrentMessage.EndsReception)
                    {
                        messageToLog = CurrentMessage.Raw;
                        State = ReceptionState.Processing;
                    }

                    if (CurrentMessage.StartsNewReception)
                    {
                        FollowedByAnother = true;
                    }

                    if (CurrentMessage.State == MessageState.Complete && CurrentMessage.IsValid)
                    {
                        Messages.Add(CurrentMessage);
                    }

                    RemainingInput = CurrentMessage.RemainingInput;
                }

                return outgoing;
            }
        }

        private bool ContainsMessageTerminator(string str)
        {
            if (string.IsNullOrEmpty(str)) return false;
            return Regex.IsMatch(str, terminatorPattern);
        }

        private string[] SplitMessageTerminator(string str)
        {
            if (string.IsNullOrEmpty(str)) return new string[2];
            // The lazy pattern ends at the first 0x03 after the first 0x02, and Singleline allows
            // line breaks inside. Whatever follows goes to rest, and empty or unmatched input
            // yields an array of two nulls.
            var match = Regex.Match(str, messagePattern, RegexOptions.Singleline);
            if (!match.Success) return new string[2];
            return new[] { match.Groups["message"].Value, match.Groups["rest"].Value };
        }

    }
}
