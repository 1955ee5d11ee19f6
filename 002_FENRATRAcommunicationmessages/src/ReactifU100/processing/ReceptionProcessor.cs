/*
 * Turns a finished plain-text reception into result items. Each full message that mentions "No."
 * is scanned line by line until the "No." line yields a patient ID. The lines after it go to
 * ExtractResults, which parses each remaining row into a Result. The collected results become
 * ResultItem entries tagged with that patient ID and the device ID, and the reception is marked
 * Complete whether or not anything was parsed.
 */
using FENRATRA.communication.messages.protocols.Text;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.ReactifU100.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }
        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;
        public int CoolDownTimerInterval { get { return 10; } }

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return new ReactifU100Reception();
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            return new ReactifU100Reception();
        }

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            List<IOutput> info = new List<IOutput>();

            // Captured by the lambda and shared by all messages, so after the loop it holds the ID
            // from the last "No." line read.
            string patientId = "0";

            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
            {
                string strMsg = m.Content.Message;
                if (!strMsg.Contains("No."))
                    return;
                else
                {
                    bool isRowPatPid = false;
                    while (!isRowPatPid)
                    {
                        // Splits off the first CRLF-ended line; without a CRLF the whole text is
                        // the last line.
                        int lineEnd = strMsg.IndexOf("\r\n");
                        string restString = lineEnd < 0 ? "" : strMsg.Substring(lineEnd + 2);
                        // When a CRLF follows, currentLine keeps it; the ID step below strips it.
                        string currentLine = restString.Length == 0 ? strMsg : strMsg.Replace(restString, "");

                        if (currentLine.Contains("No."))
                        {
                            isRowPatPid = true;
                            string[] rowParts = currentLine.Split('.');
                            // The ID is the text between the first and second dots with CRLF and
                            // spaces removed, e.g. "No. 12 34\r\n" gives "1234" and "No.7.1" gives
                            // "7"; an empty ID adds no Patient but still replaces patientId.
                            patientId = rowParts[1].Replace("\r\n", "").Replace(" ", "");

                            if (!string.IsNullOrEmpty(patientId))
                            {
                                info.Add(new Output.Patient()
                                {
                                    Id = patientId
                                });
                            }

                        }

                        strMsg = restString;
                    }

                    // Lines up to and including the "No." line have been consumed, so only the
                    // lines after it reach ExtractResults.
                    info.AddRange(ExtractResults(strMsg));
                }
            });

            // Nothing below runs unless at least one row parsed as a Result; otherwise results
            // stays empty and the reception still completes.
            if (info.Any(m => m is Output.Result))
            {
                if (!info.Any(m => m is Output.Result))
                    return reception.Fail("No orders or results!");

                var orderres = info.Where(m => m is Output.Result).ToList();

                foreach (var oRes in orderres)
                {
                    // Every result takes the single patientId value, so when one reception holds
                    // several reports, all rows carry the last report's ID.
                    results.Add(new ResultItem(patientId, ((Output.Result)oRes).ManufacturerDefinedTestCode, ((Output.Result)oRes).ResultValue, ((Output.Result)oRes).ResultQuantitativeValue, DeviceId));
                }

                List<ResultSaveItems> resultSaveItems = new List<ResultSaveItems>();
                foreach (var item in results)
                {
                    string msg = "PatientId = " + item.PatientId.ToString() + "; TestID = " + item.TestId.ToString()
                                 + "; ResultValue = " + item.Result.ToString();
                    string resultValue = item.Result.ToString();
                    // Replacements are case-sensitive and applied in order, e.g. "pos" becomes
                    // "POZITIV" and a unit such as "mmol/L" is removed, leaving only the value.
                    resultValue = resultValue.Replace("neg", "NEGATIV").Replace("-", "NEGATIV")
                        .Replace("pos", "POZITIV")
                        .Replace("Leu/uL", "")
                        .Replace("g/L", "")
                        .Replace("mmol/L", "")
                        .Replace("mg/mmol", "")
                        .Replace("Ery/uL", "")
                        .Replace("mg/L", "")
                        .Replace("umol/L", "");

                    string resultValueQuali = item.ResultQuali.ToString();
                    // The qualitative text uses capitalised keys (Neg, Pos, Norm), so lower-case
                    // forms are left unchanged here.
                    resultValueQuali = resultValueQuali.Replace("Neg", "NEGATIV").Replace("-", "NEGATIV")
                        .Replace("Pos", "POZITIV")
                        .Replace("Norm", "NORMAL")
                        .Replace("Leu/uL", "")
                        .Replace("g/L", "")
                        .Replace("mmol/L", "")
                        .Replace("mg/mmol", "")
                        .Replace("Ery/uL", "")
                        .Replace("mg/L", "")
                        .Replace("umol/L", "");
                    resultSaveItems.Add(new ResultSaveItems(item.PatientId.ToString(), item.TestId.ToString(), resultValue, resultValueQuali, false));
                }
            }

            reception.State = ReceptionState.Complete;
            return reception;
        }

        /// <summary>
        /// Treats each CRLF row as a one-character flag column, followed by test code, value, and
        /// optional quantitative value and unit, separated by whitespace.
        /// </summary>
        protected virtual List<Output.Result> ExtractResults(string source)
        {
            List<Output.Result> res = new List<Output.Result>();

            string[] rows = source.Split(new[] { "\r\n" }, StringSplitOptions.None);
            foreach (string row in rows)
            {
                if (string.IsNullOrEmpty(row))
                    continue;

                // Rows containing Date, No. or ID: are treated as headers and skipped.
                if (!row.Contains("Date") && !row.Contains("No.") && !row.Contains("ID:"))
                {
                    string newText = System.Text.RegularExpressions.Regex.Replace(row, @"\s+", " ");

                    // The flag is read from the raw row before whitespace is collapsed; the row is
                    // non-empty here, so index 0 exists.
                    char firstChar = row.ToCharArray()[0];

                    // Drops the flag column, e.g. "*LEU  pos  25 Leu/uL" collapses to "*LEU pos 25
                    // Leu/uL" and splits into LEU, pos, 25, Leu/uL.
                    newText = newText.Substring(1);
                    string[] resRowParams = newText.Split(new[] { " " }, StringSplitOptions.None);
                    if (resRowParams.Length < 2)
                        continue;

                    bool isPathologic = false;
                    if (firstChar == '*')
                        isPathologic = true;

                    string parIdent = resRowParams[0];
                    // Lines with only one column after the flag were skipped above.
                    string parRes = resRowParams[1];
                    string parResQuantitative = "";
                    string parUM = "";

                    // The third and fourth columns are optional and default to empty strings.
                    if (resRowParams.Count() > 2)
                        parResQuantitative = resRowParams[2];

                    if (resRowParams.Count() > 3)
                        parUM = resRowParams[3];


                    res.Add(new Output.Result()
                    {
                        IsPathologic = isPathologic,
                        ManufacturerDefinedTestCode = parIdent,
                        ResultValue = parRes,
                        ResultQuantitativeValue = parResQuantitative,
                        ResultMU = parUM
                    });
                }
            }

            return res;
        }
    }
}
