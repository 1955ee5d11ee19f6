/*
 * Parses a result message: MessageBase supplies the control ID, then the text is split into
 * CR-separated segments and scanned twice, once for the patient id and once for measurement rows.
 */
using FENRATRA.communication.messages.UritCa331.Output;
using System;
using System.Linq;

namespace FENRATRA.communication.messages.UritCa331
{
    public class ResultMessage : MessageBase<Result>
    {
        public ResultMessage()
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
                // A null here makes the first assignment to result throw, which the catch turns
                // into a null return.
                var result = base.TryParse();
                var segments = Message.Split(new string[] { "\r" }, StringSplitOptions.None);
                foreach (var tmp in segments)
                {
                    if (tmp.Contains("|"))
                    {
                        var tokens = tmp.Split("|".ToCharArray());
                        // Only the first OBR counts because of the break; its token 2 becomes
                        // PatientId, otherwise the default "0" stays.
                        if (tokens[0] == "OBR")
                        {
                            result.PatientId = tokens[2];
                            break;
                        }
                    }
                }
                foreach (var tmp in segments)
                {
                    if (tmp.Contains("|"))
                    {
                        var tokens = tmp.Split("|".ToCharArray());
                        // Each OBX adds one item from tokens 4, 5 and 6 in segment order; an OBX
                        // with fewer than seven fields throws, and the whole parse then returns
                        // null.
                        if (tokens[0] == "OBX")
                        {
                            result.Items.Add(new Output.ResultItem
                            {
                                ManufacturerDefinedTestCode = tokens[4],
                                ResultValue = tokens[5],
                                ResultMU = tokens[6]
                            });
                        }
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Print(e.Message);
                return null;
            }
        }
    }
}
