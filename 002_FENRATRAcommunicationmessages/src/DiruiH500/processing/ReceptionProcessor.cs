/*
 * Turns queued DiruiH500 text messages into ResultItems. Each full message that contains "ID:" is
 * scanned line by line until the line holding "ID:", whose value becomes the patient id. The text
 * after that line goes to ExtractResults, which splits it into lines and reads a test code and two
 * values from each data line. Every Result is then paired with the patient id last found, starting
 * from "0" if none was read, and the reception is marked Complete.
 */
using FENRATRA.communication.messages.DiruiH500.Output;
using System;
using System.Collections.Generic;
using System.Linq;
using FENRATRA.communication.messages.protocols.Text;
using System.Text.RegularExpressions;
using FENRATRA.common;

namespace FENRATRA.communication.messages.DiruiH500.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {


        public int DeviceId { get; set; }
        public int CoolDownTimerInterval
        {
            get
            {
                return 10;
            }
        }
        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        /// <summary>
        /// Both overloads return a fresh DiruiH500Reception.
        /// </summary>
        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return new DiruiH500Reception();
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            return new DiruiH500Reception();
        }

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            List<IOutput> outputs = new List<IOutput>();
       
            string patientId = "0";
            // patientId lives outside the loop, so results from every message use the id from the
            // last "ID:" line seen.
            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
            {
                var msg = m.Content.Message;

                if(msg.Contains("ID:"))
                {
                    bool isPatientId = false;
                    while (isPatientId == false)
                    {
                        // Each pass peels off the first line: message is that line with its
                        // "\r\n", and msg becomes the rest. For "No.1\r\nID:12-34\r\nBLD - Neg"
                        // the second pass finds "ID:12-34\r\n" and sets patientId to "1234",
                        // leaving "BLD - Neg".
                        var lineEnd = msg.IndexOf("\r\n");
                        var subHeader = lineEnd < 0 ? "" : msg.Substring(lineEnd + 2);
                        var message = subHeader.Length == 0 ? msg : msg.Replace(subHeader, "");
                        if (message.Contains("ID:"))
                        {
                            isPatientId = true;
                            var subPatientId = message.Split(':');
                            // Only the text between the first and second colon is kept, with line
                            // breaks and dashes removed.
                            patientId = subPatientId[1].Replace("\r\n", "").Replace("-", "");
                            // An empty id adds no Patient output, but patientId is still set to
                            // the empty string.
                            if (!string.IsNullOrEmpty(patientId))
                            {
                                outputs.Add(new Patient() { Id = patientId });
                            }
                        }
                        msg = subHeader;
                    }
                    outputs.AddRange(ExtractResults(msg));
                }
                else
                {
                    return;
                }
            });
            if (outputs.Any(m => m is Result))
            {
                if (outputs.Any(m => m is Result) == false) return reception.Fail("No orders or results!");
                List<IOutput> resultsForOrder = outputs.Where(m => m is Result).ToList();
                foreach (Result ro in resultsForOrder)
                {
                    // ResultValue and ResultQuantitativeValue both come from ExtractResults.
                    results.Add(new ResultItem(patientId, ro.ManufacturerDefinedTestCode, ro.ResultValue, ro.ResultQuantitativeValue, DeviceId));
                }
            }
            reception.State = ReceptionState.Complete;
            return reception;
        }

        /// <summary>
        /// Header lines containing "Date", "No." or "ID:" and empty lines are skipped. For " *BLD -
        /// Neg" the star becomes a space, runs of whitespace collapse, and splitting gives "",
        /// "BLD", "-", "Neg", so id is "BLD" and both values map to "NEGATIV".
        /// </summary>
        protected virtual List<Result> ExtractResults(string source)
        {
            List<Result> results = new List<Result>();

            string[] stringresults = source.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            foreach (string ex in stringresults)
            {
                if(!ex.Contains("Date") && !ex.Contains("No.") && !ex.Contains("ID:") && !string.IsNullOrEmpty(ex)) // exclude not acceptable results in header
                {
                    string exTab = ex.Replace("*", " ");
                    exTab = Regex.Replace(exTab, @"\s+", " "); // replace all tabs with whitespace and exclude all multiwhitespaces
                    // A kept line with fewer than four space-separated parts is skipped.
                    string[] exArray = exTab.Split(new string[] { " " }, StringSplitOptions.None);
                    if (exArray.Length < 4)
                        continue;
                    // Index 0 is whatever precedes the first space, empty when the line starts
                    // with a space or star, so the code sits at index 1.
                    string id = exArray[1];
                    string value = exArray[2];
                    string rValue = exArray[3];

                    // Word replacements come first and units are stripped afterwards; "mg/L" is
                    // removed before "g/L" so it does not leave a stray "m".
                    value = value.Replace("Neg", "NEGATIV").Replace("-", "NEGATIV").Replace("Pos", "POZITIV").Replace("Normal", "NORMAL")
                        .Replace("Leu/uL", "").Replace("mmol/L", "").Replace("mg/mmol", "").Replace("Ery/uL", "")
                        .Replace("mg/L", "").Replace("g/L", "").Replace("umol/L", "");
                    rValue = rValue.Replace("Neg", "NEGATIV").Replace("-", "NEGATIV").Replace("Pos", "POZITIV").Replace("Normal", "NORMAL")
                        .Replace("Leu/uL", "").Replace("mmol/L", "").Replace("mg/mmol", "").Replace("Ery/uL", "")
                        .Replace("mg/L", "").Replace("g/L", "").Replace("umol/L", "");
                    results.Add(new Result()
                    {
                        IsPathologic = false,
                        ManufacturerDefinedTestCode = id,
                        ResultValue = value,
                        ResultQuantitativeValue = rValue,
                        ResultMU = ""
                    });
                }
            }
            return results;
        }
    }
}
