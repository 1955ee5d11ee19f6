/*
 * Turns one finished reception from the instrument into result items. Process takes each full
 * message, strips its framing, peeks at the record letter with MessageBase<OutputBase>, and hands
 * the same text to the matching typed parser, collecting parsed records in arrival order. Each
 * result is then paired with an order to get a patient id and becomes a ResultItem carrying
 * DeviceId. The reception is marked complete, or failed when results arrive without any order.
 */
using FENRATRA.communication.messages.AbxPentraXL80ASTM.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.communication.messages.AbxPentraXL80ASTM.processing
{

    /// <summary>
    /// Concrete reception type handed out by GetNewReception; it adds nothing to ReceptionBase.
    /// </summary>
    internal class AbxPentraXL80ASTMReception : ReceptionBase
    {
        public AbxPentraXL80ASTMReception(MessageAttributes attributes) : base(attributes)
        {
        }

        public AbxPentraXL80ASTMReception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        {
        }
    }
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }

        public int CoolDownTimerInterval
        {
            // Fixed at 10 for every instance.
            get
            {
                return 10;
            }
        }

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            // Assigned before anything can fail, so callers get an empty list even on the failure
            // path.
            results = new List<ResultItem>();

            // The cast requires a ReceptionBase. When ManualOutputs is set, parsed records are
            // appended to that same list after its existing entries.
            var outputs = ((ReceptionBase)reception).ManualOutputs ?? new List<IOutput>();

            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
            {
                // Content of seven or fewer characters leaves Message unset, and the message is
                // skipped.
                MessageBase<OutputBase> t = new MessageBase<OutputBase>(m.Content);

                if (t.Message != null)
                {

                    // A null peek result, e.g. from frame number 8, or a letter such as "P" falls
                    // to default, and nothing is added. A typed parser that fails adds a null
                    // entry, and the later type tests skip it.
                    switch (t.TryParse()?.RecordTypeId)
                    {
                        case "H":
                            // The copy constructor reuses the already stripped Message, so framing
                            // is not removed twice.
                            outputs.Add(new HeaderMessage(t).TryParse());
                            break;
                        case "O":
                            outputs.Add(new OrderMessage(t).TryParse());
                            break;
                        case "R":
                            outputs.Add(new ResultMessage(t).TryParse());
                            break;
                        case "L":
                            outputs.Add(new TerminatorMessage(t).TryParse());
                            break;
                        default:
                            Console.WriteLine("Other type");
                            break;
                    }
                }

            });

            // With no result records the reception still completes, and results stays empty.
            if (outputs.Any(m => m is Result))
            {
                if (!outputs.Any(m => m is Order) || !outputs.Any(m => m is Result))
                {
                    return reception.Fail("No orders or results!");
                }

                // Each result goes to the patient of the order before it.
                Order order = (Order)outputs.First(m => m is Order);

                var results_ = outputs.Where(m => m is Result).ToList();

                foreach (Result result in results_)
                {
                    // Takes the last order before the result; a result ahead of every order falls
                    // back to the first order. E.g. [H, O(p1), R1, O(p2), R2, L] gives R1 p1 and
                    // R2 p2, and [R0, O(p1)] gives R0 p1.
                    Order itemOrder = (Order)outputs.Take(outputs.IndexOf(result)).LastOrDefault(m => m is Order) ?? order;
                    // The unit is not carried over; the fourth argument is always empty.
                    results.Add(new ResultItem(itemOrder.PatientId, result.ManufacturerDefinedTestCode, result.ResultValue, "", this.DeviceId));
                }

                List<ResultSaveItems> itemsForSave = new List<ResultSaveItems>();

                foreach (ResultItem item in results)
                {
                    string itemStr = "PatientId = " + item.PatientId.ToString() + "; TestID = " + item.TestId.ToString() + "; ResultValue = " + item.Result.ToString();

                    string r_ = item.Result.ToString();
                    // The replacements are case-sensitive and run in this order, so "neg" becomes
                    // "NEGATIV" and "pos" becomes "POZITIV". Every "-" in the value is replaced as
                    // well.
                    r_ = r_.Replace("neg", "NEGATIV");
                    r_ = r_.Replace("-", "NEGATIV");
                    r_ = r_.Replace("pos", "POZITIV");
                    r_ = r_.Replace("norm", "NORMAL");
                    itemsForSave.Add(new ResultSaveItems(item.PatientId.ToString(), item.TestId.ToString(), r_, "", false));
                }
            }

            // Reached only when Fail was not returned above.
            reception.State = ReceptionState.Complete;

            return reception;
        }
        /// <summary>
        /// sequence becomes the frame number in front of "H" in the built record.
        /// </summary>
        private HeaderMessage GetHostHeader(int sequence, Header receivedHeader)
        {
            // Reuses the instrument's delimiters and identifies the host as "FENRATRA" with
            // processing id "P".
            return new HeaderMessage(new Header() { Sequence = sequence, InstrumentId = "FENRATRA", ProcessingId = "P", Delimiters = receivedHeader.Delimiters
            });
        }

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            // Each call gives a new reception with fresh default attributes.
            return new AbxPentraXL80ASTMReception(new MessageAttributes());
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            throw new ArgumentException("Not applicable!");
        }

        public IReceptionBase Process(string patientId, IReceptionBase reception)
        {
            throw new NotImplementedException();
        }
    }
}
