/*
 * Parses an OUL result frame. After the base class reads the control id, one pass over the
 * CR-separated lines finds the first SPM segment for the patient id. A second pass turns each
 * numeric OBX segment into a ResultItem. Any exception, including a missing field in a matching
 * segment or a null from the base parser, makes the whole parse return null.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.CobasC303.Output;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.CobasC303
{
    public class ResultMessage : MessageBase<Result>
    {

        public ResultMessage() : base() { }

        public ResultMessage(String rawMessage) : base(rawMessage) { }

        public ResultMessage(MessageBase<OutputBase> other) : base(other) { }

        public override Result TryParse()
        {
            try
            {
                Result result = base.TryParse();


                // From SPM|1|1769&&100|SERPLAS^^99ROC||||||P^^HL70369||||||20180402143816||||||||||SC^^99ROC
                // Get our Id from the 3rd split element
                var lines = Message.Split(new string[] { "\r" }, StringSplitOptions.None);
                foreach (var line in lines)
                {
                    // Lines without a pipe, such as the closing FS line, are skipped.
                    if (line.Contains("|"))
                    {
                        var fields = line.Split('|');
                        if (fields[0] == "SPM")
                        {
                            var spmFIields = fields[2].Split('&');
                            result.PatientId = spmFIields[0];

                            // Only the first SPM segment counts.
                            break;
                        }
                    }
                }

                foreach (var line in lines)
                {
                    if (line.Contains("|"))
                    {
                        var fields = line.Split('|');
                        // Only value type NM is taken; OBX segments of other types are ignored.
                        if (fields[0] == "OBX" && fields[2] == "NM")
                        {
                            // Test code and unit keep only their first ^ component; for example,
                            // OBX|1|NM|T1^^X||5.4|U1^^X gives code T1, value 5.4 and unit U1.
                            var obxField3 = fields[3].Split('^');
                            var obxField6 = fields[6].Split('^');

                            result.Items.Add(new Output.ResultItem() {
                                                            ManufacturerDefinedTestCode = obxField3[0],
                                                            ResultValue = fields[5],
                                                            ResultMU = obxField6[0]
                            });
                        }
                    }
                }

                return result;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
