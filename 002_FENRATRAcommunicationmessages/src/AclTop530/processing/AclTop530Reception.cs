/*
 * Collects incoming text from the instrument into messages and then drives the reply exchange.
 * AddString is the single entry point and runs under a lock. In Listening state each chunk goes to
 * the current message, complete valid messages are stored, and a message that ends the reception
 * moves the state to Processing. In Responding state each chunk is read as the instrument's answer
 * to the queued outgoing message: an acknowledgement moves on to the next message, and anything
 * else counts as a retry. ContainsMessageTerminator and SplitMessageTerminator are handed to every
 * new message so it can find and cut at this protocol's end.
 */
using FENRATRA.communication.messages.protocols.MultipleBlockText;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.communication.messages.AclTop530.processing
{
    class AclTop530Reception : ReceptionBase
    {
        /// <summary>
        /// A trailer record followed by a carriage return. Text up to and including it forms one
        /// message.
        /// </summary>
        readonly string terminatorPattern = "L|1|N" + '\r'.ToString();

        protected override ITextMessage GetNewMessage()
        {
            return new Message(ContainsMessageTerminator, SplitMessageTerminator, true, false, true, 1);
        }

        public override OutgoingMessage AddString(string str, out string messageToLog)
        {
            // All state changes happen under _door, so chunks arriving on different threads are
            // applied one at a time.
            lock (_door)
            {
                messageToLog = null;

                // The first chunk switches Initial to Listening and creates the current message
                // and an empty message list.
                if (State == ReceptionState.Initial)
                {
                    State = ReceptionState.Listening;

                    CurrentMessage = GetNewMessage();

                    Messages = new List<IMessage>();
                }

                OutgoingMessage res = null;

                if (State == ReceptionState.Listening)
                {
                    var outgoing = CurrentMessage.AddString(str);

                    res = new OutgoingMessage(outgoing);

                    // For an EOT the reply is returned at once, skipping the end-of-reception
                    // check, storing and wrapping below.
                    if (CurrentMessage.Type == MessageType.EOT)
                    {
                        return res;
                    }

                    if (CurrentMessage.EndsReception)
                    {
                        messageToLog = CurrentMessage.Raw;

                        State = ReceptionState.Processing;
                    }

                    if (CurrentMessage.StartsNewReception)
                    {
                        FollowedByAnother = true;
                    }

                    // Only complete messages that pass validation are kept for the processor.
                    if (CurrentMessage.State == MessageState.Complete && CurrentMessage.IsValid)
                    {
                        Messages.Add(CurrentMessage);
                    }

                    // After a complete ENQ a fresh message is started, so the data that follows is
                    // not collected into the ENQ message.
                    if (CurrentMessage.State == MessageState.Complete && CurrentMessage.Type == MessageType.ENQ)
                    {
                        CurrentMessage = GetNewMessage();
                    }

                    // Leftover input past the current message is framed by Wrap before it is
                    // stored.
                    RemainingInput = Wrap(CurrentMessage.RemainingInput);
                }

                if (State == ReceptionState.Responding)
                {
                    // A non-acknowledgement counts as a retry, and the same outgoing message is
                    // offered again. Once CurrentRetries reaches MaxRetries, EOT is sent and the
                    // reception fails.
                    if (IsAcknowledgement(str))
                    {
                        RemoveCurrentOutgoingMessage();
                    }
                    else
                    {
                        CurrentRetries++;
                    }

                    if (CurrentRetries >= MaxRetries)
                    {
                        res = new OutgoingMessage(EndOfTransmissionMessage, false, 0);

                        State = ReceptionState.Failed;
                    }
                    else
                    {
                        res = PeekOutgoingMessage();
                    }
                }

                return res;
            }
        }

        /// <summary>
        /// Frames text as STX, frame number 1, the text, ETB, then a hex checksum and CR LF. The
        /// checksum is computed over the frame built up to and including ETB.
        /// </summary>
        private string Wrap(string input)
        {
            string output =  "\x02" +
                "1" +
                input +
                "\x17";

            output += SerialCommunicationRow.CalculateChecksumHex(output, false, true) + "\r\n";

            return output;
        }

        private bool ContainsMessageTerminator(string str)
        {
            if (  string.IsNullOrEmpty(str))
            {
                return false;
            }

            // An EOT byte anywhere in the text also counts as an end, even without the trailer
            // record.
            return str.Contains(terminatorPattern) || str.Contains('\x04'.ToString());
        }

        private string[] SplitMessageTerminator(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                // When no terminator is present, both halves of the returned pair are null.
                return new string[2];
            }

            if (str.Contains(terminatorPattern))
            {
                // Splitting into at most two parts keeps any later terminators in the second part,
                // and the terminator is then put back on the first. For example, 'P|1\rL|1|N\rH|x'
                // gives 'P|1\rL|1|N\r' and 'H|x'.
                var tmp = str.Split(new string[] { terminatorPattern }, 2, StringSplitOptions.None);

                tmp[0]+=terminatorPattern;

                return tmp;
            }

            return new string[2];
        }
    }
}
