/*
 * Parses an ORU result message into a Result holding a patient id and one ResultItem per OBX
 * segment. The text is split on carriage returns, the patient id comes from the first OBR
 * segment's third field, and a second pass over all segments copies OBX fields four to six as raw
 * strings. The control id comes from the shared base parse, and any exception makes the whole
 * parse return null.
 */
using FENRATRA.communication.messages.YhloiFlash1200.Output;
using System;
using System.Diagnostics;
using System.Linq;

namespace FENRATRA.communication.messages.YhloiFlash1200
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
                // StringSplitOptions.None keeps empty entries, such as the one after the final
                // carriage return; they contain no '|' and are skipped.
                var msh = this.Message.Split(new string[] { "\r"}, StringSplitOptions.None);

                // If the base parse returns null, the first use of r throws and the catch returns
                // null.
                var r = base.TryParse();

                foreach (var line in msh)
                {
                    if (line.Contains("|"))
                    {
                        var row = line.Split('|');

                        // The break stops at the first OBR, so later OBR segments never override
                        // it; with no OBR, PatientId stays null. For example, "OBR|1|12345|..."
                        // gives "12345".
                        if (row[0] == "OBR")
                        {
                            r.PatientId = row[2];
                            break;
                        }
                    }
                    
                }
             
                foreach (var line in msh)
                {
                    if (line.Contains("|"))
                    {
                        var row = line.Split('|');

                        // For "OBX|1|NM|1|ALT|35|U/L", the code is ALT, the value 35 and the unit
                        // U/L. An OBX with fewer than seven fields throws, which discards every
                        // item already collected.
                        switch (row[0])
                        {
                            case "OBX":
                                r.Items.Add(new Output.ResultItem()
                                {
                                    ManufacturerDefinedTestCode = row[4],
                                    ResultValue = row[5],
                                    ResultMU = row[6],
                                });
                                break;
                        }
                    }

                }

                return r;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
