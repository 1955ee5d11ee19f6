/*
 * Parses an HL7 result message into a Result with a patient id and one item per numeric
 * observation. The base parse fills the header fields first. The text is then split into
 * carriage-return segments: the first PID segment supplies the patient id, and each OBX segment of
 * type NM adds a ResultItem.
 */
using FENRATRA.communication.messages.MindrayH1600.Output;
using FENRATRA.communication.messages.protocols.HL7;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.MindrayH1600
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
                // When the base parse returns null, this method returns null as well, directly or
                // through the catch.
                var result = base.TryParse();

                var rslts = Message.Split(new string[] { "\r" }, StringSplitOptions.None);

                foreach (string rslt in rslts)
                {
                    if (!(rslt.Contains("|")))
                        continue;

                    var splt = rslt.Split(new char[] { '|' });
                    if ((splt[0] == "PID"))
                    {
                        // PID-4 is taken whole, and only the first PID segment counts.
                        var idSplt = (splt[4]);
                        result.PatientId = idSplt;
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
                            // OBX-3 is used whole as the test code, and the value is the third '^'
                            // component of OBX-5. For example, "OBX|1|NM|WBC||a^b^6.5|10^9/L"
                            // gives code "WBC", value "6.5" and unit "10^9/L". A field 5 with
                            // fewer than three components throws, and the whole parse returns
                            // null.
                            var itSplt = splt[5].Split(new char[] { '^' });
                            result.Items.Add(new FENRATRA.communication.messages.MindrayH1600.Output.ResultItem() { ManufacturerDefinedTestCode = splt[3], ResultValue = itSplt[2], ResultMU = splt[6] });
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
