/*
 * Turns a finished UriSedMiniReception into ResultItems. Each full message is split on '|', and
 * field 3 supplies the patient id. The fields left after SkipArrayElements.SkipFirstElements(…,
 * 26) go through ExtractResults, which picks its columns from the shared
 * DeviceDataManager.SpecialCommunicationData setting. The reception is marked Complete whether or
 * not results were found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENRATRA.communication.messages.protocols.Text;
using FENRATRA.common;
using FENRATRA.communication.messages.UriSedMini.Output;

namespace FENRATRA.communication.messages.UriSedMini.Processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }
        public int CoolDownTimerInterval
        {
            get { return 10; }
        }

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return (IReceptionBase)new UriSedMiniReception();
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            return (IReceptionBase)new UriSedMiniReception();
        }

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            List<IOutput> outputObjects = new List<IOutput>();

            string patientId = "0";
            reception.Messages.Where((m) => m.Type == MessageType.FullMessage).ToList().ForEach((m) =>
            {
                var splitedMessage = m.Content.Message.Split(new char[] { '|' });
                // Messages with three or fewer fields are skipped, so index 3 below is in range.
                if (splitedMessage.Length <= 3)
                    return;
                // The patient id is still read from the full split array, not from the shortened
                // one.
                var splitedResults = SkipArrayElements.SkipFirstElements(splitedMessage, 26);

                // The last message read sets the id for all results. An empty field still becomes
                // that id; only the Patient output is left out.
                patientId = splitedMessage[3];
                if (!String.IsNullOrEmpty(patientId))
                {
                    outputObjects.Add(new Patient()
                    {
                        Id = patientId
                    });
                }

                var specialData = DeviceDataManager.SpecialCommunicationData;
                outputObjects.AddRange(this.ExtractResults(splitedResults));
            });
            

            // With no Result outputs, results stays empty and only a Patient output may have been
            // gathered.
            if (outputObjects.Any((m) => m is Output.Result)) // Sample results
            {
                if (!outputObjects.Any((m) => m is Output.Result))
                    return reception.Fail("No orders or results!");

                List<Output.Result> filteredResults = outputObjects.Where((m) => m is Output.Result).Cast<Output.Result>().ToList();
                foreach(var item in filteredResults)
                {
                    // ResultQuantitativeValue here is field 1 of the '^'-split row.
                    results.Add(new ResultItem(patientId, item.ManufacturerDefinedTestCode, item.ResultValue, item.ResultQuantitativeValue, DeviceId));
                }

                List<ResultSaveItems> lst = new List<ResultSaveItems>();
                foreach (var item in results)
                {
                    var strLog = "PatientId = " + item.PatientId + "; TestID = " + item.TestId + "; ResultValue = " + item.Result;
                    string res = item.Result.ToString();
                    res = res.Replace("neg", "NEGATIV").Replace("-", "NEGATIV").Replace("pos", "POZITIV").Replace("norm", "NORMAL");
                    string quali = item.ResultQuali.ToString();
                    quali = quali.Replace("neg", "NEGATIV").Replace("-", "NEGATIV").Replace("pos", "POZITIV").Replace("norm", "NORMAL");
                    lst.Add(new ResultSaveItems(item.PatientId.ToString(), item.TestId.ToString(), res, quali, false));
                }
            }

            reception.State = ReceptionState.Complete;
            return reception;
        }

        /// <summary>
        /// Keeps rows that are non-empty, are not a lone ETX and contain '^', then splits them on
        /// '^'. When SpecialCommunicationData equals "p/ul", value and unit are fields 5 and 6;
        /// otherwise they are fields 3 and 4. Field 0 is the test code and field 1 the quantitative
        /// value. Example in the default layout: "GLU^5^^neg^mmol/l" gives code GLU, quantitative
        /// 5, value neg, unit mmol/l.
        /// </summary>
        protected virtual List<Output.Result> ExtractResults(string[] resultsToProcess)
        {                                                                                      
            List<Output.Result> result = new List<Output.Result>();
            foreach(var row in resultsToProcess)
            {
                if(row != "" && row != ((Char)3).ToString())
                {
                    if (row.Contains('^'))
                    {
                        var splitRow = row.Split(new char[] { '^' });
                        string result2 = "";
                        string MU = "";
                        if (DeviceDataManager.SpecialCommunicationData == "p/ul")
                        {
                            // Seven fields are needed to reach index 6, so a six-field row is
                            // skipped rather than throwing.
                            if (splitRow.Length < 7)
                                continue;
                            result2 = splitRow[5];
                            MU = splitRow[6];
                        }
                        else
                        {
                            // Five fields cover index 4 in the default layout.
                            if (splitRow.Length < 5)
                                continue;
                            result2 = splitRow[3];
                            MU = splitRow[4];
                        }
                        result.Add(new Output.Result()
                        {
                            IsPathologic = false,
                            ManufacturerDefinedTestCode = splitRow[0],
                            ResultValue = result2,
                            ResultQuantitativeValue = splitRow[1],
                            ResultMU = MU
                        });
                    }
                }
            }
            return result;
        }
    }
}
