/*
 * Parses an HL7 result message: first the header through the base class, then the patient id from
 * the first OBR segment and one item per OBX segment with its test code, value and unit. Any
 * failure, such as a segment with too few fields or a header that did not parse, is printed to
 * debug output and yields null.
 */
using FENRATRA.communication.messages.WesailWsSi1000.Output;
using System;

namespace FENRATRA.communication.messages.WesailWsSi1000
{
    public class ResultMessage : MessageBase<Result>
    {
        public ResultMessage()
        {
        }

        public ResultMessage(string rawMessage)
            : base(rawMessage)
        {
        }

        public override Result TryParse()
        {
            try
            {
                var result = base.TryParse();

                var segments = Message.Split(new string[] { "\r" }, StringSplitOptions.None);

                foreach (var segment in segments)
                {
                    if (segment.Contains("|"))
                    {
                        var items = segment.Split('|');
                        // Only the first OBR counts; index 3 is counted after the split, so
                        // "OBR|1|X|P123|..." gives patient id "P123".
                        if (items[0] == "OBR")
                        {
                            result.PatientId = items[3];
                            break;
                        }
                    }
                }

                foreach (var segment in segments)
                {
                    if (segment.Contains("|"))
                    {
                        var items = segment.Split('|');
                        // Indexes 4, 5 and 6 become code, value and unit, e.g.
                        // "OBX|1|NM|x|GLU|5.2|mmol/L" gives "GLU", "5.2" and "mmol/L"; an OBX with
                        // fewer than seven fields throws and the whole parse returns null.
                        if (items[0] == "OBX")
                        {
                            result.Items.Add(new Output.ResultItem
                            {
                                ManufacturerDefinedTestCode = items[4],
                                ResultValue = items[5],
                                ResultMU = items[6]
                            });
                        }
                    }
                }

                return result;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Print(e.Message);
            }
            return null;
        }
    }
}
