/*
 * Parses HL7 text from this analyzer into typed outputs and formats the ACK returned to it.
 * MessageBase<T>.TryParse takes the type and control id from the pipe-split header and yields a
 * new T that holds just the control id. ResultMessage builds on that result, reading the patient
 * id and numeric observations from the segments split at carriage returns. AcknowledgeMessage
 * turns an Acknowledge output back into text. Each TryParse catches every exception, prints it to
 * debug output and returns null, so a null return means failure.
 */
using FENRATRA.communication.messages.MindrayBC53xx.Output;
using FENRATRA.communication.messages.protocols.HL7;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.MindrayBC53xx
{
    public class AcknowledgeMessage : MessageBase<Output.Acknowledge>
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public AcknowledgeMessage() { }

        public AcknowledgeMessage(Output.Acknowledge acknowledge)
        {
            // The block starts with a vertical tab (0x0B) and ends with a file separator (0x1C)
            // plus carriage return, as MLLP framing requires. The control id appears as MSH-10 and
            // again as MSA-2 after AA, the accept code. The timestamp is local time.
            this.Message = string.Format("{0}MSH|^~\\&|Fenratra|QuaraTo|||{1}||ACK^R01|{2}|P|2.3.1||||0||UNICODE|||\rMSA|AA|{3}\r{4}\r",
                '\u000B', DateTime.Now.ToString(DateFormatPattern), acknowledge.MessageControlId, acknowledge.MessageControlId, '\u001C');
        }

        /// <summary>
        /// Only adds the conversion of any exception into null on top of the base parse.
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
                // MSH is first in the message, so splitting the whole text still gives fixed
                // indices: in the ACK format above, index 8 is "ACK^R01" and index 9 the control
                // id.
                string[] headerFields = Message.Split('|');

                string messageType = headerFields[8];
                // The regex only checks that one of the codes occurs somewhere, and the switch
                // then looks at the text before the first '^'. Example: "ORU^R01" becomes
                // FullResult, while QCK, QRY and DSR set nothing.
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
                // Only MessageControlId is carried over by FromBase; the MessageType in the
                // returned T comes from T's constructor.
                returnValue.FromBase(result);
                return returnValue;
            }
            catch (Exception e)
            {
                // A null Message or fewer than ten pipe-separated fields lands here, and the
                // caller gets null.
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
                    // Pieces with no pipe, such as the frame-end line or the empty tail after the
                    // last carriage return, are ignored.
                    if (recordLine.Contains("|"))
                    {
                        string[] records = recordLine.Split('|');

                        // The loop stops at the first OBR and takes its field 3. Without one,
                        // PatientId remains "0".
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
                            // Non-numeric observations are dropped. Field 3 is split on '^', and
                            // its second part is the code. Example: "OBX|2|NM|X^Y||7|g/L" gives
                            // code "Y", value "7" and unit "g/L".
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
                // A short segment, or a null from the base parse, throws here and the entire
                // message yields null.
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
