/*
 * Generic HL7 message wrapper whose TryParse reads the header shared by every message type. It
 * splits the raw text on '|', maps field 8's type code to a MessageType, takes field 9 as the
 * control id and hands that base to a new T through FromBase. FromBase here copies only the
 * control id, so T keeps the type its own constructor set. ResultMessage builds on this and then
 * reads its own segments.
 */
using FENRATRA.communication.messages.protocols.HL7;
using System;
using System.Text.RegularExpressions;
using FENRATRA.communication.messages.WondFo.Output;

namespace FENRATRA.communication.messages.WondFo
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

                var baseInstance = new WondFo.Output.OutputBase();

                // Fewer than ten '|'-separated fields throws here or at index 9, and the catch
                // turns that into a null return.
                var messageType = sections[8];

                // A substring regex match, so "ORU^R01" passes; the switch then keys on the part
                // before '^', and any other type leaves MessageType at its default.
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
