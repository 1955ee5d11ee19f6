/*
 * Parses an incoming HL7 ORU result message into a Result. After the base parse sets the control
 * id, the text is split into carriage-return segments and scanned twice. The first scan takes
 * field 2 of the first OBR segment as PatientId. The second adds one ResultItem with test code,
 * value and unit for every OBX segment. Any exception, such as an OBX segment with fewer than
 * seven fields, makes TryParse return null.
 */
using System;
using System.Diagnostics;
using System.Linq;
using FENRATRA.communication.messages.AbbottArhitectHL7.Output;

namespace FENRATRA.communication.messages.AbbottArhitectHL7
{
    /// <summary> 
    /// ORU
    /// </summary>
    public class ResultMessage : MessageBase<Result>
    {
        public ResultMessage()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultMessage"/> class.
        /// </summary>
        /// <param name="rawMessage">The raw message.</param>
        public ResultMessage(string rawMessage) : base(rawMessage)
        {
        }

        public ResultMessage(MessageBase<OutputBase> other) : base(other)
        {
        }

        public override Result TryParse()
        {
            try
            {
                var parseOutput = base.TryParse();
                string[] messageElements = Message.Split(new string[] { "\r" }, StringSplitOptions.None);
                foreach (string messageElement in messageElements)
                {
                    if (messageElement.Contains("|"))
                    {
                        string[] fields = messageElement.Split('|');

                        if (fields[0] == "OBR")
                        {
                            parseOutput.PatientId = fields[2];
                            // The loop stops at the first OBR, so later OBR segments never change
                            // PatientId and all items share that one id.
                            break;
                        }
                    }
                }
                foreach (string messageElement in messageElements)
                {
                    if (messageElement.Contains("|"))
                    {
                        string[] fields = messageElement.Split('|');

                        if (fields[0] == "OBX")
                        {
                            // Index 0 holds the segment name, so 3 is OBX-3 (test id), 5 is OBX-5
                            // (value) and 6 is OBX-6 (units).
                            parseOutput.Items.Add(new Output.ResultItem()
                            {
                                ManufacturerDefinedTestCode = fields[3],
                                ResultValue = fields[5],
                                ResultMU = fields[6]
                            });
                        }
                    }
                }
                return parseOutput;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
