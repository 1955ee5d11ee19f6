/*
 * Collects the urine reader's framed text into messages. A frame runs from 0x02 to 0x03, followed
 * by two characters from [0-9,A-F] and then CRLF. AddString feeds the input to a
 * protocols.Text.Message built with ContainsMessageTerminator as its terminator test and
 * SplitMessageTerminator as its splitter. All reception state changes happen under the _door lock.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.DocUReaderText.processing
{
    public class Urometer720Reception : protocols.Text.ReceptionBase
    {
        private readonly string terminatorPattern = $@"{(char)0x03}[0-9,A-F]{{2}}\r\n";
        /// <summary>
        /// The message group runs lazily from the first 0x02 to the first terminator, and rest
        /// takes everything after it; with Singleline, '.' also spans line breaks.
        /// </summary>
        private readonly string messagePattern = $@"(?<message>{(char)0x02}.*?{(char)0x03}[0-9,A-F]{{2}}\r\n)(?<rest>.*)";

        protected override ITextMessage GetNewMessage()
        {
            return new protocols.Text.Message(ContainsMessageTerminator, SplitMessageTerminator, true);
        }

        public override OutgoingMessage AddString(string str, out string messageToLog)
        {
            lock (_door)
            {
                messageToLog = null;
                // The first call sets up the listening state, a new current message and an empty
                // message list.
                if (State == ReceptionState.Initial)
                {
                    State = ReceptionState.Listening;
                    CurrentMessage = GetNewMessage();
                    Messages = new List<IMessage>();
                }
                OutgoingMessage outgoing = null;
                // Input that arrives in any other state is not consumed, and the method returns
                // null.
                if (State == ReceptionState.Listening)
                {
                    outgoing = new OutgoingMessage(CurrentMessage.AddString(str), false, 0);

                    if (CurrentMessage.EndsReception)
                    {
                        messageToLog = CurrentMessage.Raw;
                        State = ReceptionState.Processing;
                    }
                    if (CurrentMessage.StartsNewReception)
                    {
                        FollowedByAnother = true;
                    }
                    // Only complete and valid messages are kept for ReceptionProcessor.Process to
                    // read.
                    if (CurrentMessage.State == MessageState.Complete && CurrentMessage.IsValid)
                    {
                        Messages.Add(CurrentMessage);
                    }
                    // Input beyond the end of the current message is exposed through
                    // RemainingInput.
                    RemainingInput = CurrentMessage.RemainingInput;
                }

                return outgoing;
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
                return new string[2];
            }
            // For "0x02 ABC 0x03 F1 CRLF XYZ" the result is the frame through CRLF, followed by
            // "XYZ". Empty input or a failed match gives an array of two nulls.
            var match = Regex.Match(str, messagePattern, RegexOptions.Singleline);
            if (!match.Success)
            {
                return new string[2];
            }
            return new string[] { match.Groups["message"].Value, match.Groups["rest"].Value };
        }

        private string EscapeNonPrintableChars(string str) => str.Replace(((char)0x02).ToString(), "__STX__").Replace(((char)0x03).ToString(), "__ETX__");

        /// <summary>
        /// Inverse of EscapeNonPrintableChars: the markers turn back into 0x02 and 0x03.
        /// </summary>
        private string UnescapeNonPrintableChars(string str) => str.Replace("__STX__", ((char)0x02).ToString()).Replace("__ETX__", ((char)0x03).ToString());
    }
}
