/*
 * Processes a finished reception from this instrument. Only full messages are parsed: framing is
 * stripped, a generic parse reads the record letter, and the matching typed parser produces a
 * Header, Order, Result or Terminator. Records are gathered in arrival order, appended to
 * ManualOutputs when that list exists. Results are paired with the order before them to build
 * ResultItem values tagged with DeviceId. The reception then completes, or fails when results came
 * without any order.
 */
using FENRATRA.communication.messages.DocUReaderASTM.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.communication.messages.DocUReaderASTM.processing
{

    /// <summary>
    /// Reception type returned by GetNewReception; it has no members beyond ReceptionBase.
    /// </summary>
    internal class DocuReaderReception : ReceptionBase
    {
        public DocuReaderReception(MessageAttributes attributes) : base(attributes)
        {
        }

        public DocuReaderReception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        {
        }
    }

    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }

        public int CoolDownTimerInterval
        {
            get
            {
                // Constant 10 for every instance.
                return 10;
            }
        }

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();

            var outputs = ((ReceptionBase)reception).ManualOutputs ?? new List<IOutput>();

            // Only messages of type FullMessage are parsed; all others are ignored.
            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
            {
                // The constructor strips framing; content of seven characters or fewer leaves
                // Message unset, so the message is skipped.
                MessageBase<OutputBase> t = new MessageBase<OutputBase>(m.Content);

                if (t.Message != null)
                {

                    // The letter comes from a generic parse. A null result, e.g. from a frame
                    // number above 7, and letters other than H, O, R and L reach default and add
                    // nothing. A failed typed parse adds a null entry, which the later "is" tests
                    // skip.
                    switch (t.TryParse()?.RecordTypeId)
                    {
                        case "H":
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

            // Without result records, results stays empty and the reception completes.
            if (outputs.Any(m => m is Result))
            {
                if (!outputs.Any(m => m is Order) || !outputs.Any(m => m is Result))
                {
                    // Returns here, before State is set to Complete below.
                    return reception.Fail("No orders or results!");
                }

                // Every result is given the patient id of the order before it, even when several
                // orders arrived.
                Order order = (Order)outputs.First(m => m is Order);

                var results_ = outputs.Where(m => m is Result).ToList();

                foreach (Result result in results_)
                {
                    // IndexOf finds the result's own position, Take keeps the records before it,
                    // and LastOrDefault picks the nearest order, or else the first order. E.g.
                    // [O(a), R1, R2, O(b), R3] gives a, a, b.
                    Order itemOrder = (Order)outputs.Take(outputs.IndexOf(result)).LastOrDefault(m => m is Order) ?? order;
                    // ResultMU and ResultCompleted are not passed on.
                    results.Add(new ResultItem(itemOrder.PatientId, result.ManufacturerDefinedTestCode, result.ResultValue, "", this.DeviceId));
                }

                List<ResultSaveItems> itemsForSave = new List<ResultSaveItems>();

                foreach (ResultItem item in results)
                {
                    string itemStr = "PatientId = " + item.PatientId.ToString() + "; TestID = " + item.TestId.ToString() + "; ResultValue = " + item.Result.ToString();

                    string r_ = item.Result.ToString();
                    // The replacements are case-sensitive: "neg" becomes NEGATIV, then every "-"
                    // becomes NEGATIV, then "pos" becomes POZITIV and "norm" becomes NORMAL.
                    r_ = r_.Replace("neg", "NEGATIV");
                    r_ = r_.Replace("-", "NEGATIV");
                    r_ = r_.Replace("pos", "POZITIV");
                    r_ = r_.Replace("norm", "NORMAL");
                    itemsForSave.Add(new ResultSaveItems(item.PatientId.ToString(), item.TestId.ToString(), r_, "", false));
                }
            }

            // Set only on paths that did not fail above.
            reception.State = ReceptionState.Complete;

            return reception;
        }
        

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            // Each call returns a new reception with fresh default attributes.
            return new DocuReaderReception(new MessageAttributes());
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
