/*
 * Generic HL7 message wrapper: constructors store raw text in Message, and TryParse reads the MSH
 * header into a fresh T. Pipe indices are counted from the start of the whole text, so MSH must be
 * the first segment. Index 8 is then the message type and index 9 the control id. Any error, such
 * as fewer than ten fields, is printed to debug output and returned as null.
 */
using FENRATRA.communication.messages.MaglumiXseriesHL7.Output;
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.protocols.HL7;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.MaglumiXseriesHL7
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

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other">MessageBase To copy from</param>
        public MessageBase(MessageBase<OutputBase> other)
        {
            Message = other.Message;
        }

        /// <summary>
        /// Create from a serial port reading
        /// </summary>
        internal MessageBase(SerialCommunicationRow row)
        {
            Message = row.Message;
        }

        public override T TryParse()
        {
            try
            {
                string[] splittedMessage = Message.Split('|');

                IOutput output = new OutputBase();

                // Map output
                string type = splittedMessage[8];
                // IsMatch finds any of the five labels anywhere in the field, so the switch below
                // decides by the first ^ component. "OUL^R22" maps to FullResult, while a match
                // whose first component differs sets no type.
                if (Regex.IsMatch(type, "OUL|ACK|QCK|RSTEQ|OML"))
                {
                    // can start with something different, just an informational value
                    switch (type.Split('^')[0])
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
                        case "RSTEQ":
                            output.MessageType = MessageType.FullQuery;
                            break;
                        case "OML":
                            output.MessageType = MessageType.FullOrder;
                            break;
                    }
                }
                // Index 9 is MSH-10, the control id that the acknowledgement and order replies
                // echo back.
                output.MessageControlId = splittedMessage[9];

                T outputObject = new T();
                outputObject.FromBase(output);

                return outputObject;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
