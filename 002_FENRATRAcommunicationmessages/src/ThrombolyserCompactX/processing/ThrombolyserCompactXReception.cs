/*
 * Frames the ThrombolyserCompactX stream into messages that run from a 0x02 character to the next
 * 0x03. Under the _door lock, AddString opens a message list on the first call, feeds each chunk
 * to the current message and moves to Processing when a message ends the reception. Here
 * messageToLog is filled for every complete, valid message as it is stored, not only when the
 * reception ends.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.ThrombolyserCompactX.processing
{
    internal class ThrombolyserCompactXReception : ReceptionBase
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
                if (State == ReceptionState.Initial)
                {
                    State = ReceptionState.Listening;
                    CurrentMessage = GetNewMessage();
                    Messages = new List<IMessage>();
                }

                OutgoingMessage outgoing = null;
                if (State == ReceptionState.Listening)
                {
                    // The OutgoingMessage is created with false as its second argument, where the
                    // other receptions in this document pass true.
                    outgoing = new OutgoingMessage(CurrentMessage.AddString(str), false);
                    if (CurrentMessage.EndsReception)
                    {
                        State = ReceptionState.Processing;
                    }

                    if (CurrentMessage.StartsNewReception)
                    {
                        FollowedByAnother = true;
                    }

                    if (CurrentMessage.State == MessageState.Complete && CurrentMessage.IsValid)
                    {
                        messageToLog = CurrentMessage.Raw;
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
            // The lazy pattern stops at the first 0x03 after the first 0x02, Singleline lets it
            // cross line breaks, and whatever follows goes to rest. Empty or unmatched input gives
            // an array of two nulls.
            var match = Regex.Match(str, messagePattern, RegexOptions.Singleline);
            if (!match.Success) return new string[2];
            return new[] { match.Groups["message"].Value, match.Groups["rest"].Value };
        }

    }
}
