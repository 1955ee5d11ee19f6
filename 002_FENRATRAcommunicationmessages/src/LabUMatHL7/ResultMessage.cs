/*
 * Parses a result message into a Result. The base parse supplies the type and control id. The text
 * is then split into segments on carriage returns and each segment into fields on '|'. A first
 * pass takes the patient id from the first ORC segment, and a second pass turns each OBX segment
 * into a result item. A failed base parse leaves result null, so the method ends in null.
 */
using System;
using System.Linq;
using FENRATRA.communication.messages.LabUMatHL7.Output;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.LabUMatHL7
{
    public class ResultMessage : MessageBase<Result>
    {
        public ResultMessage() : base()
        {
        }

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
                var result = base.TryParse();
                var rows = Message.Split(new[] { "\r" }, StringSplitOptions.None);
                foreach (var row in rows)
                {
                    // Segments without '|', such as the empty or framing-only tail after the last
                    // carriage return, are skipped.
                    if (row.Contains("|"))
                    {
                        string[] fields = row.Split('|');
                        if (fields[0] == "ORC")
                        {
                            // ORC field 3 is taken as the patient id. The break keeps the first
                            // ORC when there are several.
                            result.PatientId = fields[3];
                            break;
                        }
                    }
                }

                foreach (var row in rows)
                {
                    if (row.Contains("|"))
                    {
                        string[] fields = row.Split('|');
                        if (fields[0] == "OBX")
                        {
                            // Field 3 is split on '^' and its second component names the test, so
                            // an identifier without '^' throws and the whole parse returns null.
                            var nameRec = fields[3].Split('^');

                            // The test code is the name plus the unit in brackets, e.g. GLU and
                            // mmol/L give GLU(mmol/L). Lower-case neg, pos and norm inside the
                            // value are replaced as substrings by NEGATIV, POZITIV and NORMAL.
                            result.Items.Add(new Output.ResultItem()
                            {
                                ManufacturerDefinedTestCode = nameRec[1]+"("+fields[6]+")",
                                ResultValue = fields[5].Replace("neg", "NEGATIV").Replace("pos", "POZITIV").Replace("norm", "NORMAL"),
                                ResultMU = fields[6]
                            });
                        }
                    }
                }
                return result;
            }
            catch (Exception exc)
            {
                System.Diagnostics.Debug.Print(exc.Message);
                return null;
            }
        }
    }
}
