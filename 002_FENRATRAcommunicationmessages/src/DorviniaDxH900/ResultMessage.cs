/*
 * Parses result records of DorviniaDxH900 transmissions into a Result with test code, value and
 * unit, after MessageBase has confirmed record type R.
 */
using FENRATRA.communication.messages.DorviniaDxH900.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.DorviniaDxH900
{
    public class ResultMessage : MessageBase<Result>
    {
        public ResultMessage()
        { }

        public ResultMessage(string rawMessage) : base(rawMessage)
        { }

        public ResultMessage(MessageBase<OutputBase> other) : base(other)
        {
        }

        public override Result TryParse()
        {
            try
            {
                string[] segments = Message.Split('|');
                Result base_output = base.TryParse();
                if (base_output == null || base_output.RecordTypeId != @"R")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }
                string s2 = segments[2];
                if (!string.IsNullOrEmpty(s2))
                {
                    // Field 2 split on ! must have at least four parts, and the fourth is the test
                    // code, so a!b!c!T1 gives T1.
                    string[] s2_split = s2.Split('!');
                    base_output.ManufacturerDefinedTestCode = s2_split[3];
                }
                if (!string.IsNullOrEmpty(segments[3]))
                {
                    // Only the part before the first ! is kept as the value, so 5.2!F gives 5.2.
                    string[] s3_split = segments[3].Split('!');
                    base_output.ResultValue = s3_split[0];
                }
                // Field 4 is required; records with fewer than five fields yield null.
                base_output.ResultMU = segments[4];
                return base_output;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
