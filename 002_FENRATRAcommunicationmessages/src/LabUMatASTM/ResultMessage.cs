/*
 * Reads result records for this ASTM link. After the base prefix check, the test code comes from
 * the second '^' part of field 2. Field 3 is split on '^' into a qualitative value and a numeric
 * value, and in both "neg", "pos" and "norm" are rewritten to "NEGATIV", "POZITIV" and "NORMAL".
 * The completion time is always the local time of parsing.
 */
using System;
using System.Linq;
using System.Diagnostics;
using FENRATRA.communication.messages.LabUMatASTM.Output;

namespace FENRATRA.communication.messages.LabUMatASTM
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

                var testdescription = parts[2];
                if (!string.IsNullOrEmpty(testdescription))
                {
                    var codepart = testdescription.Split(new char[] {'^'});
                    // A field 2 without '^' throws on index 1, and the parse returns null.
                    result.ManufacturerDefinedTestCode = codepart[1];
                }
                
                // A record with fewer than four fields throws here and yields null.
                var resultpart = parts[3];
                if (!string.IsNullOrEmpty(resultpart))
                {
                    var resultvalue = resultpart.Split(new char[] {'^'});
                    
                // E.g. "neg^0.5" gives ResultQualiValue "NEGATIV" and, unless the device setting
                // is "2", ResultValue "0.5". Replace is case-sensitive, so "NEG" stays as it is.
                result.ResultQualiValue = resultvalue[0].Replace("neg", "NEGATIV").Replace("pos", "POZITIV").Replace("norm", "NORMAL");
                
                
                // Which '^' part holds the value depends on a device setting: "2" selects the
                // third part, anything else the second. A value without that part keeps only its
                // qualitative value.
                if (SpecialCommunicationData.SpecialData =="2")
                     {
                    result.ResultValue = (resultvalue.ElementAtOrDefault(2) ?? "").Replace("neg", "NEGATIV").Replace("pos", "POZITIV").Replace("norm", "NORMAL");
                    }
                    else
                    {
                    result.ResultValue = (resultvalue.ElementAtOrDefault(1) ?? "").Replace("neg", "NEGATIV").Replace("pos", "POZITIV").Replace("norm", "NORMAL");
                    }
                    // Units are cleared only when field 3 is non-empty; otherwise ResultMU keeps
                    // its default.
                    result.ResultMU = "";
                }
                              

                result.ResultCompleted = DateTime.Now ; // manufacturer says or empty or machine date (we use machine date)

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
