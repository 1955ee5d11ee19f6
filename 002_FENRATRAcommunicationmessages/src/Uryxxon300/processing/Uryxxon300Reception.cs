using System;
using System.Collections.Generic;
using FENRATRA.communication.messages.protocols.Text;
using FENRATRA.communication.messages.Uryxxon300.Output;

namespace FENRATRA.communication.messages.Uryxxon300.processing
{
    public class Uryxxon300Reception : FENRATRA.communication.messages.protocols.Text.ReceptionBase
    {
        protected override ITextMessage GetNewMessage() => new FENRATRA.communication.messages.protocols.Text.Message(ContainsMessageTerminator, SplitMessageTerminator, true);

        public override OutgoingMessage AddString(string str, out string messageToLog)
        {
            // Every state change happens under _door, so concurrent calls on one reception do not
            // interleave.
            lock (_door)
            {
                messageToLog = null;

                // Only the first call creates the message list and the current message; later
                // calls reuse them.
                if (State == ReceptionState.Initial)
                {
                    State = ReceptionState.Listening;
                    CurrentMessage = GetNewMessage();
                    Messages = new List<IMessage>();
                }
                OutgoingMessage outgoingMessage = null;
                // Once the state has left Listening, the chunk is ignored and null is returned.
                if (State == ReceptionState.Listening)
                {
                    outgoingMessage = new OutgoingMessage(CurrentMessage.AddString(str), false, 0);
                    if (CurrentMessage.EndsReception)
                    {
                        State = ReceptionState.Processing;
                    }
                    if (CurrentMessage.StartsNewReception)
                    {
                        FollowedByAnother = true;
                    }
                    // Only a complete, valid message is stored and reported for logging; otherwise
                    // messageToLog stays null.
                    if (CurrentMessage.State == MessageState.Complete && CurrentMessage.IsValid)
                    {
                        messageToLog = CurrentMessage.Raw;
                        Messages.Add(CurrentMessage);
                    }
                    // Copied on every listening call, so the reception always mirrors the current
                    // message's leftover input.
                    RemainingInput = CurrentMessage.RemainingInput;
                }
                return outgoingMessage;
            }
        }
        private bool ContainsMessageTerminator(string str)
        {
            if (String.IsNullOrEmpty(str))
            {
                return false;
            }
            return System.Text.RegularExpressions.Regex.IsMatch(str, terminatorPattern);
        }
        private string[] SplitMessageTerminator(string str)
        {
            if (String.IsNullOrEmpty(str))
            {
                return new string[2];
            }
            var s = System.Text.RegularExpressions.Regex.Match(str, messagePattern, System.Text.RegularExpressions.RegexOptions.Singleline);
            if (!s.Success)
            {
                return new string[2];
            }
            return new string[] { s.Groups["message"].Value, s.Groups["rest"].Value };
        }

        /// <summary>
        /// Replaces the STX and ETX control characters with readable markers.
        /// </summary>
        private string EscapeNonPrintableChars(string str)
        {
            return str.Replace("\u0002", "__STX__").Replace("\u0003", "__ETX__");
        }

        /// <summary>
        /// Reverses EscapeNonPrintableChars, turning the markers back into STX and ETX.
        /// </summary>
        private string UnescapeNonPrintableChars(string str)
        {
            return str.Replace("__STX__", "\u0002").Replace("__ETX__", "\u0003");
        }

        private readonly string terminatorPattern = "\u0003" + @"[0-9,A-F]{2}" + "\r\n";
        private readonly string messagePattern = @"(?<message>" + "\u0002" + @".*?" + "\u0003" + @"[0-9,A-F]{2}\r\n)(?<rest>.*)";
    }
}
