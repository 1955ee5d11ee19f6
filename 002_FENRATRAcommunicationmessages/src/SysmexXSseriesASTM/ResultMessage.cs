/*
 * Parses result (R) records. After the base parser confirms the record type, it reads the test
 * code, value, unit and an optional completion time from fixed '|' positions, and returns null on
 * any failure.
 */
using FENRATRA.communication.messages.SysmexXSseriesASTM.Output;
using System;

namespace FENRATRA.communication.messages.SysmexXSseriesASTM
{
    public class ResultMessage : MessageBase<Result>
    {
        public ResultMessage()
        {

        }


        public ResultMessage(string rawMessage) : base(rawMessage) { }

        public ResultMessage(MessageBase<OutputBase> other) : base(other) { }

        public override Result TryParse()
        {
            try
            {
                string[] messageParts = Message.Split('|');
                Result resultBase = base.TryParse();

                if (resultBase == null || resultBase.RecordTypeId != "R")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                string resultInfo = messageParts[2];

                if (!string.IsNullOrEmpty(resultInfo))
                {
                    // The test code is the fifth '^' component, so "^^^^WBC^1" gives "WBC". Fewer
                    // than five components throws, and the whole record parses to null.
                    string[] values = resultInfo.Split('^');
                    resultBase.ManufacturerDefinedTestCode = values[4];                    
                }

                // The value and unit are copied as text without conversion. A record with fewer
                // than five fields throws and yields null.
                resultBase.ResultValue = messageParts[3];
                resultBase.ResultMU = messageParts[4];

                DateTime resultCompleted;
                // A missing or unparseable date is skipped.
                if (messageParts.Length > 12 && !string.IsNullOrWhiteSpace(messageParts[12]) && DateTime.TryParseExact(messageParts[12], DateFormatPattern, null, System.Globalization.DateTimeStyles.None, out resultCompleted))
                {
                    resultBase.ResultCompleted = resultCompleted;
                }

                return resultBase;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
