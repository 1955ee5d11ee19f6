/*
 * Turns a finished Mythic22Reception into ResultItems. Process takes each full message, splits it
 * into CR-delimited rows, reads the patient id with ExtractPatientId and the test rows with
 * ExtractResults. It then tags every result with one patient id and DeviceId. Both extractors are
 * virtual, so a subclass can change the row rules. The reception is marked Complete whether or not
 * any result was found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.Mythic22.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }
        public int CoolDownTimerInterval
        {
            get { return 10; }
        }

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        /// <summary>
        /// Both overloads create a fresh Mythic22Reception.
        /// </summary>
        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return (IReceptionBase)new Mythic22Reception();
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            return (IReceptionBase)new Mythic22Reception();
        }

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            List<IOutput> outputObjects = new List<IOutput>();

            // Reassigned for each message, so with several messages the last message's id labels
            // every result, and "0" stays if no id row is found.
            string patientId = "0";
            reception.Messages.Where((m) => m.Type == MessageType.FullMessage).ToList().ForEach((m) =>
            {
                string rawMessageText = m.Content.Message;
                string eol = '\r'.ToString();
                // Splitting on CR leaves empty strings between consecutive CRs and at the end;
                // both extractors skip them.
                string[] resultsToProcess = m.Content.Message.Split(new string[] { eol }, StringSplitOptions.None);

                patientId = this.ExtractPatientId(resultsToProcess);

                outputObjects.AddRange(this.ExtractResults(resultsToProcess));
            });

            // With no Result rows, results stays empty but the reception still completes.
            if (outputObjects.Any((m) => m is Mythic22.Output.Result)) // Sample results
            {
                if (!outputObjects.Any((m) => m is Mythic22.Output.Result))
                    return reception.Fail("No orders or results!");

                List<Mythic22.Output.Result> filteredResults = outputObjects.Where((m) => m is Mythic22.Output.Result).Cast<Mythic22.Output.Result>().ToList();
                foreach (var item in filteredResults)
                {
                    // The quantitative value is always "" here, as set by ExtractResults.
                    results.Add(new ResultItem(patientId, item.ManufacturerDefinedTestCode, item.ResultValue, item.ResultQuantitativeValue, DeviceId));
                }
            }

            reception.State = ReceptionState.Complete;
            return reception;
        }

        /// <summary>
        /// Returns the second ';' field of the first row whose first field is exactly "ID", or "0".
        /// For "ID;4711" it returns "4711". "PATIENT ID;9" contains "ID;" but its first field
        /// differs, and rows mentioning SID or PID are skipped outright.
        /// </summary>
        protected virtual string ExtractPatientId(string[] resultsToProcess)
        {
            string patientId = "0";
            foreach (var row in resultsToProcess)
            {
                if (row != "" && row.Contains("ID;")
                    && !row.Contains("SID") && !row.Contains("PID"))
                {
                    string[] rowSplited = row.Split(new char[] { ';' });
                    // A first field of "ID" in a row that contains "ID;" means a ';' follows it,
                    // so index 1 is in range.
                    if (rowSplited[0] == "ID")
                    {
                        patientId = rowSplited[1];
                        break;
                    }
                }
            }

            return patientId;
        }

        /// <summary>
        /// Keeps rows that contain a ';' and none of the listed keywords anywhere. The keyword test
        /// is a substring match, so a test row that happens to contain e.g. "SEQ" is dropped too.
        /// Each kept row becomes a Result with the first field as test code and the second as
        /// value, e.g. "HGB;13.2;..." gives code HGB, value 13.2.
        /// </summary>
        protected virtual List<Mythic22.Output.Result> ExtractResults(string[] resultsToProcess)
        {
            List<Mythic22.Output.Result> result = new List<Output.Result>();
            foreach (var row in resultsToProcess)
            {
                if (row != ""
                    && !row.Contains("END_RESULT")
                    && !row.Contains("MYTHIC 1")
                    && !row.Contains("DATE")
                    && !row.Contains("TIME")
                    && !row.Contains("MODE")
                    && !row.Contains("UNIT")
                    && !row.Contains("SEQ")
                    && !row.Contains("SID")
                    && !row.Contains("PID")
                    && !row.Contains("TYPE")
                    && !row.Contains("TEST")
                    && !row.Contains("OPERATOR")
                    && !row.Contains("PREL")
                    && !row.Contains("CYCLE")
                    && !row.Contains("WBC CURVE")
                    && !row.Contains("WBC THRESHOLDS")
                    && !row.Contains("RBC CURVE")
                    && !row.Contains("RBC THRESHOLDS")
                    && !row.Contains("RBC THRESHOLDS")
                    && !row.Contains("PLT CURVE")
                    && !row.Contains("PLT THRESHOLDS")
                    && !row.Contains("ALARMS")
                    && !row.Contains("INTERPRETIVE_WBC")
                    && !row.Contains("INTERPRETIVE_RBC")
                    && !row.Contains("INTERPRETIVE_PLT")
                    && !row.Contains("LMNE MATRIX")
                    && !row.Contains("Z3f")
                    && !row.Contains("COMMENT")
                    && !row.Contains("LMNE SHADE MATRIX")
                    && !row.Contains("N1X")
                    && !row.Contains("BasoX1")
                )
                {
                    if (row.Contains(';')) // May not be the best criteria, but it works for the moment.
                    {
                        var splitRow = row.Split(new char[] { ';' });
                        // A row that starts with ';' has an empty code and is dropped; index 1
                        // exists because the row contains ';'.
                        if (!String.IsNullOrEmpty(splitRow[0]))
                            result.Add(new Output.Result()
                            {
                                IsPathologic = false,
                                ManufacturerDefinedTestCode = splitRow[0],
                                ResultValue = splitRow[1],
                                ResultQuantitativeValue = "",
                                ResultMU = ""
                            });
                    }
                }
            }
            return result;
        }
    }
}
