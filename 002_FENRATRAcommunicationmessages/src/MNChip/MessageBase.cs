/*
 * Generic HL7 parser that reads only the MSH header. It splits the raw text on '|', maps the
 * message type field to a MessageType and copies the control id onto a new T. Any exception, such
 * as too few fields or a null Message, is caught and becomes a null result, so callers must check
 * for null.
 */
using System;
using System.Text.RegularExpressions;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.MNChip
{
    public class MessageBase<T> : GenericMessageBase<T>
        where T : Output.OutputBase, IOutput, new()
    {
        #region Constructors
        public MessageBase()
        { }

        public MessageBase(string rawMessage)
        {
            Message = rawMessage;
        }

        public MessageBase(MessageBase<Output.OutputBase> other)
        {
            Message = other.Message;
        }

        internal MessageBase(SerialCommunicationRow row)
        {
            Message = row.Message;
        }
        #endregion Constructors

        public override T TryParse()
        {
            try
            {
                // Splitting the whole message rather than one segment works because MSH comes
                // first. MSH-1 is the separator itself, so index n holds MSH-(n+1): index 8 is the
                // type (e.g. ACK^R01) and index 9 is the control id.
                var spMessage = Message.Split('|');
                var output = new Output.OutputBase();

                var messageTypeString = spMessage[8];
                // IsMatch finds a code anywhere in the field, but the switch tests only the part
                // before '^'. A field that merely contains a code therefore leaves MessageType at
                // its default.
                if (Regex.IsMatch(messageTypeString, "ORU|ACK|QCK|QRY|DSR"))
                {
                    switch (messageTypeString.Split('^')[0])
                    {
                        case "ORU":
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

                output.MessageControlId = spMessage[9];

                var result = new T();
                result.FromBase(output);

                return result;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Print(e.Message);
                return null;
            }
        }
    }
}
