/*
 * Turns a received HL7 result message into a Result. The base parse supplies the control ID. The
 * text is then split on carriage returns into segments. A first pass takes the patient ID from the
 * first PID segment, and a second pass turns each numeric OBX segment into a ResultItem. Any
 * missing field or other exception makes the whole parse return null, so a single malformed OBX
 * loses every item.
 */
using System;
using System.Linq;

namespace FENRATRA.communication.messages.DiruiFUS1000
{
    public class ResultMessage : MessageBase<Output.Result>
    {
        public ResultMessage()
        {
        }

        public ResultMessage(string rawMessage)
            : base(rawMessage)
        {
        }

        public ResultMessage(MessageBase<Output.OutputBase> other)
            : base(other)
        {
        }

        public override Output.Result TryParse()
        {
            try
            {
                // When the base parse fails, response is null, and the first PID assignment throws
                // into the catch.
                var response = base.TryParse();
               
                // Splitting on "\r" alone leaves any 0x0B or 0x1C framing byte attached to the
                // first or last segment.
                string[] lines = Message.Split(new string[] { "\r" }, StringSplitOptions.None);

                foreach(string line in lines)
                {
                    if(line.Contains("|"))
                    {
                        string[] tempstr = line.Split('|');
                        if (tempstr[0] == "PID")
                        {
                            // Field 4 of the first PID segment is used; later PID segments are
                            // ignored.
                            response.PatientId = tempstr[4];
                            break;
                        }
                    }
                }

                foreach(string line in lines)
                {
                    if (line.Contains("|"))
                    {
                        string[] tempstr = line.Split('|');
                        if (tempstr[0] == "OBX")
                        {
                            // Only observations of type NM, in field 2, are read, with field 3 as
                            // the test code, field 5 as the value and field 6 as the unit. Other
                            // types are skipped.
                            if(tempstr[2] == "NM")
                            {
                                if(tempstr[5].Contains("^"))
                                {
                                    string[] tempstr2 = tempstr[5].Split('^');
                                    // For a value such as "x^Neg^1" the second component becomes
                                    // "NEGATIV" as ResultValue and the third, "1", goes to
                                    // ResultQuantitativeValue. A value with only one caret throws
                                    // here.
                                    string temp1 = tempstr2[1].Replace("Neg", "NEGATIV").Replace("Normal", "NORMAL");
                                    string tempQuali = tempstr2[2].Replace("Neg", "NEGATIV").Replace("Normal", "NORMAL");

                                    response.Items.Add(new Output.ResultItem
                                    {
                                        ManufacturerDefinedTestCode = tempstr[3],
                                        ResultValue = temp1,
                                        ResultQuantitativeValue = tempQuali,
                                        ResultMU = tempstr[6]
                                    });
                                }
                                else
                                {
                                    // A value without carets is used whole, with the same "Neg"
                                    // and "Normal" rewrites and no qualitative part.
                                    response.Items.Add(new Output.ResultItem
                                    {
                                        ManufacturerDefinedTestCode = tempstr[3],
                                        ResultValue = tempstr[5].Replace("Neg", "NEGATIV").Replace("Normal", "NORMAL"),
                                        ResultMU = tempstr[6]
                                    });
                                }
                                    
                            }
                        }
                    }
                    
                    
                }
                
                return response;

            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Print(e.Message);
                return null;
            }
        }


    }

}
