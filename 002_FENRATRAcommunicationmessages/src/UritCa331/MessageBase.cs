/*
 * Shared HL7 header parser for this device's messages: TryParse splits the raw text on '|', reads
 * MSH by position and returns a T carrying the control ID. The constructors only store raw text,
 * taken directly, from another message or from a SerialCommunicationRow. Derived message classes
 * call this TryParse first and then read their own segments.
 */
using FENRATRA.communication.messages.protocols.HL7;
using FENRATRA.communication.messages.UritCa331.Output;
using System;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.UritCa331
{
    public class MessageBase<T> : GenericMessageBase<T> where T : OutputBase, new()
    {
        public MessageBase()
        {
        }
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
                string[] tokens = Message.Split("|".ToCharArray());
                IOutput output = new OutputBase();
                // Index 8 is MSH-9 because token 0 is the framed "MSH" and token 1 the encoding
                // characters; for example "ACK^R01" gives type "ACK", which maps to HL7ACK.
                string extracted = tokens[8];
                if (Regex.IsMatch(extracted, "ORU|ACK|QCK|QRY|DSR"))
                {
                    var type = extracted.Split("^".ToCharArray())[0];
                    switch(type)
                    {
                        case "ORU":
                            output.MessageType = communication.MessageType.FullResult;
                            break;
                        case "ACK":
                            output.MessageType = communication.MessageType.HL7ACK;
                            break;
                        case "QCK":
                            output.MessageType = communication.MessageType.HL7QCK;
                            break;
                        case "QRY":
                            output.MessageType = communication.MessageType.FullQuery;
                            break;
                        case "DSR":
                            output.MessageType = communication.MessageType.FullOrder;
                            break;
                    }
                }
                output.MessageControlId = tokens[9];

                // FromBase copies only MessageControlId, so the MessageType worked out above stays
                // on output, and the returned object keeps whatever T's constructor set.
                var message = new T();
                message.FromBase(output);
                return message;
            }
            catch (Exception e)
            {
                // Fewer than ten tokens ends here; default(T) is null because T is a class.
                System.Diagnostics.Debug.Print(e.Message);
                return default(T);
            }
        }
    }
}
