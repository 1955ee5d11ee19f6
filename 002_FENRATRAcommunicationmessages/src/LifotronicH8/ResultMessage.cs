/*
 * Parses result ("R") records for this instrument. After the base parse confirms the letter "R",
 * it takes the test code from part 3 of field 2, the value from field 3 and the unit from field 4.
 * Any exception, such as too few fields or '^' parts, is printed to debug output and returns null.
 */
using System;
using System.Diagnostics;
using System.Linq;
using FENRATRA.communication.messages.LifotronicH8.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using FENRATRA.common;

namespace FENRATRA.communication.messages.LifotronicH8
{
    public class ResultMessage : MessageBase<Result>
    {
        public ResultMessage()
            : base()
        { }

        public ResultMessage(string rawMessage) : base(rawMessage) { }

        public ResultMessage(MessageBase<OutputBase> other)
            : base(other) { }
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

                if (!string.IsNullOrEmpty(test))
                {
                    // A non-empty test field needs at least four '^' parts: "^^^GLU" gives "GLU",
                    // while "GLU" alone throws and nulls the whole record.
                    var testParts = test.Split('^');
                    output.ManufacturerDefinedTestCode = testParts[3];
                }

                // A value containing '^' keeps its third part, so "a^b^5.1" gives "5.1" and
                // "a^5.1" throws. A value with no '^' is kept whole.
                if (parts[3].Contains("^"))
                {
                    var valueParts = parts[3].Split('^');
                    output.ResultValue = valueParts[2];
                }
                else
                {
                    output.ResultValue = parts[3];
                }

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
