/*
 * Holds a raw HL7 message string and turns its MSH header into a typed output object T. Each
 * constructor only stores the text. TryParse then splits the whole message on '|', reads the
 * message type and control id, and hands them to a new T through FromBase. Subclasses call this
 * TryParse first and then add their own segment parsing.
 */
using FENRATRA.communication.messages.MindrayEU5600.Output;
using FENRATRA.communication.messages.protocols.HL7;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.MindrayEU5600
{
    public class MessageBase<T> : GenericMessageBase<T> where T : OutputBase, IOutput, new()
    {
        public MessageBase()
        {
        }

        public MessageBase(string rawMessage)
        {
            this.Message = rawMessage;
        }

        public MessageBase(MessageBase<OutputBase> other)
        {
            this.Message = other.Message;
        }

        internal MessageBase(SerialCommunicationRow row)
        {
            this.Message = row.Message;
        }

        public override T TryParse()
        {
            try
            {
                // Splitting the whole text works because MSH comes first: index 0 is the framed
                // "MSH" and index 1 the encoding characters. That makes index 8 MSH-9 (for example
                // "ACK^R01") and index 9 MSH-10, the control id.
                var splt = Message.Split(new char[] { '|' });

                IOutput result = new OutputBase();

                var messageType = splt[8];

                // The pattern matches anywhere in the field. Only the part before the first '^'
                // picks the case, and only ORU and ACK set a type.
                if (Regex.IsMatch(messageType, "ORU|ACK|QCK|QRY|DSR"))
                {
                    var mtP = messageType.Split(new char[] { '^' });

                    switch (mtP[0])
                    {
                        case "ORU": result.MessageType = FENRATRA.communication.MessageType.FullResult; break;
                        case "ACK": result.MessageType = FENRATRA.communication.MessageType.HL7ACK;break;
                        case "QCK": break;
                        case "QRY": break;
                        case "DSR": break;
                    }
                }

                result.MessageControlId = splt[9];

                T _resultItem = new T();

                _resultItem.FromBase(result);

                return _resultItem;
            }
            catch (Exception exception)
            {
                // A message with fewer than ten '|' fields fails the index lookups and ends here,
                // so the caller gets null instead of an exception.
                Debug.Print(exception.Message);
                return default(T);
            }
        }
    }
}
