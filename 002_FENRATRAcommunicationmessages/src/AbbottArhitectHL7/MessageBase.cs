/*
 * Holds a raw HL7 message string and reads the header fields that every message kind shares.
 * TryParse splits the whole text on '|', maps the MSH message type to a MessageType, and copies
 * the control id. It then creates a T and fills it through FromBase. Derived message classes call
 * this parse first and then read their own segments.
 */
using FENRATRA.communication.messages.AbbottArhitectHL7.Output;
using FENRATRA.communication.messages.protocols.HL7;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.AbbottArhitectHL7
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
                var fields = Message.Split('|');
                var parseOutput = new OutputBase();

                // Index 0 holds 'MSH' and index 1 the encoding characters, so index 8 is MSH-9,
                // the message type, for example 'ORU^R01'.
                string val = fields[8];
                // The regex is unanchored, so any value containing one of the codes passes. The
                // switch then compares only the text before '^'. A value such as 'XORU^R01' passes
                // the regex, matches no case, and leaves MessageType at its default.
                if(Regex.IsMatch(val, "ORU|ACK|QCK|QRY|DSR"))
                {
                    switch (val.Split('^')[0])
                    {
                        case "ORU":
                            parseOutput.MessageType = MessageType.FullResult;
                            break;
                        case "ACK":
                            parseOutput.MessageType = MessageType.HL7ACK;
                            break;
                        case "QCK":
                            parseOutput.MessageType = MessageType.HL7QCK;
                            break;
                        case "QRY":
                            parseOutput.MessageType = MessageType.FullQuery;
                            break;
                        case "DSR":
                            parseOutput.MessageType = MessageType.FullOrder;
                            break;
                    }
                }

                // Index 9 is MSH-10, the message control id that the replies echo.
                parseOutput.MessageControlId = fields[9];

                var outputMessage = new T();
                // FromBase copies only MessageControlId, so the MessageType found above does not
                // reach the returned T. The Acknowledge, Query and QueryAcknowledge output types
                // set their own MessageType in their parameterless constructors.
                outputMessage.FromBase(parseOutput);

                return outputMessage;
            }
            catch (Exception e)
            {
                // Any failure, such as a message with fewer than ten '|' fields, is printed to
                // debug output and yields default(T). That is null for these reference types.
                Debug.Print(e.Message);
                return default(T);
            }
        }
    }
}
