/*
 * Parses result (R) records. Once MessageBase supplies sequence and type and non-R records are
 * rejected, TryParse copies test code, value, units, reference range and flags from fields 2 to 6.
 * A missing field, or a test ID with fewer than four ^ components, throws and yields null.
 */
using FENRATRA.communication.messages.Konelab.Output;
using System;
using System.Diagnostics;


namespace FENRATRA.communication.messages.Konelab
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
                var parts = Message.Split('|');

                var result = base.TryParse();

                if (result == null || result.RecordTypeId != "R")
                    throw new ArgumentException("RecordTypeId not matching interpreter!");


                var universalTestId = parts[2];
                if (!string.IsNullOrEmpty(universalTestId))
                {
                    var universalTestIdData = universalTestId.Split('^');
                    // Field 2 must hold at least four ^ components, as in ^^^GLU, where GLU
                    // becomes the code.
                    result.ManufacturerDefinedTestCode = universalTestIdData[3];
                }

                // Value, units and flags are kept as raw text, with no numeric parsing.
                result.ResultValue = parts[3];
                result.ResultMU = parts[4];

                var referenceRange = parts[5];
                if (!string.IsNullOrEmpty(referenceRange))
                {
                    // The low and high references are split from field 5; without ^ only the low one is set.
                    var referenceRangeData = referenceRange.Split('^');
                    // Example: 1.2^3.4 gives low 1.2 and high 3.4.
                    result.ReferenceLow = referenceRangeData[0];
                    if (referenceRangeData.Length > 1)
                        result.ReferenceHigh = referenceRangeData[1];
                }

                result.AbnormalFlags = parts[6];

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
