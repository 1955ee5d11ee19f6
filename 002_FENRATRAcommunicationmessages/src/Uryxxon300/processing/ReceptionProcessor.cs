/*
 * Turns a completed text-protocol reception into result items. Process walks every full message
 * and splits its text at a star or dash separator line. It takes the patient id from the first
 * section through ExtractPatientId and the result lines from the second through ExtractResults. It
 * then maps each parsed result to a ResultItem tagged with DeviceId. The patient id variable is
 * shared across messages, so every result item gets the id from the last full message. Both
 * extraction methods are virtual, so a subclass can replace the text parsing without changing
 * Process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENRATRA.communication.messages.protocols.Text;
using FENRATRA.communication.messages.Uryxxon300.Output;

namespace FENRATRA.communication.messages.Uryxxon300.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }
        public int CoolDownTimerInterval => 10;

        public event Func<PatientDataForOrder, PatientDataForOrder>         OnQueryReceivedHandler;

        IReceptionBase IReceptionProcessor.GetNewReception() => new Uryxxon300Reception();

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId) => new Uryxxon300Reception();

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();

            var outputs = new List<IOutput>();

            // Starts as "0" but each full message overwrites it, with null when that message has
            // no Pat.ID line or its parse throws; all result items below take its final value.
            string patientId = "0";
            reception.Messages.Where(m => m.Type == MessageType.FullMessage)
                              .ToList()
                              .ForEach(m => 
                              {
                                  // Splits at either separator, so sections[0] is the header
                                  // holding the patient line and sections[1] the result block. A
                                  // message with no separator has only one section, so sections[1]
                                  // throws and the exception leaves Process.
                                  var sections = m.Content.Message.Split(new string[] { "************************\r\n", "------------------------" }, StringSplitOptions.None);
                                  patientId = ExtractPatientId(sections[0]);
                                  // Only a non-empty id produces a Patient output; the results of
                                  // the message are added whether or not an id was found.
                                  if (!string.IsNullOrEmpty(patientId))
                                  {
                                      outputs.Add(new Output.Patient { Id = patientId });
                                  }
                                  outputs.AddRange(ExtractResults(sections[1])); 
                              });

            // The mapping below runs only if at least one parsed Result exists; otherwise results
            // stays empty and the reception is still completed.
            if (outputs.Any(m => m is FENRATRA.communication.messages.Uryxxon300.Output.Result))
            {
                if (!outputs.Any(m => m is FENRATRA.communication.messages.Uryxxon300.Output.Result))
                {
                    return reception.Fail("No orders or results!");
                }

                var itemsInMessage = outputs.Where(m => m is FENRATRA.communication.messages.Uryxxon300.Output.Result).ToList();

                foreach (FENRATRA.communication.messages.Uryxxon300.Output.Result op in itemsInMessage)
                {
                    // Passes the shared patientId, the test code, the raw value, the quantitative
                    // text and this processor's DeviceId, in that order, for each parsed Result.
                    results.Add(new ResultItem(patientId, op.ManufacturerDefinedTestCode, op.ResultValue, op.ResultQuantitativeValue, DeviceId));
                }

                List<ResultSaveItems> itemListToLog = new List<ResultSaveItems>();
                foreach (ResultItem item in results)
                {
                    string resultValue = item.Result.ToString();
                    // Rewrites short qualitative tokens as labels, one Replace after another in
                    // this order, e.g. "neg" becomes "NEGATIV", "pos" becomes "POZITIV" and "norm"
                    // becomes "NORMAL"; the same chain is applied to the qualitative text below.
                    resultValue = resultValue.Replace("neg", "NEGATIV").Replace("-", "NEGATIV").Replace("pos", "POZITIV").Replace("norm", "NORMAL");
                    string resultQuali = item.ResultQuali.ToString();
                    resultQuali = resultQuali.Replace("neg", "NEGATIV").Replace("-", "NEGATIV").Replace("pos", "POZITIV").Replace("norm", "NORMAL");

                    // One entry per result with the rewritten value and qualitative text and false
                    // as the last flag.
                    itemListToLog.Add(new ResultSaveItems(item.PatientId.ToString(), item.TestId.ToString(), resultValue, resultQuali, false));
                }
            }

            // Set on every path that reaches here, including when no result was parsed, so a
            // reception without results ends Complete rather than failed.
            reception.State = ReceptionState.Complete;
            return reception;
        }

        /// <summary>
        /// Finds the first line containing "Pat.ID" and returns the text between its first colon
        /// and the next slash with every space removed, e.g. "Pat.ID: 12 34/ 05" gives "1234".
        /// Without a slash the rest of the line is kept, its CRLF included. Returns null when the
        /// marker is absent or when parsing throws, such as on a marker line without a colon.
        /// </summary>
        protected virtual string ExtractPatientId(string source)
        {
            try
            { 
                string returnString = "";
                string input = source;

                // This early return is needed: without a marker the loop below would keep cutting
                // input down to an empty string and never stop.
                if (!input.Contains("Pat.ID"))
                {
                    return null;
                }

                bool foundPatientId = false;
                while (!foundPatientId)
                {
                    // Splits off the first CRLF-terminated line: s is the rest and l is the line
                    // itself. Each pass drops one line until the marker line is reached; without a
                    // CRLF the whole text is the last line.
                    var lineEnd = input.IndexOf("\r\n");
                    var s = lineEnd < 0 ? "" : input.Substring(lineEnd + 2);
                    var l = s.Length == 0 ? input : input.Replace(s, "");
                    if (l.Contains("Pat.ID"))
                    {
                        foundPatientId = true;
                        var p = l.Split(':');
                        var p2 = p[1].Split('/');
                        returnString = p2[0].Replace(" ", "");
                    }
                    else
                    {
                        input = s;
                    }
                }

                return returnString;

            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Print(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs two independent multiline regex passes over the result block, so the returned list
        /// holds all matches of the first pattern, in text order, followed by all matches of the
        /// second.
        /// </summary>
        protected virtual List<Output.Result> ExtractResults(string source)
        {
            List<Output.Result> returnValue = new List<Output.Result>();

            // First pattern: a one-character flag, one space, a code of 1 to 3 characters, spaces,
            // a value token, one space, an 8-character column and the rest up to CRLF. For
            // example, "* GLU pos" followed by an 8-character unit column and "50" gives flag "*",
            // code "GLU", value "pos", unit the 8 characters and quantitative text "50".
            var patternForQuali = @"^(.)\s([^\s]{1,3})\s+([^\s]+)\s(.{8})(.*?)\r\n";
            // Second pattern: two leading whitespace characters, a name up to the colon, the
            // colon, whitespace and a value token; e.g. "  SG: 1.020" gives code "SG" and value
            // "1.020".
            var patternForQuanti = @"^\s{2}([^\:^\n]*?)\:\s+([^\s]+)";

            var matches = System.Text.RegularExpressions.Regex.Matches(source, patternForQuali, 
                System.Text.RegularExpressions.RegexOptions.Multiline);

            foreach (System.Text.RegularExpressions.Match m in matches)
            {
                // The flag column makes a result pathologic only when it is exactly "*"; group 4
                // goes to the unit and group 5 to the quantitative text.
                returnValue.Add(new Output.Result{
                    IsPathologic = m.Groups[1].Value == "*",
                    ManufacturerDefinedTestCode = m.Groups[2].Value,
                    ResultValue = m.Groups[3].Value,
                    ResultQuantitativeValue = m.Groups[5].Value,
                    ResultMU= m.Groups[4].Value});
            }

            matches = System.Text.RegularExpressions.Regex.Matches(source, patternForQuanti, 
                System.Text.RegularExpressions.RegexOptions.Multiline);

            foreach (System.Text.RegularExpressions.Match m in matches)
            {
                // Items from the second pattern carry no flag, no unit and empty quantitative
                // text.
                returnValue.Add(new Output.Result
                {
                    IsPathologic = false,
                    ManufacturerDefinedTestCode = m.Groups[1].Value,
                    ResultValue = m.Groups[2].Value,
                    ResultQuantitativeValue = ""
                });
            }

            return returnValue;

        }
    }
}
