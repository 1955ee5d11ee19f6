/*
 * Parses an HL7 result message: the header via the base class, then the patient id from the first
 * OBR segment and one item per OBX segment holding test code, value and unit. Any exception, such
 * as a short segment or a header that failed to parse, is printed to debug output and null is
 * returned.
 */
using FENRATRA.communication.messages.WondFo.Output;
using System;

namespace FENRATRA.communication.messages.WondFo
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
                        // Only the first OBR is read; index 3 counts after the split, so
                        // "OBR|1|X|P123|..." yields "P123".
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
                        // Indexes 4, 5 and 6 give code, value and unit, e.g.
                        // "OBX|1|NM|x|GLU|5.2|mmol/L" yields "GLU", "5.2", "mmol/L"; fewer than
                        // seven fields throws and the parse returns null.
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
