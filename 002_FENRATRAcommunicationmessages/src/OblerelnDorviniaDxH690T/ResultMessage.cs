/*
 * Parses an inbound ASTM result record (type R) into test code, value and unit, once MessageBase
 * has read and checked the sequence and type.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.OblerelnDorviniaDxH690T.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.OblerelnDorviniaDxH690T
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
                var c = Message.Split(new char[] { '|' });

                var result = base.TryParse();

                if (result == null || result.RecordTypeId != "R")
                    throw new ArgumentException("RecordTypeId not matching interpreter!");

                var testField = c[2];
                if (!string.IsNullOrEmpty(testField))
                {
                    // The test code is the fourth '!' component, so "!!!WBC" yields "WBC", the
                    // layout OrderMessage writes; fewer components throw and the record parses to
                    // null.
                    var testParts = testField.Split('!');
                    result.ManufacturerDefinedTestCode = testParts[3];
                }
                var valueField = c[3];
                if (!string.IsNullOrEmpty(valueField))
                {
                    // Only the first '!' component of the value field is kept; the unit at index 4
                    // is taken whole.
                    var valueParts = valueField.Split('!');
                    result.ResultValue = valueParts[0];
                }
                result.ResultMU = c[4];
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
