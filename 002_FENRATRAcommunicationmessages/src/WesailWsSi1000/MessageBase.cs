/*
 * Generic HL7 message wrapper whose TryParse reads the header fields shared by every message type.
 * It splits the raw text on '|', maps field 8's type code to a MessageType and takes field 9 as
 * the control id. It then hands that base to a new T through FromBase. Only what FromBase copies
 * reaches T, which for this namespace's outputs is the control id, so T's type comes from its own
 * constructor. ResultMessage calls this first and then reads its own segments.
 */
using FENRATRA.communication.messages.protocols.HL7;
using System;
using System.Text.RegularExpressions;
using FENRATRA.communication.messages.WesailWsSi1000.Output;

namespace FENRATRA.communication.messages.WesailWsSi1000
{
    public class MessageBase<T> : GenericMessageBase<T> where T : OutputBase, IOutput, new()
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
                var sections = Message.Split('|');

                var baseInstance = new WesailWsSi1000.Output.OutputBase();

                // Text with fewer than ten '|'-separated fields throws here or at index 9; the
                // catch prints the message and TryParse returns null.
                var messageType = sections[8];

                // The regex matches a substring, so "ORU^R01" passes and the switch then uses only
                // the part before '^'; any other type leaves MessageType at its default.
                if (Regex.IsMatch(messageType, "ORU|ACK|QCK|QRY|DSR"))
                {
                    switch (messageType.Split('^')[0])
                    {
                        case "ORU":
                            baseInstance.MessageType = MessageType.FullResult;
                            break;
                        case "ACK":
                            baseInstance.MessageType = MessageType.HL7ACK;
                            break;
                        case "QCK":
                            baseInstance.MessageType = MessageType.HL7QCK;
                            break;
                        case "QRY":
                            baseInstance.MessageType = MessageType.FullQuery;
                            break;
                        case "DSR":
                            baseInstance.MessageType = MessageType.FullOrder;
                            break;
                    };
                }

                baseInstance.MessageControlId = sections[9];

                var result = new T();
                // Copies the header onto the new T through FromBase.
                result.FromBase(baseInstance);
                return result;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Print(e.Message);
            }

            return null;
        }
    }
}
