/*
 * Parses result records into Result objects. TryParse requires RecordTypeId "R", takes the test
 * code and a marker from field 2 and copies value, unit, reference range and flags from fields 3
 * to 6; it returns the Result only when that marker is DOSE, and null otherwise or on any
 * exception.
 */
using FENRATRA.communication.messages.AdviaCentaurCP.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;

namespace FENRATRA.communication.messages.AdviaCentaurCP
{
    public class ResultMessage : MessageBase<Result>
    {
        public ResultMessage() { }

        public ResultMessage(string rawMessage) : base(rawMessage) { }

        public ResultMessage(MessageBase<OutputBase> other) : base(other) { }

        public override Result TryParse()
        {
            try
            {
                var variableParts = Message.Split('|');
                var result = base.TryParse();

                if (result == null || result.RecordTypeId != "R") throw new ArgumentException("RecordTypeId not matching interpreter!");

                var analyteId = variableParts[2];
                var reack = false;
                if (!string.IsNullOrEmpty(analyteId))
                {
                    // combined analyte part
                    var analyteIdParts = analyteId.Split('^');
                    // Field 2 split as ^^^T^^^^DOSE gives code T at index 3 and DOSE at index 7;
                    // fewer than eight components throw, and an empty field 2 leaves reack false
                    // so null is returned.
                    result.ManufacturerDefinedTestCode = analyteIdParts[3];
                    if (analyteIdParts[7]== "DOSE")
                    {
                        reack = true;
                    }
                }

                result.ResultValue = variableParts[3];
                result.ResultMU = variableParts[4];
                var refRange = variableParts[5];
                if (!string.IsNullOrEmpty(refRange))
                {
                    // combined ref range part
                    var refRangeParts = refRange.Split('^');
                    // 0.4^4.0 gives low 0.4 and high 4.0; a range without '^' sets only
                    // ReferenceLow.
                    result.ReferenceLow = refRangeParts[0];
                    if (refRangeParts.Length > 1)
                        result.ReferenceHigh = refRangeParts[1];
                }

                result.AbnormalFlags = variableParts[6];
                if (reack)
                {
                    return result;
                }
                return null;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
