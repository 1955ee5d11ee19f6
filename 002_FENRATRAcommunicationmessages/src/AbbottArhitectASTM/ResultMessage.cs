/*
 * Reads result records. After the base parser confirms type R, the test code, value and units come
 * from fields 2 to 4, unless field 4 is "Abs.".
 */
using FENRATRA.communication.messages.AbbottArhitectASTM.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.AbbottArhitectASTM
{
    public class ResultMessage : MessageBase<Result>
    {
        public ResultMessage() : base()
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
                var lines = this.Message.Split('|');
                var ret = base.TryParse();
                if (ret == null || ret.RecordTypeId != "R")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }
                var testField = lines[2];
                var testParts = testField.Split('^');
                // For "3R|1|^^^CODE|12.5|mg/dL" the test field splits into three empty parts and
                // CODE, giving value 12.5 and units mg/dL. Fewer than four parts throws and yields
                // null. With "Abs." or an empty field 2, the result is returned with these
                // properties null.
                if (!string.IsNullOrEmpty(testField) && lines[4] != "Abs.")
                {
                    ret.ManufacturerDefinedTestCode = testParts[3];
                    ret.ResultValue = lines[3];
                    ret.ResultMU = lines[4];
                }
                return ret;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
