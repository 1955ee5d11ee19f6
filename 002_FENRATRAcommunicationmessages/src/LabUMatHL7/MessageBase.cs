/*
 * Generic parser that fills a typed output with the message type and control id of a
 * pipe-delimited HL7 message. The raw text arrives through one of the constructors. TryParse
 * splits the whole text on '|', reads the fields at indexes 8 and 9, and stores them in a plain
 * OutputBase. It then moves them into a new T through FromBase. ResultMessage and
 * AcknowledgeMessage call this parse first and then add their own fields.
 */
using System;
using System.Text.RegularExpressions;
using FENRATRA.communication;
using FENRATRA.communication.messages.LabUMatHL7.Output;
using FENRATRA.common;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.LabUMatHL7
{
    public class MessageBase<T> : GenericMessageBase<T> where T : OutputBase, IOutput, new()
    {
        public MessageBase() { }

        public MessageBase(string rawMessage)
        {
            Message = rawMessage;
        }

        public MessageBase(MessageBase<OutputBase> other)
        {
            Message = other.Message;
        }

        internal MessageBase(SerialCommunicationRow row)
        {
            Message = row.Message;
        }

        public override T TryParse()
        {
            try
            {
                var rows = Message.Split('|');
                IOutput item = new OutputBase();
                // Index 8 lands on the message type because the header segment starts the text.
                // For the text AcknowledgeMessage builds, the split gives ACK at index 8 and 10002
                // at index 9.
                var typeOfMessage = rows[8];
                // The regex matches the codes anywhere in the field, so a value such as OUL^R22
                // passes, and the switch compares only the part before the first '^'. QCK, QRY and
                // DSR leave MessageType at its default.
                if (Regex.IsMatch(typeOfMessage, "OUL|ACK|QCK|QRY|DSR"))
                {
                    switch (typeOfMessage.Split('^')[0])
                    {
                        case "OUL":
                            item.MessageType = MessageType.FullResult;  // results
                            break;
                        case "ACK":
                            item.MessageType = MessageType.HL7ACK;
                            break;
                        case "QCK":
                            break;
                        case "QRY":
                            break;
                        case "DSR":
                            break;
                    }
                }
                // The control id is read whether or not the type was recognised.
                item.MessageControlId = rows[9];
                var outcome = new T();
                outcome.FromBase(item);
                return outcome;
            }
            catch (Exception exc)
            {
                // Any failure, such as a message with fewer than ten '|' fields, is only printed
                // to debug output and turns into a null result.
                System.Diagnostics.Debug.Print(exc.Message);
                return null;
            }
        }
    }
}
