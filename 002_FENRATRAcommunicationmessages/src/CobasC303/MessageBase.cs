/*
 * Base for the HL7 messages. Raw text is kept as received, and TryParse reads the message type and
 * control id from MSH by splitting the whole text on pipes. These values go into a temporary
 * OutputBase and are copied into a new T with FromBase, which here copies only MessageControlId.
 * The MessageType worked out in the switch therefore does not reach the result; its type comes
 * from T's own constructor.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.CobasC303.Output;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.CobasC303
{
    public class MessageBase<T> : GenericMessageBase<T> where T : OutputBase, IOutput, new()
    {
        /// <summary>
        /// File separator that closes an HL7 frame.
        /// </summary>
        public const char FS = '\x1C';

        public MessageBase() : base() { }

        public MessageBase(String rawMessage)
        {
            Message = rawMessage;
        }

        public MessageBase(MessageBase<OutputBase> other) { Message = other.Message; }

        internal MessageBase(SerialCommunicationRow row)
        {
            Message = row.Message;
        }

        public override T TryParse()
        {
            try
            {
                var split = Message.Split('|');

                IOutput output = new OutputBase();

                // Indexes count from the segment name: because MSH-1 is the pipe itself, split[8]
                // is MSH-9 and split[9] is MSH-10. Fewer than ten fields throw, and the method
                // returns null.
                var messageType = split[8];

                // The pattern is unanchored; only the first ^ component picks the case, and any
                // other text leaves MessageType unset.
                if (System.Text.RegularExpressions.Regex.IsMatch(messageType, @"OUL|ACK|QCK|QRY|DSR"))
                {
                    var mt = messageType.Split('^')[0];
                    switch (mt)
                    {
                        case "OUL":
                            output.MessageType = MessageType.FullResult;
                            break;

                        case "ACK":
                            output.MessageType = MessageType.HL7ACK;
                            break;

                        case "QCK":
                            output.MessageType = MessageType.HL7QCK;
                            break;

                        case "QRY":
                            output.MessageType = MessageType.FullQuery;
                            break;

                        case "DSR":
                            output.MessageType = MessageType.FullOrder;
                            break;
                    }
                }
                output.MessageControlId = split[9];

                // convert to valid
                var result = new T();
                result.FromBase(output);

                return result;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
