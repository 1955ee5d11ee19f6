/*
 * Parses a result record with record letter R: field 3 gives the test code, and the first ^
 * component of field 5 gives the value, stored as ResultQualiValue.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.ClinitekAdvantus.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.ClinitekAdvantus
{
    public class ResultMessage : MessageBase<Result>
    {
        public ResultMessage() : base() { }

        public ResultMessage(String rawMessage) : base(rawMessage) { }

        public ResultMessage(MessageBase<OutputBase> other) : base(other) { }

        public override Result TryParse()
        {
            try
            {
                var split = Message.Split('|');

                Result result = base.TryParse();

                if (result == null || result.RecordTypeId != "R")
                    throw new ArgumentException("RecordTypeId not matching interpreter!");

                var test = split[3];

                if (!string.IsNullOrEmpty(test))
                {
                    result.ManufacturerDefinedTestCode = test;
                }

                var resVal = split[5];
                // When field 5 is empty, ResultQualiValue and ResultMU keep their previous values;
                // otherwise the unit is set to an empty string.
                if (!string.IsNullOrEmpty(resVal))
                {
                    var splitVal = resVal.Split('^');
                    result.ResultQualiValue = splitVal[0];
                    result.ResultMU = "";
                }

                // The completion time is the local clock at parse time, not a value read from the
                // record.
                result.ResultCompleted = DateTime.Now;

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
