/*
 * Splits an incoming text stream into Mythic 22 frames that start at "MYTHIC 1;" and end at an
 * END_RESULT line. AddString feeds each chunk to the current Message. That Message uses the two
 * private helpers below to spot a finished frame and cut it off. Complete, valid frames are
 * collected in Messages, and any surplus text goes to RemainingInput.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.Mythic22.processing
{
    internal class Mythic22Reception : FENRATRA.communication.messages.protocols.Text.ReceptionBase
    {
        public Mythic22Reception()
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

        /// <summary>
        /// Once the message ends the reception, State becomes Processing, so later calls skip the
        /// Listening block and return null. Only a complete, valid message is logged and kept.
        /// </summary>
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
                    response = new OutgoingMessage(CurrentMessage.AddString(str), false);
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
        /// Matches END_RESULT; followed by one to eight characters from digits, A-F or comma, then
        /// CR, e.g. "END_RESULT;3F\r".
        /// </summary>
        readonly string terminatorPattern = @"END_RESULT;[0-9,A-F]{1,8}\r";
        /// <summary>
        /// Singleline lets the lazy .*? run across CR lines, so message stops at the first
        /// terminator. For "MYTHIC 1;...END_RESULT;3F\rMYTHIC 1;..." rest holds the start of the
        /// second frame.
        /// </summary>
        readonly string messagePattern = @"(?<message>MYTHIC 1;.*?END_RESULT;[0-9,A-F]{1,8}\r)(?<rest>.*)";

        private bool ContainsMessageTerminator(string str)
        {
            if (String.IsNullOrEmpty(str))
                return false;
            return Regex.IsMatch(str, terminatorPattern);
        }

        private string[] SplitMessageTerminator(string str)
        {
            // A {null, null} pair means no complete frame is present yet.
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
