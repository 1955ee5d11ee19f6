/*
 * Parses result records for this instrument. After the base parse supplies the frame number and
 * letter, anything but "R" is rejected. Fixed '|' positions then give the test code, value, unit
 * and completion time. Any exception makes the method return null rather than a partial Result.
 */
using FENRATRA.communication.messages.DocUReaderASTM.Output;
using System;
using System.Diagnostics;
using System.Globalization;

namespace FENRATRA.communication.messages.DocUReaderASTM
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
                string[] parsed = Message.Split('|');

                var output = base.TryParse();

                if (output == null || output.RecordTypeId != "R")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                DateTime parsedDate;

                string probeId = parsed[2];

                if (!string.IsNullOrEmpty(probeId))
                {
                    var probeParsed = probeId.Split('^');

                    // Fifth caret component, e.g. "^^^^GLU" gives "GLU"; a field with fewer than
                    // five components throws.
                    output.ManufacturerDefinedTestCode = probeParsed[4];
                }


                // Value and unit stay as raw text from fields 3 and 4.
                output.ResultValue = parsed[3];
                output.ResultMU = parsed[4];


                // The record needs at least thirteen fields, or indexing throws and null is
                // returned. A blank or malformed timestamp only leaves ResultCompleted at its
                // default.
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
