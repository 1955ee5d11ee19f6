/*
 * Assembles one text result message from input chunks. The first chunk moves the reception from
 * Initial to Listening, and each chunk then goes to a text Message built with the terminator test
 * and splitter below. A complete, valid message is logged and kept. Text after the terminator is
 * passed out through RemainingInput rather than starting a new message here.
 */
using System.Text.RegularExpressions;
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.Mythic70.processing
{
    internal class Mythic70Reception : protocols.Text.ReceptionBase
    {
        /// <summary>
        /// Matches END_RESULT; followed by one to eight characters from 0-9, A-F or a comma, then a
        /// CR; for example, END_RESULT;3F2A followed by CR.
        /// </summary>
        private readonly string terminatorPattern = "END_RESULT;[0-9,A-F]{1,8}\r";
        private readonly string messagePattern = "(?<message>M70;.*?END_RESULT;[0-9,A-F]{1,8}\\r)(?<rest>.*)";

        protected override ITextMessage GetNewMessage()
        {
            return new protocols.Text.Message(ContainsMessageTerminator, SplitMessageTerminator, false);
        }

        public override OutgoingMessage AddString(string str, out string messageToLog)
        {
            lock (_door)
            {
                messageToLog = null;

                if (State == ReceptionState.Initial)
                {
                    State = ReceptionState.Listening;
                    CurrentMessage = GetNewMessage();
                    Messages = new System.Collections.Generic.List<IMessage>();
                }

                OutgoingMessage messageWithoutChecksum = null;

                if (State == ReceptionState.Listening)
                {
                    messageWithoutChecksum = new OutgoingMessage(CurrentMessage.AddString(str));

                    if (CurrentMessage.EndsReception)
                    {
                        State = ReceptionState.Processing;
                    }

                    if (CurrentMessage.StartsNewReception)
                    {
                        FollowedByAnother = true;
                    }

                    // Unlike the serial ASTM reception, an invalid complete message is neither
                    // logged nor kept.
                    if (CurrentMessage.State == MessageState.Complete && CurrentMessage.IsValid)
                    {
                        messageToLog = CurrentMessage.Raw;
                        Messages.Add(CurrentMessage);
                    }

                    RemainingInput = CurrentMessage.RemainingInput;
                }

                return messageWithoutChecksum;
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

        private string[] SplitMessageTerminator(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                // Empty input, or input with no match, yields two null entries rather than
                // throwing.
                return new string[2];
            }

            // Singleline lets '.' cross the CR line breaks inside the message. The lazy .*? stops
            // at the first terminator after M70;, so when two messages arrive in one chunk, the
            // first goes to message and everything after its CR goes to rest.
            var match = Regex.Match(str, messagePattern, RegexOptions.Singleline);

            if (!match.Success)
            {
                return new string[2];
            }

            return new string[2] { match.Groups["message"].Value, match.Groups["rest"].Value };
        }
    }
}
