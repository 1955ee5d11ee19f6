/*
 * Parses result records. MessageBase<Result>.TryParse supplies the frame number and letter, and
 * anything but "R" is rejected. Fixed '|' positions then give the test code, value, unit and
 * completion time. Any exception, from a missing field or too few caret components, is caught, and
 * the method returns null instead of a partial Result.
 */
using FENRATRA.communication.messages.AbxPentraXL80ASTM.Output;
using System;
using System.Diagnostics;
using System.Globalization;

namespace FENRATRA.communication.messages.AbxPentraXL80ASTM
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
        //R|1|^^^^Lampa did43/180s|44664|cts/s|||||||20181227020431
        //<STX><FN><data><ETX><C2><C1><CR><LF>

        public override Result TryParse()
        {
            try
            {
                string[] parsed = Message.Split('|');

                var output = base.TryParse();

                if (output == null || output.RecordTypeId != "R")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                DateTime parsedDate;

                // A non-empty field 2 must have at least five caret components, or indexing
                // throws.
                string probeId = parsed[2];

                if (!string.IsNullOrEmpty(probeId))
                {
                    var probeParsed = probeId.Split('^');

                    // The test code is the fifth caret component, e.g. "Lampa did43/180s" in
                    // "^^^^Lampa did43/180s".
                    output.ManufacturerDefinedTestCode = probeParsed[4];
                }


                // Value and unit are kept as raw text, e.g. "44664" and "cts/s", with no numeric
                // conversion.
                output.ResultValue = parsed[3];
                output.ResultMU = parsed[4];


                // Field 12 must exist, so a record with fewer than thirteen '|' fields throws and
                // returns null. A blank or non-matching timestamp only leaves ResultCompleted at
                // its default.
                if (!string.IsNullOrWhiteSpace(parsed[12]) &&DateTime.TryParseExact(parsed[12], DateFormatPattern, null, DateTimeStyles.None, out parsedDate))
                {
                    output.ResultCompleted = parsedDate;
                }

                return output;
            }
            catch (Exception exception)
            {
                Debug.Print(exception.Message);
                return null;
            }
        }
    }
}
