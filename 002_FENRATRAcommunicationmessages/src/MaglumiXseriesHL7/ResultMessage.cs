/*
 * Parses an HL7 result in two passes over its CR-separated segments. The first pass takes the
 * patient id from the first SPM segment, and the second turns each OBX segment into a ResultItem.
 * Segments without a pipe, such as the closing FS line, are skipped. Any error is printed to debug
 * output and returned as null.
 */
using FENRATRA.communication.messages.MaglumiXseriesHL7.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.MaglumiXseriesHL7
{
    public class ResultMessage : MessageBase<Result>
    {
        public ResultMessage() { }

        public ResultMessage(string rawMessage) : base(rawMessage) { }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other">MessageBase To copy from</param>
        public ResultMessage(MessageBase<OutputBase> other) : base(other) { }

        public override Result TryParse()
        {
            try
            {
                // Items is already an empty list from the new Result, so only this message's OBX
                // segments end up in it.
                Result messageObject = base.TryParse();
                string[] messageLines = Message.Split(new string[] { "\r" }, StringSplitOptions.None);

                foreach (string messageLine in messageLines)
                {
                    if (messageLine.Contains("|"))
                    {
                        string[] splittedMessageheader = messageLine.Split('|');
                        if (splittedMessageheader[0] == "SPM")
                        {
                            // First component of SPM-2: "SPM|1|S123^^^^" gives "S123". The break
                            // ignores any later SPM segments.
                            messageObject.PatientId = splittedMessageheader[2].Split('^')[0];
                            break;
                        }
                    }
                }

                // For MaglumiXseriesHL7
                foreach (string messageLine in messageLines)
                {
                    if (messageLine.Contains("|"))
                    {
                        string[] splittedMessageheader = messageLine.Split('|');
                        if (splittedMessageheader[0] == "OBX")
                        {
                            // Field 3 is the whole test code field, field 5 keeps only its first ^
                            // component as the value, and field 6 is the unit.
                            // "OBX|1|NM|TSH||2.5^|mIU/L" gives TSH, 2.5 and mIU/L.
                            messageObject.Items.Add(
                                new Output.ResultItem()
                                {
                                    ManufacturerDefinedTestCode = splittedMessageheader[3],
                                    ResultValue = splittedMessageheader[5].Split('^')[0],
                                    ResultMU = splittedMessageheader[6]
                                }
                            );
                        }
                    }
                }

                return messageObject;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
