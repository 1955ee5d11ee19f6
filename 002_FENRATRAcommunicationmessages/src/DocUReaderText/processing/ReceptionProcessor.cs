/*
 * Turns a finished text-protocol reception from the urine reader into ResultItems. Process splits
 * the text of every full message at a dashed or '=' separator line. It reads a patient ID from the
 * part before the separator with ExtractPatientId and result lines from the part after it with
 * ExtractResults, then maps the Result outputs to ResultItems tagged with DeviceId. Both reception
 * factories return a new Urometer720Reception.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.DocUReaderText.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }
        public int CoolDownTimerInterval => 10;

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return new Urometer720Reception();
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            return new Urometer720Reception();
        }

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            var outputs = new List<protocols.Text.IOutput>();

            // Each full message in the loop below overwrites this value, so every ResultItem
            // carries the ID found in the last message, which is null if that message had none.
            var patientId = "0";

            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
            {
                // text[0] is the part before the first separator and text[1] the part up to the
                // next one. A message with no separator yields a single part, and reading text[1]
                // then throws out of Process.
                var text = m.Content.Message.Split(new string[] { "--------------------------------\r\n", "================================" }, StringSplitOptions.None);
                patientId = ExtractPatientId(text[0]);
                if (!string.IsNullOrEmpty(patientId))
                {
                    outputs.Add(new Output.Patient() { Id = patientId });
                }
                outputs.AddRange(ExtractResults(text[1]));
            });

            // With no Result outputs, results stays empty and the reception is still marked
            // Complete.
            if (outputs.Any(m => m is DocUReaderText.Output.Result))
            {
                if (!outputs.Any(m => m is DocUReaderText.Output.Result))
                {
                    return reception.Fail("No orders or results!");
                }
                else
                {
                    var results_ = outputs.Where(m => m is DocUReaderText.Output.Result).ToList();
                    foreach (Output.Result item in results_)
                    {
                        results.Add(new ResultItem(patientId, item.ManufacturerDefinedTestCode, item.ResultValue, item.ResultQuantitativeValue, DeviceId));
                    }

                    var testMetricResultsList = new List<ResultSaveItems>();
                    foreach (var resItem in results)
                    {
                        var testItemN = $"PatientId = {resItem.PatientId.ToString()}; TestID = {resItem.TestId.ToString()}; ResultValue = {resItem.Result.ToString()}";
                        var test1 = resItem.Result.ToString();
                        // Short forms are replaced on substrings, in this order: "neg" and "-"
                        // become "NEGATIV", "pos" becomes "POZITIV" and "norm" becomes "NORMAL". A
                        // hyphen anywhere in a value is rewritten too, so "1-2" becomes
                        // "1NEGATIV2".
                        test1 = test1.Replace("neg", "NEGATIV").Replace("-", "NEGATIV").Replace("pos", "POZITIV").Replace("norm", "NORMAL");
                        var test2 = resItem.ResultQuali.ToString();
                        test2 = test2.Replace("neg", "NEGATIV").Replace("-", "NEGATIV").Replace("pos", "POZITIV").Replace("norm", "NORMAL");
                        testMetricResultsList.Add(new ResultSaveItems(resItem.PatientId.ToString(), resItem.TestId.ToString(), test1, test2, false));
                    }
                }
            }

            reception.State = ReceptionState.Complete;
            return reception;
        }

        /// <summary>
        /// Returns the digits from the first line labelled exactly "ID proba" or "Probe ID", or
        /// null when there is no such line or matching throws.
        /// </summary>
        protected virtual string ExtractPatientId(string source)
        {
            try
            {
                var ids = new HashSet<string> { "ID proba", "Probe ID" };
                // Matches at most one leading whitespace character, a label up to the colon, the
                // colon, whitespace and a run of digits. "Probe ID:  4711" gives the label "Probe
                // ID" and the ID "4711"; a non-numeric ID does not match.
                var patientAttributesPattern = $@"^\s?([^:]+)\:\s+(\d+)";

                var attributes = Regex.Matches(source, patientAttributesPattern, RegexOptions.Multiline);
                foreach (Match attribute in attributes)
                {
                    if (ids.Contains(attribute.Groups[1].Value))
                    {
                        return attribute.Groups[2].Value;
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
            return null;
        }

        protected virtual List<Output.Result> ExtractResults(string source)
        {
            var results = new List<Output.Result>();

            // Flagged lines: a flag character, a space, a test code of 1 to 3 characters, spaces,
            // a value, one space, an 8-character unit column and the rest of the line up to CRLF.
            // "* GLU 50 mg/dl   2.8 mmol/l" gives flag "*" (pathologic), code GLU, value 50, unit
            // "mg/dl   " and quantitative value "2.8 mmol/l".
            var pathologicResultPattern = $@"^(.)\s([^\s]{{1,3}})\s+([^\s]+)\s(.{{8}})(.*?)\r\n";
            // Other lines start with two whitespace characters, then a label up to a colon and a
            // value token. "  SG: 1.020" gives code SG and value 1.020, with no unit.
            var normalResultPattern = $@"^\s{{2}}([^\:^\n]*?)\:\s+([^\s]+)";

            var pathologic = Regex.Matches(source, pathologicResultPattern, RegexOptions.Multiline);
            foreach (Match pr in pathologic)
            {
                results.Add(new Output.Result()
                {
                    IsPathologic = pr.Groups[1].Value == "*",
                    ManufacturerDefinedTestCode = pr.Groups[2].Value,
                    ResultValue = pr.Groups[3].Value,
                    ResultQuantitativeValue = pr.Groups[5].Value,
                    ResultMU = pr.Groups[4].Value
                });
            }
            // Both patterns run over the whole section, so the flagged matches come first in the
            // list, followed by the label lines.
            pathologic = Regex.Matches(source, normalResultPattern, RegexOptions.Multiline);
            foreach (Match pr in pathologic)
            {
                results.Add(new Output.Result()
                {
                    IsPathologic = false,
                    ManufacturerDefinedTestCode = pr.Groups[1].Value,
                    ResultValue = pr.Groups[2].Value,
                    ResultQuantitativeValue = "",
                });
            }

            return results;
        }

        public IReceptionBase Process(string patientId, IReceptionBase reception)
        {
            throw new NotImplementedException();
        }

    }

}
