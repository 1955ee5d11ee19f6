/*
 * Cuts incoming text into frames that run from STX to ETX, followed by two characters and CR LF.
 * AddString feeds each chunk to the current Message, which calls the private terminator test and
 * splitter below. Complete, valid frames are logged and stored in Messages, and any surplus goes
 * to RemainingInput.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.UriSedMini.Processing
{
    public class UriSedMiniReception : FENRATRA.communication.messages.protocols.Text.ReceptionBase
    {
        public UriSedMiniReception()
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
                // The first call starts listening with a new Message and an empty Messages list.
                if (State == ReceptionState.Initial)
                {
                    State = ReceptionState.Listening;
                    CurrentMessage = GetNewMessage();
                    Messages = new List<IMessage>();
                }
                OutgoingMessage response = null;
                if (State == ReceptionState.Listening)
                {
                    response = new OutgoingMessage(CurrentMessage.AddString(str), false);
                    // After the end of reception State is Processing, and later calls return null
                    // without reading input.
                    if (CurrentMessage.EndsReception)
                        State = ReceptionState.Processing;
                    if (CurrentMessage.StartsNewReception)
                        FollowedByAnother = true;
                    if (CurrentMessage.State == MessageState.Complete && CurrentMessage.IsValid)
                    {
                        messageToLog = CurrentMessage.Raw;
                        Messages.Add(CurrentMessage);
                    }
                    RemainingInput = CurrentMessage.RemainingInput;
                }
                return response;
            }
        }

        /// <summary>
        /// ETX, then two characters from digits, A-F or comma, then CR LF; e.g. ETX + "7C\r\n".
        /// </summary>
        readonly string terminatorPattern = @"\x03[0-9,A-F]{2}\r\n";
        /// <summary>
        /// The lazy .*? with Singleline stops at the first such terminator, even across line
        /// breaks. Text after it, such as the next STX frame, becomes rest.
        /// </summary>
        readonly string messagePattern = @"(?<message>\x02.*?\x03[0-9,A-F]{2}\r\n)(?<rest>.*)";

        private bool ContainsMessageTerminator(string str)
        {
            if (String.IsNullOrEmpty(str))
                return false;
            return Regex.IsMatch(str, terminatorPattern);
        }

        private string[] SplitMessageTerminator(string str)
        {
            // {null, null} signals that no whole frame is present yet.
            if (String.IsNullOrEmpty(str))
                return new string[] { null, null };
            Match match = Regex.Match(str, messagePattern, RegexOptions.Singleline);
            if (!match.Success)
                return new string[] { null, null };
            return new string[] { match.Groups["message"].Value, match.Groups["rest"].Value };
        }

        private string EscapeNonPrintableChars(string str)
        {
            return str.Replace(((char)2).ToString(), "__STX__").Replace(((char)3).ToString(), "__ETX__");
        }

        private string UnescapeNonPrintableChars(string str)
        {
            return str.Replace("__STX__", ((char)2).ToString()).Replace("__ETX__", ((char)3).ToString());
        }
    }
}
