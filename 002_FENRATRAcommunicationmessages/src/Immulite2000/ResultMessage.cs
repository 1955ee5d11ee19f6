/*
 * Reads Immulite2000 result records. After the base prefix check it takes the test code from the
 * fourth '^' part of field 2, the value from field 3 and the units from field 4.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.Immulite2000.Output;

namespace FENRATRA.communication.messages.Immulite2000
{
    public class ResultMessage : MessageBase<Result>
    {
        public ResultMessage()
        {
        }

        public ResultMessage(string rawMessage)
            : base(rawMessage)
        {
        }

        public ResultMessage(MessageBase<OutputBase> other)
            : base(other)
        {
        }

        public override Result TryParse()
        {
            try
            {
                string[] parts = Message.Split('|');

                Result result = base.TryParse();
                if (result == null || result.RecordTypeId != "R")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                var samplepart = parts[2];
                if (!string.IsNullOrEmpty(samplepart))
                {
                    var sampleparts = samplepart.Split(new char[] { '^' });
                    result.ManufacturerDefinedTestCode = sampleparts[3];
                }



                // E.g. "1R|1|^^^TSH|2.5|mIU/L" gives code "TSH", value "2.5" and units "mIU/L". A
                // record with fewer than five fields throws, and the result is null.
                result.ResultValue = parts[3];
                result.ResultMU = parts[4];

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
