/*
 * Assembles raw device text into framed messages for a reception. AddString feeds input into a
 * Message built with two regex delegates that detect and split a frame ending in ETX, two hex
 * characters and CRLF, and moves the reception from Initial to Listening to Processing. Completed
 * valid messages collect in Messages for the processor.
 */
using FENRATRA.communication.messages.protocols.Text;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.Urometer720.processing
{
    public class Urit600BReception : ReceptionBase
    {
        /// <summary>
        /// <para>Formula to validate if the received message terminated in the proper way:</para>
        /// <para>ETX[2 hex characters]CR LF</para>
        /// </summary>
        private readonly string terminatorPattern = @"\x03[0-9,A-F]{2}\x0D\x0A";
        /// <summary>
        /// Singleline lets "." cross line breaks and the lazy message group stops at the first
        /// terminator: STX "ab" ETX "4F" CRLF followed by "xy" gives the message through CRLF and
        /// rest "xy".
        /// </summary>
        private readonly string messagePattern = @"(?<message>\x02.*?\x03[0-9,A-F]{2}\x0D\x0A)(?<rest>.*)";

        protected override ITextMessage GetNewMessage()
        {
            return new Message(ContainsMessageTerminator, SplitMessageTerminator, true);
        }

        public override OutgoingMessage AddString(string str, out string messageToLog)
        {
            // Serialized on the base class's _door lock so concurrent input chunks cannot
            // interleave state changes.
            lock (_door)
            {
                messageToLog = null;
                // The first chunk of a reception starts listening with a fresh message and an
                // empty Messages list.
                if (State == ReceptionState.Initial)
                {
                    State = ReceptionState.Listening;
                    CurrentMessage = GetNewMessage();
                    Messages = new List<IMessage>();
                }

                OutgoingMessage outgoingMessage = null;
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

                    // Only a complete and valid message is stored and returned for logging;
                    // otherwise messageToLog stays null.
                    if (CurrentMessage.State == MessageState.Complete && CurrentMessage.IsValid)
                    {
                        messageToLog = CurrentMessage.Raw;
                        Messages.Add(CurrentMessage);
                    }

                    RemainingInput = CurrentMessage.RemainingInput;
                }

                // In any state other than Listening the input is ignored and null is returned.
                return outgoingMessage;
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
            // Returns two nulls for empty input or when no full frame is present, otherwise the
            // frame and the text after it.
            if (string.IsNullOrEmpty(str))
            {
                return new string[] { null, null };
            }

            var match = Regex.Match(str, messagePattern, RegexOptions.Singleline);
            if (!match.Success)
            {
                return new string[] { null, null };
            }

            return new string[] { match.Groups["message"].Value, match.Groups["rest"].Value};
        }

        private string EscapeNonPrintableChars(string str)
        {
            return str
                .Replace(((char)ControlChars.STX).ToString(), "__STX__")
                .Replace(((char)ControlChars.ETX).ToString(), "__ETX__");
        }

        private string UnescapeNonPrintableChars(string str)
        {
            return str
                .Replace("__STX__", ((char)ControlChars.STX).ToString())
                .Replace("__ETX__", ((char)ControlChars.ETX).ToString());
        }
    }
}
