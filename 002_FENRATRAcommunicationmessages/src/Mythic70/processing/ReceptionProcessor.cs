/*
 * Converts a finished text reception into result items. Each FullMessage is split into
 * CR-separated lines. One pass finds the SID line for the patient id, and another keeps lines of
 * the form code;value that contain none of the excluded keywords. Every kept line becomes a result
 * item carrying that patient id and DeviceId, and the reception is then marked Complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENRATRA.communication.messages.Mythic70.Output;

namespace FENRATRA.communication.messages.Mythic70.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }

        public int CoolDownTimerInterval => 10;

        #region IReceptionProcessor

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return new Mythic70Reception();
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            // The patient id is ignored, so both overloads start the same empty reception.
            return new Mythic70Reception();
        }

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();

            var outputs = new List<protocols.Text.IOutput>();

            string patientId = "0";

            // Only messages typed FullMessage are read; all others are skipped.
            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
            {
                var endLabel = "\r";

                var resultsToProcess = m.Content.Message.Split(new string[] { endLabel }, StringSplitOptions.None);

                // Each message overwrites patientId, so when there are several messages the last
                // one's id is given to every result.
                patientId = ExtractPatientId(resultsToProcess);

                outputs.AddRange(ExtractResults(resultsToProcess));
            });

            if (outputs.Any(m => m is Result))
            {
                var results1 = outputs.Where(m => m is Result).ToList();

                foreach (Result res in results1)
                {
                    // The quantitative value passed on is always the empty string set by
                    // ExtractResults.
                    results.Add(new ResultItem(
                            patientId,
                            res.ManufacturerDefinedTestCode,
                            res.ResultValue,
                            res.ResultQuantitativeValue,
                            DeviceId
                        ));
                }
            }

            // Complete is set even when no results were found.
            reception.State = ReceptionState.Complete;

            return reception;
        }

        protected virtual string ExtractPatientId(string[] resultsToProcess)
        {
            string patientId = "0";
            foreach (string res in resultsToProcess)
            {
                // The Contains check is only a quick filter. A line counts only when its first ';'
                // token is exactly SID, so SID;12345 gives "12345", and no such line leaves "0".
                if (res != "" && res.Contains("SID"))
                {
                    var resultTokens = res.Split(';');

                    if (resultTokens[0] == "SID")
                    {
                        patientId = resultTokens[1];
                        break;
                    }
                }
            }
            return patientId;
        }

        protected virtual List<Result> ExtractResults(string[] resultsToProcess)
        {
            var results = new List<Result>();
            foreach (string res in resultsToProcess)
            {
                // Lines are dropped by case-sensitive substring match, not by their first token,
                // so a test code that contains any listed word, such as EST or SEQ, is also
                // dropped. Empty lines left by a trailing CR are skipped too.
                if (res != "" && !res.Contains("END_RESULT") && !res.Contains("M70")
                    && !res.Contains("DATE") && !res.Contains("TIME") && !res.Contains("MODE")
                    && !res.Contains("UNIT") && !res.Contains("SEQ")
                    && !res.Contains("SID") && !res.Contains("PID") && !res.Contains("TYPE")
                    && !res.Contains("EST") && !res.Contains("OPERATOR") && !res.Contains("PREL")
                    && !res.Contains("CYCLE")
                    && !res.Contains("WBC CURVE") && !res.Contains("WBC THRESHOLDS")
                    && !res.Contains("RBC CURVE") && !res.Contains("RBC THRESHOLDS") && !res.Contains("RBC THRESHOLDS")
                    && !res.Contains("PLT CURVE") && !res.Contains("PLT THRESHOLDS")
                    && !res.Contains("ALARMS") && !res.Contains("INTERPRETIVE_WBC")
                    && !res.Contains("INTERPRETIVE_RBC") && !res.Contains("INTERPRETIVE_PLT")
                    && !res.Contains("LMNE MATRIX") && !res.Contains("Z3f") && !res.Contains("COMMENT")
                    && !res.Contains("LMNE SHADE MATRIX") && !res.Contains("N1X") && !res.Contains("BasoX1")
                    && !res.Contains("RACK") && !res.Contains("RTYPE") && !res.Contains("RESULT")
                    && !res.Contains("OP_LEVEL") && !res.Contains("PATIENT COMMENT") && !res.Contains("FLAGGING_SET")
                    && !res.Contains("Doctor") && !res.Contains("BIRTH") && !res.Contains("Gender") && !res.Contains("Group")
                    && !res.Contains("INFO") && !res.Contains("DYNAMIC_MATRIX"))
                {
                    // A line that contains ';' splits into at least two tokens, so index 1 always
                    // exists.
                    if (res.Contains(';'))
                    {
                        var resultTokens = res.Split(';');

                        // Both code and value must be non-empty: ABC;4.2 gives code ABC and value
                        // 4.2, while ABC; is skipped.
                        if (!string.IsNullOrEmpty(resultTokens[0]) && !string.IsNullOrEmpty(resultTokens[1]))
                        {
                            var result = new Result
                            {
                                IsPathologic = false,
                                ManufacturerDefinedTestCode = resultTokens[0],
                                ResultValue = resultTokens[1],
                                ResultQuantitativeValue = "",
                                ResultMU = ""
                            };

                            results.Add(result);
                        }
                    }
                }
            }
            return results;
        }

        #endregion IReceptionProcessor
    }
}
