/*
 * Turns a received reception into typed records and result items. Process wraps each full message
 * in MessageBase<OutputBase> and uses its parsed record type to pick a header, order, result or
 * terminator parser. It appends that output, null included, to the reception's ManualOutputs or to
 * a fresh list. If any result is present, each one is paired with an order's patient ID and
 * DeviceId in the results list; results with no order fail the reception. Otherwise the reception
 * is marked Complete and returned.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using FENRATRA.communication.messages.SysmexXSseriesASTM.Output;
using System;
using System.Linq;
using System.Diagnostics;
using System.Collections.Generic;
using FENRATRA.common;

namespace FENRATRA.communication.messages.SysmexXSseriesASTM.processing
{
    /// <summary>
    /// Turns the full ASTM messages in a reception into typed records and, when results are
    /// present, pairs each with the patient ID of the order before it.
    /// </summary>
    public class ReceptionProcessor : IReceptionProcessor
    {
        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        /// <summary>
        /// Copied into every ResultItem that Process builds.
        /// </summary>
        public int DeviceId { get; set; }
        public int CoolDownTimerInterval => 10;

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();

            // A reception that is not a ReceptionBase throws InvalidCastException here, outside
            // any catch. When ManualOutputs is null, the parsed records go only into this local
            // list.
            var outputs = ((ReceptionBase)reception).ManualOutputs ?? new List<IOutput>();
            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList()
                .ForEach(m =>
                {
                    MessageBase<OutputBase> messageBase = new MessageBase<OutputBase>(m.Content);

                    if (messageBase.Message != null)
                    {
                        // Patient (P) records, and messages whose type can't be read, fall to the
                        // default branch and add nothing.
                        switch (messageBase.TryParse()?.RecordTypeId)
                        {
                            case "H":
                                // A concrete parser may return null; that null is still added, and
                                // the later is checks skip it.
                                outputs.Add(new HeaderMessage(messageBase).TryParse());
                                break;
                            case "O":
                                outputs.Add(new OrderMessage(messageBase).TryParse());
                                break;
                            case "R":
                                outputs.Add(new ResultMessage(messageBase).TryParse());
                                break;
                            case "L":
                                outputs.Add(new TerminatorMessage(messageBase).TryParse());
                                break;
                            default:
                                Console.WriteLine("Other type");
                                break;
                        }
                    }
                });

            if (outputs.Any(m => m is Result))
            {
                // This runs only when results exist, so it fails the reception exactly when no
                // order record was parsed.
                if (!outputs.Any(m => m is Order) || !outputs.Any(m => m is Result))
                {
                    return reception.Fail("No orders or results!");
                }

                // Every result goes to the patient of the order before it, even if several orders
                // were received.
                var order = (Order)outputs.First(m => m is Order);
                var iresults = outputs.Where(m => m is Result).ToList();
                foreach (Result result in iresults)
                {
                    // Example: outputs H, O1, R1, R2, O2, R3 give R1 and R2 the patient of O1 and
                    // R3 that of O2. A result with no order before it falls back to the first
                    // order in the list.
                    Order itemOrder = (Order)outputs.Take(outputs.IndexOf(result)).LastOrDefault(m => m is Order) ?? order;
                    results.Add(new ResultItem(itemOrder.PatientId, result.ManufacturerDefinedTestCode,
                        result.ResultValue, "", DeviceId));
                }
                List<ResultSaveItems> rezultati = new List<ResultSaveItems>();
                foreach (ResultItem rezultat in results) {
                    string rezultatString = "PatientId = " + rezultat.PatientId.ToString() + "; TestID = " + rezultat.TestId.ToString() + "; ResultValue = " + rezultat.Result.ToString();
                    string temp = rezultat.Result.ToString();
                    temp = temp.Replace("neg", "NEGATIV").Replace("-", "NEGATIV").Replace("pos", "POZITIV").Replace("norm", "NORMAL");
                    string temp2 = rezultat.ResultQuali.ToString();
                    temp2 = temp2.Replace("neg", "NEGATIV").Replace("-", "NEGATIV").Replace("pos", "POZITIV").Replace("norm", "NORMAL");
                    rezultati.Add(new ResultSaveItems(rezultat.PatientId.ToString(), rezultat.TestId.ToString(), temp, temp2, false));
                } 
                

            }

            // Also reached when no result was received, so a reception with only a header or
            // terminator completes with an empty results list.
            reception.State = ReceptionState.Complete;
            return reception;
        }

        private HeaderMessage GetHostHeader(int sequence, Header receivedHeader)
        {
            return new HeaderMessage(new Header
            {
                Sequence = sequence,
                InstrumentId = "FENRATRA",
                ProcessingId = "P",
                Delimiters = receivedHeader.Delimiters
            });
        }

        /// <summary>
        /// Each call returns a new reception built with new default MessageAttributes.
        /// </summary>
        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return new SysmexXSseriesASTMReception(new MessageAttributes());
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            // The patient-ID form always throws, so callers must use the parameterless one.
            throw new ArgumentException("Not applicable!");
        }
    }

    internal class SysmexXSseriesASTMReception : ReceptionBase
    {
        /// <summary>
        /// Adds nothing to ReceptionBase; unlike KonelabReception, its patient-ID constructor seeds
        /// no ManualOutputs.
        /// </summary>
        public SysmexXSseriesASTMReception(MessageAttributes attributes) : base(attributes)
        {
        }

        public SysmexXSseriesASTMReception(string patientId, MessageAttributes attributes) : base(patientId,
            attributes)
        {
        }
    }
}
