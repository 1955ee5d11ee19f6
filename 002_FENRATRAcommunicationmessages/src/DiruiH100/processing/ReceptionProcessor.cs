/*
 * Reads plain-text result printouts from this device. Process scans each FullMessage for the line
 * holding "ID:", takes the patient ID from it, and parses the lines that follow with
 * ExtractResults. Every row found becomes a ResultItem. The reception is always marked Complete,
 * including when nothing was found. Because results are built only after all messages have been
 * scanned, they share one patient ID.
 */
using FENRATRA.communication.messages.protocols.Text;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;

namespace FENRATRA.communication.messages.DiruiH100.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }
        public int CoolDownTimerInterval { get { return 10; } }

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return new DiruiH100Reception();
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            // The patient ID argument is not passed on; both overloads return the same kind of
            // empty reception.
            return new DiruiH100Reception();
        }

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            var outputs = new List<IOutput>();
            // Shared across all messages: "0" if no ID line is found, otherwise the last ID read,
            // which then applies to the rows of every message.
            string patientId = "0";
            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m => {

                string resultString = m.Content.Message;
                // Messages without "ID:" are skipped entirely, so their rows are never read.
                if (!resultString.Contains("ID:"))
                    return;

                bool patidfound = false;
                while (!patidfound) 
                {
                    // When no "\r\n" is left, the remaining text is taken as the last line.
                    int lineEnd = resultString.IndexOf("\r\n");
                    string nextResults = lineEnd < 0 ? "" : resultString.Substring(lineEnd + 2);
                    // patientString is the current first line, CRLF included. The loop drops one
                    // line per pass, so lines before the ID line, such as a date header, are
                    // discarded.
                    string patientString = nextResults.Length == 0 ? resultString : resultString.Replace(nextResults, "");
                    if(patientString.Contains("ID:"))
                    {
                        patidfound = true;
                        string[] tempstrings = patientString.Split(':');
                        // The text after the first colon with CRLF removed is the ID, so
                        // "ID:123\r\n" gives "123". Spaces after the colon are kept.
                        patientId = tempstrings[1].Replace("\r\n", "");
                        
                        if(!String.IsNullOrEmpty(patientId))
                            outputs.Add(new FENRATRA.communication.messages.DiruiH100.Output.Patient { Id = patientId });

                    }
                    // After the ID line is found, resultString holds only the lines below it, and
                    // only those are passed to ExtractResults.
                    resultString = nextResults;
                }

                outputs.AddRange(ExtractResults(resultString));

            });

            // Patient outputs are collected but not used here; only Result outputs become
            // ResultItems.
            if (outputs.Any(m => m is Output.Result))
            {
                var param = outputs.Where(m => m is Output.Result).ToList();

                foreach (var parameter in param)
                {
                    Output.Result newParam = (Output.Result)parameter;
                    results.Add(new ResultItem(patientId, newParam.ManufacturerDefinedTestCode, newParam.ResultValue, newParam.ResultQuantitativeValue, DeviceId));
                }

                List<ResultSaveItems> resultSaveItems = new List<ResultSaveItems>();
                foreach (var newresult in results)
                {
                    string message = "PatientId = " + newresult.PatientId.ToString() + "; TestID = " + newresult.TestId.ToString() + "; ResultValue = " + newresult.Result.ToString();

                    string tempstr = newresult.Result.ToString();
                    // The replacements run in order on the value. For example, "3.2mmol/L" loses
                    // its unit and becomes "3.2", and "Neg" becomes "NEGATIV".
                    tempstr = tempstr
                        .Replace("Neg", "NEGATIV")
                        .Replace("-", "NEGATIV")
                        .Replace("Pos", "POZITIV")
                        .Replace("Norm", "NORMAL")
                        .Replace("Leu/uL", "")
                        .Replace("g/L", "")
                        .Replace("mmol/L", "")
                        .Replace("mg/mmol", "")
                        .Replace("Ery/uL", "")
                        .Replace("mg/L", "")
                        .Replace("umol/L", "");

                    string tempQuali = newresult.ResultQuali.ToString();
                    // The same replacement chain, applied to the qualitative value.
                    tempQuali = tempQuali
                        .Replace("Neg", "NEGATIV")
                        .Replace("-", "NEGATIV")
                        .Replace("Pos", "POZITIV")
                        .Replace("Norm", "NORMAL")
                        .Replace("Leu/uL", "")
                        .Replace("g/L", "")
                        .Replace("mmol/L", "")
                        .Replace("mg/mmol", "")
                        .Replace("Ery/uL", "")
                        .Replace("mg/L", "")
                        .Replace("umol/L", "");

                    // Each save item takes the patient ID, the test ID, the rewritten value and
                    // the rewritten qualitative value, with false as the last argument.
                    resultSaveItems.Add(new ResultSaveItems(newresult.PatientId.ToString(), newresult.TestId.ToString(), tempstr, tempQuali, false));
                }
            }

            // Complete is set unconditionally, so there is no failure path for empty or unreadable
            // printouts.
            reception.State = ReceptionState.Complete;
            return reception;

        }

        /// <summary>
        /// Reads result rows from the text below the ID line. Each CRLF-separated line supplies a
        /// test code, a value and a qualitative value as its first three whitespace-separated
        /// tokens. Subclasses may override this for other printout layouts.
        /// </summary>
        protected virtual List<Output.Result> ExtractResults(string source)
        {
            List<Output.Result> outputs = new List<Output.Result>();
            string pattern = @"^\s([^\s]{1,4})\s+([^\s\n]+)[\s^\n]+([^\n\s]*?)\n";

            MatchCollection matches = Regex.Matches(source, pattern, RegexOptions.Multiline);
            // Lines are split on CRLF only; a printout using bare LF arrives as one line and
            // yields at most one row.
            string[] lines = source.Split(new string[] { "\r\n" }, StringSplitOptions.None);

            foreach (var line in lines)
            {
                // Header lines holding "Date", "No." or "ID:" are skipped; other lines with
                // fewer than three tokens, such as an empty trailing one, are passed over.
                if (!line.Contains("Date") && !line.Contains("No.") && !line.Contains("ID:"))
                {
                    string pattern2 = @"\s+";
                    string replacement = " ";
                    // Collapses runs of whitespace and trims the ends, so a row splits to code,
                    // number and qualitative value.
                    string result = Regex.Replace(line, pattern2, replacement).Trim();
                    string[] tempstr = result.Split(' ');
                    if (tempstr.Length < 3)
                        continue;
                    // For " GLU   5.5   Norm" the tokens are GLU, 5.5 and Norm. Any tokens after
                    // the third, such as a unit, are dropped.
                    string param = tempstr[0];
                    string resultnum = tempstr[1];
                    string resultquali = tempstr[2];

                    outputs.Add(new Output.Result
                    {
                        IsPathologic = false,
                        ManufacturerDefinedTestCode = param,
                        ResultValue = resultnum,
                        ResultQuantitativeValue = resultquali,
                        ResultMU = ""

                    });

                }

            }

            return outputs;

        }
    }
}
