/*
 * Turns a DorviniaDxH900 transmission into ResultItem objects. Process parses each full message
 * into header, order, result or terminator records in arrival order. If any results exist, it
 * gives each one the patient id of an order record and the device id. DorviniaDxH900Reception
 * provides the reception and adds nothing to ReceptionBase; receptions tied to a patient id are
 * refused.
 */
using FENRATRA.common;
using FENRATRA.communication.messages.DorviniaDxH900.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Collections.Generic;
using System.Linq;
using Result = FENRATRA.communication.messages.DorviniaDxH900.Output.Result;

namespace FENRATRA.communication.messages.DorviniaDxH900.processing
{
    /// <summary>
    /// Every result in a transmission gets the patient id of the order record before it.
    /// </summary>
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }
        /// <inheritdoc />
        public int CoolDownTimerInterval => 10;

        /// <inheritdoc />
        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();

            #region Parse message
            // Parsed records are appended to the reception's ManualOutputs when it has one, so any
            // preset records come first; otherwise a new list is used.
            List<IOutput> outputs = ((ReceptionBase)reception).ManualOutputs ?? new List<IOutput>();
            reception.Messages
                .Where(m => m.Type == MessageType.FullMessage)
                .ToList()
                .ForEach(m =>
                {
                    // The wrapper is parsed once only to read the record type; the chosen parser
                    // then reads the same text again.
                    MessageBase<OutputBase> wrapper = new MessageBase<OutputBase>(m.Content);
                    if (wrapper.Message != null)
                    {
                        // There is no P case, so patient records fall to the default branch and
                        // are dropped, and patient ids come only from order records; a failed
                        // parse also lands in the default branch.
                        switch (wrapper.TryParse()?.RecordTypeId)
                        {
                            case "H":
                                outputs.Add(new HeaderMessage(wrapper).TryParse());
                                break;
                            case "O":
                                outputs.Add(new OrderMessage(wrapper).TryParse());
                                break;
                            case "R":
                                outputs.Add(new ResultMessage(wrapper).TryParse());
                                break;
                            case "L":
                                outputs.Add(new TerminatorMessage(wrapper).TryParse());
                                break;
                            default:
                                Console.WriteLine("Other type");
                                break;
                        }
                    }
                });
            #endregion

            // Without any result record, the reception still completes, with an empty results
            // list.
            if (outputs.Any(m => m is Result))
            {
                if (!outputs.Any(m => m is Order) || !outputs.Any(m => m is Result))
                {
                    // Inside this branch a result is known to exist, so a failure here means no
                    // order was parsed.
                    return reception.Fail("No orders or results!");
                }

                // With several orders, each result is given the patient of the order before it.
                Order ord = (Order)outputs.First(m => m is Order);
                List<IOutput> res = outputs.Where(m => m is Result).ToList();
                foreach (Result r in res)
                {
                    // Take keeps the records before this result, and LastOrDefault picks the
                    // nearest order among them; a result with no order above it falls back to the
                    // first order. For H, R1, O(A), R2, O(B), R3 the patient ids are A, A and B.
                    Order itemOrder = (Order)outputs.Take(outputs.IndexOf(r)).LastOrDefault(m => m is Order) ?? ord;
                    results.Add(new ResultItem(itemOrder.PatientId, r.ManufacturerDefinedTestCode,
                        r.ResultValue, "", DeviceId));
                }
            }

            reception.State = ReceptionState.Complete;
            return reception;
        }

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            // Receptions without a patient id use default MessageAttributes.
            return new DorviniaDxH900Reception(new MessageAttributes());
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            // Receptions tied to a patient id are not supported here and throw.
            throw new ArgumentException("Not applicable!");
        }

        public IReceptionBase Process(string patientId, IReceptionBase reception)
        {
            throw new NotImplementedException();
        }
    }


    /// <summary>
    /// Adds no behaviour of its own; both constructors only pass their arguments on to
    /// ReceptionBase.
    /// </summary>
    internal class DorviniaDxH900Reception : ReceptionBase
    {
        public DorviniaDxH900Reception(MessageAttributes attributes) : base(attributes)
        {
        }

        public DorviniaDxH900Reception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        {
        }
    }
}
