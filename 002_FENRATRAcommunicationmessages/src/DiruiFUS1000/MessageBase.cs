/*
 * Base for this device's HL7 messages. The raw text is kept whole. TryParse splits it on every
 * pipe, ignoring segment boundaries, reads the MSH message type and control ID, and passes them on
 * through FromBase to a new T. Any exception is printed and gives null.
 */
using System;
using System.Text.RegularExpressions;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.DiruiFUS1000
{
    public class MessageBase<T> : GenericMessageBase<T>
        where T : Output.OutputBase, IOutput, new()
    {
        public MessageBase() : base()
        {
        }

        public MessageBase(string rawMessage)
        {
            // The raw text is stored unchanged, framing bytes and all.
            Message = rawMessage;
        }

        public MessageBase(MessageBase<Output.OutputBase> other)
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
                var parts = Message.Split('|');
                IOutput header = new Output.OutputBase();
                // Splitting "MSH|^~\&|..." makes index 1 the encoding characters, so index 8 is
                // the message type and index 9 the control ID. An MSH with fewer fields throws and
                // gives null.
                string messageType = parts[8];
                
                // The pattern is unanchored, so it matches when the field contains any of the five
                // codes anywhere. The switch then uses only the part before the first caret, and
                // QCK, QRY, DSR and any other text leave MessageType unset.
                if (Regex.IsMatch(messageType, "ORU|ACK|QCK|QRY|DSR"))
                {
                    switch (messageType.Split('^')[0])
                    {
                        case "ORU":
                            header.MessageType = MessageType.FullResult;
                            break;
                        case "ACK":
                            header.MessageType = MessageType.HL7ACK;
                            break;
                        case "QCK":
                            break;
                        case "QRY":
                            break;
                        case "DSR":
                            break;

                        default:
                            break;
                    }
                }

                header.MessageControlId = parts[9];
                var response = new T();

                // FromBase copies only MessageControlId, so the returned object's MessageType is
                // the one T's own constructor sets.
                response.FromBase(header);
                return response;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Print(e.Message);
                return null;
            }
        }

    }
}
