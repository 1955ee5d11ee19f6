/*
 * Turns a completed reception from this instrument into ResultItems. Process walks the full
 * messages in arrival order. It unwraps each one, reads its record letter through the generic
 * parser, then re-parses it with the matching typed message. Parsed records are appended to a list
 * that starts from the reception's ManualOutputs. If any results were found, each one is linked to
 * a patient through a preceding order and emitted through the out parameter together with
 * DeviceId. The reception is then marked complete, or failed when results have no order.
 * Patient-specific receptions are not supported.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Resources;
using FENRATRA.communication.messages.LifotronicH8.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using FENRATRA.communication.messages.LifotronicH8;
using FENRATRA.common;

namespace FENRATRA.communication.messages.LifotronicH8.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int CoolDownTimerInterval
        {
            get
            {
                // Fixed value of 10; the unit depends on the caller.
                return 10;
            }
        }

        /// <summary>
        /// Copied into every ResultItem that Process creates, so it should be set before Process
        /// runs.
        /// </summary>
        public int DeviceId { get; set; }

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            // Each new reception gets fresh, default MessageAttributes.
            return new LifotronicH8Reception(new MessageAttributes());
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            // Any call to this overload throws, so callers must use the overload without a patient
            // id.
            throw new ArgumentException("Not applicable!");
        }

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();

            // When ManualOutputs is not null, this is the reception's own list, so parsed records
            // are appended to it directly.
            List<IOutput> outputs = ((ReceptionBase)reception).ManualOutputs ?? new List<IOutput>();

            // Partial messages are ignored. Content of seven characters or fewer gives a null
            // Message and is skipped.
            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
            {
                var mes = new MessageBase<OutputBase>(m.Content);

                if (mes.Message != null)
                {
                    // The generic parse reads only the sequence and record letter; the typed
                    // message below re-parses the same text for the full fields.
                    OutputBase output = mes.TryParse();

                    // A null generic result goes to the default branch. A typed parse that fails
                    // adds null to the list, and the later type checks ignore it. Patient records
                    // also go to the default branch.
                    switch (output?.RecordTypeId)
                    {
                        case "H":
                            outputs.Add(new HeaderMessage(mes).TryParse());
                            break;
                        case "O":
                            outputs.Add(new OrderMessage(mes).TryParse());
                            break;
                        case "R":
                            outputs.Add(new ResultMessage(mes).TryParse());
                            break;
                        case "L":
                            outputs.Add(new TerminatorMessage(mes).TryParse());
                            break;
                        default:
                            Console.WriteLine("Other type");
                            break;
                    }
                }
            });
            // Batches without results skip linking entirely and still end Complete.
            if (outputs.Any(m => m is Result))
            {
                if (!outputs.Any(m => m is Order) || !outputs.Any(m => m is Result))
                {
                    // Results with no order anywhere in the batch fail the whole reception.
                    return reception.Fail("No orders or results!");
                }
                else
                {
                    // Every result in the batch is tied to the PatientId of the order before it.
                    var order = (Order)outputs.First(m => m is Order);
                    var transmisionResults = outputs.Where(m => (m is Result)).ToList();
                    foreach (Result output in transmisionResults)
                    {
                        // A result that comes before any order falls back to the first order. For
                        // [H, O(p1), R, R, O(p2), R], the results get p1, p1 and p2.
                        Order itemOrder = (Order)outputs.Take(outputs.IndexOf(output)).LastOrDefault(m => m is Order) ?? order;
                        // The result's unit is not passed on; an empty string takes its place.
                        results.Add(new ResultItem(itemOrder.PatientId, output.ManufacturerDefinedTestCode, output.ResultValue, "", DeviceId));
                    }

                    List<ResultSaveItems> result_items = new List<ResultSaveItems>();

                    foreach (ResultItem result in results)
                    {
                        string sampleResult = result.Result.ToString();

                        // Replace works on substrings in this order, so "neg" becomes "NEGATIV"
                        // first, and any hyphen anywhere is replaced too: "-0.5" becomes
                        // "NEGATIV0.5".
                        sampleResult = sampleResult.Replace("neg", "NEGATIV");
                        sampleResult = sampleResult.Replace("-", "NEGATIV");
                        sampleResult = sampleResult.Replace("pos", "POZITIV");
                        sampleResult = sampleResult.Replace("norm", "NORMAL");

                        result_items.Add(new ResultSaveItems(result.PatientId.ToString(), result.TestId.ToString(), sampleResult, "", false));
                    }
                }
            }

            // Reached whenever the fail branch was not taken, including when no message parsed at
            // all.
            reception.State = ReceptionState.Complete;
            return reception;
        }
        /// <summary>
        /// Builds a header with a fixed instrument id and processing id "P", reusing the delimiters
        /// from the received header.
        /// </summary>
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

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;
    }
}
