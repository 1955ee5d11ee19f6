/*
 * Turns a finished ASTM reception into result items. Each full message is parsed once to learn its
 * record letter, then parsed again by the matching typed class, and the records are gathered in
 * arrival order. Each result is then paired with the patient id of an order. The reception is
 * marked complete unless results arrive with no order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using FENRATRA.common;
using FENRATRA.communication.messages.LabUMatASTM;
using FENRATRA.communication.messages.LabUMatASTM.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.LabUMatASTM.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }

        public int CoolDownTimerInterval => 10;
        public event System.Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();

            // Manual outputs, when present, are appended to rather than replaced, so they come
            // before the parsed records.
            List<IOutput> outputs = ((ReceptionBase)reception).ManualOutputs ?? new List<IOutput>();

            // fill the messages
            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
            {
                MessageBase<OutputBase> om = new MessageBase<OutputBase>(m.Content);

                if (om.Message != null)
                {
                    // A typed parse that fails adds null to the list, and those entries match no
                    // type check below. Patient and manufacturer records land in the default
                    // branch and are dropped.
                    switch (om.TryParse()?.RecordTypeId)
                    {
                        case "H":
                            outputs.Add(new HeaderMessage(om).TryParse());
                            break;
                        case "O":
                            outputs.Add(new OrderMessage(om).TryParse());
                            break;
                        case "R":
                            outputs.Add(new ResultMessage(om).TryParse());
                            break;
                        case "L":
                            outputs.Add(new TerminatorMessage(om).TryParse());
                            break;
                        default:
                            Console.WriteLine("Other type");
                            break;
                    }
                }
            });

            // check for order
            if (outputs.Any(m => m is Result))
            {
                if (!outputs.Any(m => m is Order) || !outputs.Any(m => m is Result))
                {
                    // Result records with no order at all fail the reception before any item is
                    // made.
                    return reception.Fail("No orders or results!");
                }

                // Each result takes the patient id of the nearest order before it, or of the first
                // order when none precedes it.
                Order order = (Order) outputs.First(m => m is Order);
                List<IOutput> results1 = outputs.Where(m => m is Result || m is Order).ToList();
                // E.g. R1, O(A), R2, O(B), R3 gives R1 and R2 patient A, and R3 patient B.
                foreach (IOutput output in results1)
                {
                    if (output is Order)
                    {
                        order = (Order) output;
                        continue;
                    }
                    Result item = (Result) output;
                    results.Add(new ResultItem(order.PatientId,item.ManufacturerDefinedTestCode,item.ResultValue,item.ResultQualiValue,DeviceId));
                }
            }

            // Also reached when no results were parsed, so a header and a terminator alone
            // complete the reception with an empty list.
            reception.State = ReceptionState.Complete;

            return reception;
        }

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return new LabUMatASTMReception(MessageAttributes.E77);
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            // A patient-specific reception is refused for this link, and Process(patientId,
            // reception) below is not supported either.
            throw new ArgumentException("Not applicable!");
        }

        public IReceptionBase Process(string patientId, IReceptionBase reception)
        {
            throw new NotSupportedException();
        }
    }
}
