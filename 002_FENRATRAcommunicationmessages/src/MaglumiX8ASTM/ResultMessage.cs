/*
 * Parses an ASTM result message in two passes over its CR-separated lines. The first pass takes
 * the patient id from the first O record, and the second turns each R record into a ResultItem.
 * Lines without a pipe, such as an empty tail after the final CR, are skipped. Any exception,
 * including one caused by a null from the base parser, yields null without a debug print.
 */
using FENRATRA.communication.messages.MaglumiX8ASTM.Output;
using System;
using System.Collections.Generic;

namespace FENRATRA.communication.messages.MaglumiX8ASTM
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
                Result messageObject = base.TryParse();
                // Replaces the list so only this message's R records appear in it.
                messageObject.Items = new List<Output.ResultItem>();
                string[] messageLines = Message.Split(new string[] { "\r" }, StringSplitOptions.None);

                foreach (string messageLine in messageLines)
                {
                    if (messageLine.Contains("|"))
                    {
                        string[] splittedMessageheader = messageLine.Split('|');
                        if (splittedMessageheader[0] == "O")
                        {
                            messageObject.PatientId = splittedMessageheader[2];
                            // The break keeps only the first O record's id, even when the message
                            // holds several.
                            break;
                        }
                    }
                }

                // For Maglumi/XPosition
                foreach (string messageLine in messageLines)
                {
                    if (messageLine.Contains("|"))
                    {
                        string[] splittedMessageheader = messageLine.Split('|');
                        if (splittedMessageheader[0] == "R")
                        {
                            // Component 3 of field 2 is the test code, field 3 the value and field
                            // 4 the unit: "R|1|^^^TSH|2.5|mIU/L" gives TSH, 2.5 and mIU/L.
                            string[] testCodes = splittedMessageheader[2].Split('^');
                            
                            messageObject.Items.Add(
                                new Output.ResultItem()
                                {
                                    ManufacturerDefinedTestCode = testCodes[3],
                                    ResultValue = splittedMessageheader[3],
                                    ResultMU = splittedMessageheader[4]
                                }
                            );
                        }
                    }
                }

                return messageObject;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
