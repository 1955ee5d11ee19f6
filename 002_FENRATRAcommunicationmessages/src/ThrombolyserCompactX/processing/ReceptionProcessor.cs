/*
 * Turns a finished ThrombolyserCompactX reception into results. Process splits each full message
 * into CRLF-separated lines of pipe fields and takes the patient id from the first line whose
 * field 3 is an integer. ExtractResults builds up to six coded Result items per line, each becomes
 * a ResultItem under that patient id, and the reception is marked Complete.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using SimpleTCP;
using System.Windows.Forms;
using System.Data;
using FENRATRA.communication.messages.protocols.Text;
using FENRATRA.communication.messages.ThrombolyserCompactX.Output;

namespace FENRATRA.communication.messages.ThrombolyserCompactX.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
 public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;
        public int DeviceId { get; set; }
        public int CoolDownTimerInterval => 10;

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return new ThrombolyserCompactXReception();
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            return new ThrombolyserCompactXReception();
        }

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            var outputs = new List<IOutput>();
           
            string patientId = "0";
            
            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m => {
                var rawContent = m.Content.Message;
                string[] dataParts = rawContent.Split(new[] { "\r\n" }, StringSplitOptions.None);
                // The break ends the search within this message only, so a later message with a
                // numeric field 3 replaces the id. The space-stripped text is kept rather than the
                // parsed number, so 00123 stays 00123; with no such line the id remains 0.
                foreach (string sampleId in dataParts)
                {
                    string[] Data = sampleId.Split('|');
                    if (Data.Length > 3)
                    {
                        string patId = Data[3].Replace(" ", "");
                        bool checkIfInt = int.TryParse(patId, out int boolTestId);
                        if (checkIfInt)
                        {
                            patientId = patId;
                            break;
                        }
                    }
                }
                outputs.AddRange(ExtractResults(rawContent));
            });
         

            // When no message yields a Result, results stays empty, but the reception is still
            // marked Complete below.
            if (outputs.Any(m => m is Result))

            {
       
                    if (!outputs.Any(m => m is Result))
                    {
                        return reception.Fail("No orders or results!");
                    }
   

                    // make the results
                    var filteredResult = outputs.Where(m => m is Result).ToList();
                    foreach (Result result in filteredResult)
                    {
                        // The fourth argument receives ResultQuantitativeValue, which
                        // ExtractResults always sets to an empty string.
                        results.Add(new ResultItem(patientId, result.ManufacturerDefinedTestCode, result.ResultValue, result.ResultQuantitativeValue, DeviceId));
                    }

                    var resultsToBeSaved = new List<ResultSaveItems>();
                    foreach (var item in results)
                    {
                        string toLog = "PatientId = " + item.PatientId.ToString() + "; TestID = " + item.TestId.ToString() + "; ResultValue = " + item.Result.ToString();
                        string resultStr = item.Result.ToString();
                        string resultQua = item.ResultQuali.ToString();
                        string cobasCode = "0";
                        resultsToBeSaved.Add(new ResultSaveItems(item.PatientId.ToString(), item.TestId.ToString(), resultStr, resultQua, false));
                    }
                
            }
            reception.State = ReceptionState.Complete;
            return reception;
        }

        /// <summary>
        /// Every line with at least six fields yields one Result per field from index 6 up to 11,
        /// stopping at the first missing one; field 5 is not read. The code is Test, then field 4
        /// without spaces, then .Value and the index minus 5. For a|b|c|d| 7 |e|12|13 this gives
        /// Test7.Value1 = 12 and Test7.Value2 = 13, and a line with exactly six fields yields
        /// nothing.
        /// </summary>
        protected virtual List<Result> ExtractResults(string source)
        {
            var Results = new List<Result>();
            string[] dataParts = source.Split(new[] { "\r\n" }, StringSplitOptions.None);
            foreach (string sampleId in dataParts)
            {
                string[] Data = sampleId.Split('|');
                if (Data.Length > 5)
                {
                    for (int i = 6; i <= 11; ++i)
                    {
                        string ResultCode = "Test"+Data[4].Replace(" ","");
                        if (Data.Count() > i)
                        {
                            int ResIndex = i - 5;
                            ResultCode = ResultCode + ".Value" + (ResIndex).ToString();
                            string ResultVal = Data[i];
                            string ResultValQuanti = "";
                            string ResultValMU = "";
                            Results.Add(new Result {
                        IsPathologic = false,
                                        ManufacturerDefinedTestCode = ResultCode,
                                        ResultValue = ResultVal ,                              
                                        ResultQuantitativeValue = ResultValQuanti,
                                        ResultMU = ResultValMU
                                    });
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            return Results;
        }
    }
}
