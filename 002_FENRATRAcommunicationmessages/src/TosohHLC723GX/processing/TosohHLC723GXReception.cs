/*
 * Cuts the incoming text into frames that run from STX (char 2) to ETX (char 3). AddString feeds
 * chunks to the current Message, which uses the private terminator test and splitter. Complete,
 * valid frames go into Messages, and leftover text goes into RemainingInput.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.TosohHLC723GX.processing
{
    internal class TosohHLC723GXReception : FENRATRA.communication.messages.protocols.Text.ReceptionBase
    {
        public TosohHLC723GXReception()
        {
        }

        protected override ITextMessage GetNewMessage()
        {
            return new FENRATRA.communication.messages.protocols.Text.Message(
                this.ContainsMessageTerminator,
                this.SplitMessageTerminator,
                false
                );
        }

        public override OutgoingMessage AddString(string str, out string messageToLog)
        {
            lock (this._door)
            {
                messageToLog = null;
                if (State == ReceptionState.Initial)
                {
                    State = ReceptionState.Listening;
                    CurrentMessage = GetNewMessage();
                    Messages = new List<IMessage>();
                }
                OutgoingMessage response = null;
                if (State == ReceptionState.Listening)
                {
                    // Unlike the other text receptions here, this one builds the OutgoingMessage
                    // with true.
                    response = new OutgoingMessage(CurrentMessage.AddString(str), true);
                    // The raw text is logged as soon as the message ends the reception, whether or
                    // not it is valid. After that State is Processing, and later calls return
                    // null.
                    if (CurrentMessage.EndsReception)
                    {
                        messageToLog = CurrentMessage.Raw;
                        State = ReceptionState.Processing;
                    }
                    if (CurrentMessage.StartsNewReception)
                        FollowedByAnother = true;
                    if (CurrentMessage.State == MessageState.Complete && CurrentMessage.IsValid)
                        Messages.Add(CurrentMessage);
                    RemainingInput = CurrentMessage.RemainingInput;
                }
                return response;
            }
        }

        /// <summary>
        /// Any ETX anywhere counts as a terminator; nothing after it is required.
        /// </summary>
        readonly string terminatorPattern = ((Char)3).ToString();
        /// <summary>
        /// The "rest" group in this pattern holds the text after ETX, which is carried over as
        /// remaining input.
        /// </summary>
        readonly string messagePattern = @"(?<message>\x02.*?\x03)(?<rest>.*)";

        private bool ContainsMessageTerminator(string str)
        {
            if (String.IsNullOrEmpty(str))
                return false;
            return Regex.IsMatch(str, terminatorPattern);
        }

        private string[] SplitMessageTerminator(string str)
        {
            // For "\x02ABC\x03\x02DE" it returns "\x02ABC\x03" and "\x02DE". With no STX...ETX
            // pair it returns {null, null}.
            if (String.IsNullOrEmpty(str))
                return new string[] { null, null };
            // Singleline lets a frame span CR and LF characters.
            Match match = Regex.Match(str, messagePattern, RegexOptions.Singleline);
            if (!match.Success)
                return new string[] { null, null };
            return new string[] { match.Groups["message"].Value, match.Groups["rest"].Value };
        }
    }
}
