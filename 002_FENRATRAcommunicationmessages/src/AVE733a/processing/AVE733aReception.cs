/*
 * Frames incoming AVE733a text into messages delimited by an STX (U+0002) and ETX (U+0003) pair.
 * AddString feeds each chunk to the current Message, which calls back ContainsMessageTerminator
 * and SplitMessageTerminator to find where a frame ends. Finished, valid messages are collected,
 * and leftover text is kept in RemainingInput. State changes inside AddString happen under the
 * _door lock, moving the reception from Initial to Listening to Processing.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.AVE733a.processing
{
    public class AVE733aReception : ReceptionBase
    {
        private readonly string terminatorPattern = "\u0003";
        private readonly string messagePattern = "(?<message>\u0002.*?\u0003)(?<rest>.*)";

        protected override ITextMessage GetNewMessage()
        {
            //using all procol message terminator pattern
            return new Message(ContainsMessageTerminator, SplitMessageTerminator, false);
        }

        public override OutgoingMessage AddString(string str, out string messageToLog)
        {
            lock (_door)
            {
                messageToLog = null;
                // The first call sets up the message and result list, so one reception is fed
                // chunk by chunk; once Processing is reached, further calls return null and change
                // nothing.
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
                    {
                        messageToLog = CurrentMessage.Raw;
                        State = ReceptionState.Processing;
                    }
                    if (CurrentMessage.StartsNewReception)
                        FollowedByAnother = true;
                    if (CurrentMessage.State == MessageState.Complete && CurrentMessage.IsValid)
                        Messages.Add(CurrentMessage);
                    RemainingInput = CurrentMessage.RemainingInput;//new remaining input
                }
                return response;
            }
        }

        private bool ContainsMessageTerminator(string str)
        {
            if (string.IsNullOrEmpty(str))
                return false;

            return Regex.IsMatch(str, terminatorPattern);
        }


        private string[] SplitMessageTerminator(string str)
        {
            // Both elements are null, not empty strings, when there is no complete STX…ETX frame.
            if (string.IsNullOrEmpty(str))
                return new string[2];
            var match = Regex.Match(str, messagePattern, RegexOptions.Singleline);
            if (!match.Success)
                return new string[2];

            return new string[2] { match.Groups["message"].Value, match.Groups["rest"].Value };
        }

    }
}
