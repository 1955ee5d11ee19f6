/*
 * Holds a raw HL7 message string and reads its MSH header into an output object of type T. The
 * constructors only store the text. TryParse splits the whole message on '|', reads the message
 * type and control id, and passes them to a new T through FromBase. ResultMessage and
 * AcknowledgeMessage build on this parse.
 */
using FENRATRA.communication.messages.MindrayH1600.Output;
using FENRATRA.communication.messages.protocols.HL7;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.MindrayH1600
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
                // Index 0 is the framed "MSH" and index 1 the encoding characters. That puts
                // MSH-9, the message type, at index 8 and MSH-10, the control id, at index 9.
                var splt = Message.Split(new char[] { '|' });

                IOutput result = new OutputBase();

                var messageType = splt[8];

                // The pattern matches a substring anywhere in the field. The switch then looks
                // only at the part before the first '^'.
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

                // OutputBase.FromBase copies only the control id, so the MessageType set above is
                // not carried over. The returned object's type comes from T's own constructor.
                _resultItem.FromBase(result);

                return _resultItem;
            }
            catch (Exception exception)
            {
                // Fewer than ten fields makes the lookups throw, and the caller gets null.
                Debug.Print(exception.Message);
                return default(T);
            }
        }
    }
}
