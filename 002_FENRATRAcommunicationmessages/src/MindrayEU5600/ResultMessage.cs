/*
 * Parses an HL7 result message into a Result with a patient id and one item per numeric
 * observation. After the base parse fills the header fields, the text is split into segments on
 * carriage returns and scanned twice. The first scan takes field 3 of the first OBR segment as the
 * patient id. The second scan reads every OBX segment of value type NM.
 */
using FENRATRA.communication.messages.MindrayEU5600.Output;
using FENRATRA.communication.messages.protocols.HL7;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.MindrayEU5600
{
    public class ResultMessage : MessageBase<Result>
    {
        public ResultMessage()
        {
        }

        public ResultMessage(string rawMessage) : base(rawMessage)
        { }

        public ResultMessage(MessageBase<OutputBase> other) : base(other)
        { }

        public override Result TryParse()
        {
            try
            {
                // A null from the base parse also comes out as null, either returned directly or
                // through the catch when result is first used.
                var result = base.TryParse();

                var rslts= Message.Split(new string[] { "\r" }, StringSplitOptions.None);

                foreach (string rslt in rslts)
                {
                    // Pieces without '|', such as an empty piece after the last carriage return,
                    // are skipped before indexing.
                    if (!(rslt.Contains("|")))
                        continue;

                    var splt = rslt.Split(new char[] { '|' });
                    if ((splt[0] == "OBR"))
                    {
                        result.PatientId = (splt[3]);
                        break;
                    }
                }

                foreach (string rslt in rslts)
                {
                    if (!(rslt.Contains("|")))
                        continue;

                    var splt = rslt.Split(new char[] { '|' });
                    if ((splt[0] == "OBX"))
                    {
                        if ((splt[2] == "NM"))
                        {
                            // OBX-3 is split on '^' and its second component becomes the test
                            // code, and the unit text is stripped from OBX-5. For example,
                            // "OBX|1|NM|1^GLU^x||5.2mmol/L|mmol/L" gives code "GLU", value "5.2"
                            // and unit "mmol/L".
                            var itSplt = splt[3].Split(new char[] { '^' });
                            result.Items.Add(new FENRATRA.communication.messages.MindrayEU5600.Output.ResultItem()
                            { ManufacturerDefinedTestCode = itSplt[1], ResultValue = splt[5].Replace("mmol/L", "").Replace("mg/mmol", ""), ResultMU = splt[6] });
                        }
                    }
                }

                return result;
            }
            catch (Exception exception)
            {
                Debug.Print(exception.Message);
                return null;
            }
        }
    }
}
