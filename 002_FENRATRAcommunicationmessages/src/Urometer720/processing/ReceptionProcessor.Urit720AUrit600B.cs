/*
 * Turns a plain-text report from this device into ResultItem records. Process splits each
 * FullMessage at a rule line into a header, read by ExtractPatientId, and a results block, read by
 * ExtractResults with two regular expressions; no reply is queued. The reception ends Complete
 * with or without results. Both extractors are virtual, so a subclass can adapt them to another
 * report layout.
 */
using FENRATRA.communication.messages.Urometer720.Output;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.communication.messages.Urometer720.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }

        public int CoolDownTimerInterval => 10;

        /// <summary>
        /// Both overloads return a fresh Urit600BReception and ignore patientId; as explicit
        /// interface members they are reachable only through IReceptionProcessor.
        /// </summary>
        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return new Urit600BReception();
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            return new Urit600BReception();
        }
      
        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        /// <summary>
        /// <para>Ez az osztály egy vagy több üzenetet dolgoz fel, így expliciten egy listaként ad vissza eredményeket.</para>
        /// </summary>
        /// <param name="reception">Ezt kell feldolgozni</param>
        /// <param name="results">Az összes eddig feldolgozott eredményt visszaadja, üres, ha nem volt egy sem még (a sorrend a feldolgozás sorrendjével azonos)</param> 
        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            List<communication.messages.protocols.Text.IOutput> outputs = new List<communication.messages.protocols.Text.IOutput>();
            string patientId = "0";
            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
                        {
                            // Separators are a dashed rule line ending in CRLF or a rule of equals
                            // signs; section 0 is the header, section 1 the results, and any
                            // further sections are ignored.
                            var messageSections = m.Content.Message.Split(new string[] { "--------------------------------\r\n", "================================" }, StringSplitOptions.None);
                            // patientId is reassigned per message, so all results are attributed
                            // to the id found in the last FullMessage's header, or null if that
                            // header had none.
                            patientId = ExtractPatientId(messageSections[0]);

                            if (!string.IsNullOrEmpty(patientId))
                            {
                                outputs.Add(new Patient
                                {
                                    Id = patientId
                                });
                            }

                            // A report without a separator yields only the header section, so it
                            // adds at most a Patient.
                            if (messageSections.Length > 1)
                            {
                                outputs.AddRange(ExtractResults(messageSections[1]));
                            }
                        }
            );

            if (outputs.Any(m => m is communication.messages.Urometer720.Output.Result))
            {
                if (!outputs.Any(m => m is communication.messages.Urometer720.Output.Result))
                {
                    return reception.Fail("No orders or results!");
                }

                var evaluatedResults = outputs.Where(m => m is communication.messages.Urometer720.Output.Result).ToList();
                foreach (communication.messages.Urometer720.Output.Result outputResult in evaluatedResults)
                {
                    results.Add(new ResultItem(patientId, outputResult.ManufacturerDefinedTestCode, outputResult.ResultValue, outputResult.ResultQuantitativeValue, DeviceId));
                }

                List<ResultSaveItems> aresults = new List<ResultSaveItems>();
                foreach (ResultItem h in results)
                {
                    string msg = "PatientId = " + h.PatientId.ToString() + "; TestID = " + h.TestId.ToString() + "; ResultValue = " + h.Result.ToString();
                    string result = h.Result.ToString();
                    result = result.Replace("neg", "NEGATIV").Replace("-", "NEGATIV").Replace("pos", "POZITIV").Replace("norm", "NORMAL");
                    string quali = h.ResultQuali.ToString();
                    quali = quali.Replace("neg", "NEGATIV").Replace("-", "NEGATIV").Replace("pos", "POZITIV").Replace("norm", "NORMAL");
                    aresults.Add(new ResultSaveItems(h.PatientId.ToString(), h.TestId.ToString(), result, quali, false));
                }
            }

            // Set unconditionally, including when no FullMessage or no result line was found.
            reception.State = ReceptionState.Complete;
            return reception;
        }

        /// <summary>
        /// Scans each line for "label: digits" and returns the digits of the first line whose label
        /// equals an alias exactly, e.g. "Probe ID: 00123" gives "00123"; spaces before the colon
        /// spoil the match, and no match gives null.
        /// </summary>
        protected virtual string ExtractPatientId(string source)
        {
            try
            {
                HashSet<string> idAliases = new HashSet<string> { "ID proba", "Probe ID" };
                var pattern = @"^\s?([^:]+)\:\s+(\d+)";
                var matches = System.Text.RegularExpressions.Regex.Matches(source, pattern, System.Text.RegularExpressions.RegexOptions.Multiline);
                foreach (System.Text.RegularExpressions.Match match in matches)
                {
                    if (idAliases.Contains(match.Groups[1].Value))
                    {
                        return match.Groups[2].Value;
                    }
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Print(e.Message);
                return null;
            }
            return null;
        }

        /// <summary>
        /// Runs two passes and appends pass-two results after all pass-one results, so the list is
        /// not in line order.
        /// </summary>
        protected virtual List<communication.messages.Urometer720.Output.Result> ExtractResults(string source)
        {
            var results = new List<communication.messages.Urometer720.Output.Result>();
            // Pattern 1 reads a fixed-column line: flag char, space, code of up to 3 chars, value,
            // space, an 8-char unit column, then the rest up to CRLF; "* GLU norm mmol/L  5.5\r\n"
            // gives flag "*", code "GLU", value "norm", unit "mmol/L  " and quantity "5.5".
            var pattern1 = @"^(.)\s([^\s]{1,3})\s+([^\s]+)\s(.{8})(.*?)\x0D\x0A";
            // Pattern 2 reads lines indented by two whitespace characters as "label: value", e.g.
            // "  SG: 1.020" gives code "SG" and value "1.020"; these results get no unit and are
            // never flagged pathologic.
            var pattern2 = @"^\s{2}([^\:^\n]*?)\:\s+([^\s]+)";
            var matches = System.Text.RegularExpressions.Regex.Matches(source, pattern1, System.Text.RegularExpressions.RegexOptions.Multiline);
            foreach (System.Text.RegularExpressions.Match match in matches)
            {
                results.Add(new communication.messages.Urometer720.Output.Result
                {
                    IsPathologic = match.Groups[1].Value == "*",
                    ManufacturerDefinedTestCode = match.Groups[2].Value,
                    ResultValue = match.Groups[3].Value,
                    ResultQuantitativeValue = match.Groups[5].Value,
                    ResultMU = match.Groups[4].Value
                });
            }

            matches = System.Text.RegularExpressions.Regex.Matches(source, pattern2, System.Text.RegularExpressions.RegexOptions.Multiline);
            foreach (System.Text.RegularExpressions.Match match in matches)
            {
                results.Add(new communication.messages.Urometer720.Output.Result
                {
                    IsPathologic = false,
                    ManufacturerDefinedTestCode = match.Groups[1].Value,
                    ResultValue = match.Groups[2].Value,
                    ResultQuantitativeValue = ""
                });
            }

            return results;
        }
    }
}
