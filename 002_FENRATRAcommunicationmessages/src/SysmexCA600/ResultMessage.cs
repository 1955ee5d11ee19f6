/*
 * Parses result records into Result objects on top of the base sequence and record-type check. Any
 * non-R record or exception, including a record with fewer than 13 pipe fields, yields null.
 */
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.SysmexCA600
{
    public class ResultMessage : MessageBase<Output.Result>
    {
        public ResultMessage() : base() { }
        public ResultMessage(string rawMessage) : base(rawMessage) { }
        public ResultMessage(MessageBase<Output.OutputBase> other) : base(other) { }

        public override Output.Result TryParse()
        {
            try
            {
                var chunks = Message.Split('|');

                Output.Result result = base.TryParse();
                if (result == null || result.RecordTypeId != "R")
                    throw new ArgumentException("RecordTypeId not matching interpreter!");

                string testId = chunks[2];
                if (!string.IsNullOrEmpty(testId))
                {
                    string[] testIdParams = testId.Split('^');
                    // Takes the fifth ^ component of the test ID, e.g. "^^^^PT" gives "PT".
                    result.ManufacturerDefinedTestCode = testIdParams[4];
                }

                // Value and unit are stored as received, without trimming or conversion.
                result.ResultValue = chunks[3];

                result.ResultMU = chunks[4];

                DateTime resultCompleted;
                // The completion time must be exactly yyyyMMddHHmmss; a blank or malformed field
                // leaves ResultCompleted at DateTime's default.
                if (!string.IsNullOrWhiteSpace(chunks[12]) && DateTime.TryParseExact(chunks[12], DateFormatPattern, null, System.Globalization.DateTimeStyles.None, out resultCompleted))
                    result.ResultCompleted = resultCompleted;

                return result;

            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
