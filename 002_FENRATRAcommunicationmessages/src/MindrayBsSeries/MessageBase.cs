/*
 * Parses raw HL7 from this analyzer series into typed outputs. MessageBase<T>.TryParse reads the
 * message type and control id from the pipe-split header and returns a new T holding the control
 * id. QueryMessage and ResultMessage call it first, then read their own segments: the query takes
 * its second segment and a patient id from it, and the result takes an OBR patient id and every
 * OBX observation. Each TryParse catches every exception, prints it to debug output and returns
 * null.
 */
using FENRATRA.communication.messages.MindrayBsSeries.Output;
using FENRATRA.communication.messages.protocols.HL7;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.MindrayBsSeries
{
    public class MessageBase<T> : GenericMessageBase<T>
        where T : Output.OutputBase, IOutput, new()
    {
        public MessageBase() { }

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
                //Parse additional fields
                IOutput result = new OutputBase();
                string[] headerFields = Message.Split('|');

                // MSH comes first, so the fixed indices hold even though the whole message is
                // split. Example: "MSH|^~\&|A|B|||T||QRY^Q02|7|P" gives index 8 "QRY^Q02" and
                // index 9 "7".
                string messageType = headerFields[8];
                if (Regex.IsMatch(messageType, "ORU|ACK|QCK|QRY|DSR"))
                {
                    // Only the text before the first '^' is compared, so "QRY^Q02" becomes
                    // FullQuery and "DSR^Q03" becomes FullOrder.
                    switch (messageType.Split('^')[0])
                    {
                        case "ORU": result.MessageType = MessageType.FullResult; break;
                        case "ACK": result.MessageType = MessageType.HL7ACK; break;
                        case "QCK": result.MessageType = MessageType.HL7QCK; break;
                        case "QRY": result.MessageType = MessageType.FullQuery; break;
                        case "DSR": result.MessageType = MessageType.FullOrder; break;
                    }
                }
                result.MessageControlId = headerFields[9];

                //Return
                T returnValue = new T();
                // FromBase copies only the control id, so the returned T keeps the MessageType its
                // constructor set.
                returnValue.FromBase(result);
                return returnValue;
            }
            catch (Exception e)
            {
                // A null Message or a header with fewer than ten fields ends here, and null is
                // returned.
                Debug.Print(e.Message);
                return default(T);
            }
        }
    }

    public class QueryMessage : MessageBase<Output.Query>
    {
        /// <summary>
        /// "HH" is the 24-hour hour, so the timestamp distinguishes morning from afternoon.
        /// </summary>
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public QueryMessage() { }

        public QueryMessage(string rawMessage) : base(rawMessage) { }

        public override Output.Query TryParse()
        {
            try
            {
                Output.Query result = base.TryParse();

                char[] lineSeparators = { '\r' };
                // The piece at index 1 is the segment right after MSH; its field 8 becomes
                // PatientId. Example: "QRD|t|R|D|1|||RD|S1|OTH" gives "S1".
                string[] messageStrings = Message.Split(lineSeparators);
                // Split returns at least one element even for empty text. A message without a
                // second line therefore reaches index 1, throws, and the catch returns null.
                if (messageStrings.Length > 0)
                {
                    result.QrdString = messageStrings[1];
                    result.PatientId = messageStrings[1].Split('|')[8];
                }

                return result;                
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }

    public class ResultMessage : MessageBase<Output.Result>
    {
        public ResultMessage() { }

        public ResultMessage(string rawMessage) : base(rawMessage) { }

        public ResultMessage(MessageBase<OutputBase> other) : base(other) { }

        public override Output.Result TryParse()
        {
            try
            {
                //Base parse
                Output.Result result = base.TryParse();

                //Split the message
                string[] recordLines = Message.Split(new string[] { "\r" }, StringSplitOptions.None);

                // Get patient id
                foreach (string recordLine in recordLines)
                {
                    if (recordLine.Contains("|"))
                    {
                        string[] records = recordLine.Split('|');

                        // The first OBR's field 2 becomes PatientId, and the loop stops there.
                        // Without an OBR, "0" remains.
                        if (records[0] == "OBR")
                        {
                            result.PatientId = records[2];
                            break;
                        }
                    }
                }

                //Result records
                foreach (string recordLine in recordLines)
                {
                    if (recordLine.Contains("|"))
                    {
                        string[] records = recordLine.Split('|');

                        // Every OBX becomes an item, whatever its value type, and field 3 is taken
                        // whole as the test code. Example: "OBX|1|NM|T1||5.2|mmol/L" gives code
                        // "T1", value "5.2" and unit "mmol/L".
                        if (records[0] == "OBX")
                        {
                            result.Items.Add(new Output.ResultItem
                            {
                                ManufacturerDefinedTestCode = records[3],
                                ResultValue = records[5],
                                ResultMU = records[6]
                            });
                        }
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                // A segment too short for the indices used, or a null from the base parse, throws
                // here. The whole message then yields null.
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
