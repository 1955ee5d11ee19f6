/*
 * Turns raw HL7 text from this analyzer into typed outputs, and builds the HL7 acknowledgement
 * that is sent back. MessageBase<T>.TryParse reads the message type and control id from the
 * pipe-split header and returns a new T that carries only the control id. ResultMessage calls it
 * first, then walks the carriage-return-separated segments to find the patient id and the numeric
 * observations. AcknowledgeMessage goes the other way and formats an ACK from an Acknowledge
 * output. Every TryParse catches all exceptions, prints them to debug output and returns null, so
 * callers must check for null.
 */
using FENRATRA.communication.messages.MindrayAU2600Pro.Output;
using FENRATRA.communication.messages.protocols.HL7;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.MindrayAU2600Pro
{
    public class AcknowledgeMessage : MessageBase<Output.Acknowledge>
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public AcknowledgeMessage() { }

        public AcknowledgeMessage(Output.Acknowledge acknowledge)
        {
            // The text uses MLLP framing: a vertical tab (0x0B) opens the block, and a file
            // separator (0x1C) followed by a carriage return closes it. The control id is echoed
            // twice, as this ACK's own MSH-10 and as MSA-2 after the accept code AA. The timestamp
            // is local time in DateFormatPattern.
            this.Message = string.Format("{0}MSH|^~\\&|Fenratra|QuaraTo|||{1}||ACK^R01|{2}|P|2.3.1||||0||UNICODE|||\rMSA|AA|{3}\r{4}\r",
                '\u000B', DateTime.Now.ToString(DateFormatPattern), acknowledge.MessageControlId, acknowledge.MessageControlId, '\u001C');
        }

        /// <summary>
        /// Adds nothing to the base parse except turning any exception into null.
        /// </summary>
        public override Output.Acknowledge TryParse()
        {
            try
            {
                Output.Acknowledge result = base.TryParse();

                return result;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }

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
                // The whole message is split, not just the MSH line, but MSH comes first, so its
                // fields keep fixed indices. For the ACK built above, index 8 is "ACK^R01" and
                // index 9 is the control id. The leading vertical tab stays attached to index 0
                // only.
                string[] headerFields = Message.Split('|');

                string messageType = headerFields[8];
                // The regex matches any of the five codes anywhere in the field, while the switch
                // compares only the part before the first '^'. So "ORU^R01" becomes FullResult,
                // and QCK, QRY and DSR leave the type unset.
                if (Regex.IsMatch(messageType, "ORU|ACK|QCK|QRY|DSR"))
                {
                    switch (messageType.Split('^')[0])
                    {
                        case "ORU": result.MessageType = MessageType.FullResult; break;
                        case "ACK": result.MessageType = MessageType.HL7ACK; break;
                        case "QCK": break;
                        case "QRY": break;
                        case "DSR": break;
                    }
                }
                result.MessageControlId = headerFields[9];

                //Return
                T returnValue = new T();
                // FromBase copies only MessageControlId, so the returned T keeps the MessageType
                // set by its own constructor.
                returnValue.FromBase(result);
                return returnValue;
            }
            catch (Exception e)
            {
                // Any failure ends here and returns null, because T is a class. Examples are a
                // null Message, or a header with fewer than ten pipe-separated fields.
                Debug.Print(e.Message);
                return default(T);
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
                    // Lines without a pipe are skipped, such as the frame-end line or the empty
                    // piece after the last carriage return.
                    if (recordLine.Contains("|"))
                    {
                        string[] records = recordLine.Split('|');

                        // Only the first OBR segment counts: its field 3 becomes PatientId. With
                        // no OBR, PatientId keeps its "0" default.
                        if (records[0] == "OBR")
                        {
                            result.PatientId = records[3];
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

                        if (records[0] == "OBX")
                        {
                            // Only numeric (NM) observations become items, and the second '^'
                            // component of field 3 is the test code. Example:
                            // "OBX|1|NM|A^B||5.2|mmol/L" gives code "B", value "5.2" and unit
                            // "mmol/L".
                            if (records[2] == "NM")
                            {
                                string[] resultTestCodeFields = records[3].Split('^');

                                result.Items.Add(new Output.ResultItem
                                {
                                    ManufacturerDefinedTestCode = resultTestCodeFields[1],
                                    ResultValue = records[5],
                                    ResultMU = records[6]
                                });
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                // A null from base.TryParse, or any segment too short for the indices used, throws
                // here. The whole message is then discarded, not just that segment.
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
