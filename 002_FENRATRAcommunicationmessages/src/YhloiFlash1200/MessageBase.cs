/*
 * Generic base for this analyser's HL7 messages. It holds the raw text, and TryParse reads the
 * message type and control id from the pipe-split header fields, then copies them into a new T
 * through FromBase. Derived messages call this parse first and add their own fields to the object
 * it returns. Any exception, such as a header with too few fields, yields null.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using FENRATRA.communication.messages.protocols.HL7;
using FENRATRA.communication.messages.YhloiFlash1200.Output;

namespace FENRATRA.communication.messages.YhloiFlash1200
{
    public class MessageBase<T> : GenericMessageBase<T>
        where T : Output.OutputBase, IOutput, new()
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

        /// <summary>
        /// The whole message is split on '|', not just its first segment, so indices 8 and 9 land
        /// in MSH only when the message starts with a complete MSH segment.
        /// </summary>
        public override T TryParse()
        {
            try
            {
                var msh = this.Message.Split('|');

                IOutput output = new OutputBase();

                var temp = msh[8];

                // IsMatch finds the names anywhere in the field, but the switch compares only the
                // part before '^'. For example, "ORU^R01" gives "ORU" and FullResult. A field that
                // passes the regex without matching a case exactly leaves MessageType at its
                // default.
                if (Regex.IsMatch(temp, "ORU|ACK|QCK|QRY|DSR"))
                {
                    switch (temp.Split('^')[0])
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

                // A header with fewer than ten fields throws here, and the catch turns that into a
                // null result.
                output.MessageControlId = msh[9];

                var mb = new T();

                mb.FromBase(output);

                return mb;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
