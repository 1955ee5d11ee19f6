/*
 * Parses result ("R") records. After the base parse confirms the letter "R", it takes a test code
 * from the '^' parts of field 2, the value from field 3 and the unit from field 4. Any exception
 * is printed to debug output and gives null for the whole record.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.Liason.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.Liason
{
    public class ResultMessage : MessageBase<Result>
    {
        public ResultMessage()
            : base()
        { }

        public ResultMessage(string rawMessage) : base(rawMessage) { }

        public ResultMessage(MessageBase<OutputBase> other)
            : base(other)
        { }

        public override Result TryParse()
        {
            try
            {
                var parts = Message.Split('|');
                Result output = base.TryParse();

                if ((output == null) || (output.RecordTypeId != "R"))
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                string test = parts[2];
                var part1 = test.Split('^');
                // The code is taken only when part 5 reads "DOSE"; "^^^GLU^^DOSE" gives "GLU". A
                // non-empty field with fewer than six parts throws, so the whole record becomes
                // null.
                if (!string.IsNullOrEmpty(test) && part1[5] == "DOSE")
                {
                    output.ManufacturerDefinedTestCode = part1[3];
                }

                output.ResultValue = parts[3];
                output.ResultMU = parts[4];

                return output;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
