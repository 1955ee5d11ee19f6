/*
 * Turns a Yumizen550E reception into result items. Process peeks at each full message's record
 * type with the generic MessageBase parser, re-parses it with the matching typed message class,
 * and appends the output to one list. Orders and results are then paired by their positions in
 * that list.
 */
using System.Linq;
using System.Collections.Generic;
using FENRATRA.communication.messages.protocols.ASTM;
using FENRATRA.communication.messages.Yumizen550E.Output;
using System;

namespace FENRATRA.communication.messages.Yumizen550E.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }

        public int CoolDownTimerInterval { get { return 10; } }

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();

            // When the reception already carries ManualOutputs, parsed records are appended to
            // that same list rather than to a copy.
            var reveivedOutputs = ((ReceptionBase)reception).ManualOutputs ?? new List<IOutput>();

            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
            {
                var message = new MessageBase<OutputBase>(m.Content);
                if (message.Message != null)
                {
                    // A failed typed parse still adds a null entry; the later 'is' checks are
                    // false for null, so it is ignored.
                    switch (message.TryParse()?.RecordTypeId)
                    {
                        case "H":
                            reveivedOutputs.Add(new HeaderMessage(message).TryParse());
                            break;

                        case "O":
                            reveivedOutputs.Add(new OrderMessage(message).TryParse());
                            break;

                        case "R":
                            reveivedOutputs.Add(new ResultMessage(message).TryParse());
                            break;

                        case "L":
                            reveivedOutputs.Add(new TerminatorMessage(message).TryParse());
                            break;

                        // Patient records ("P") and messages whose type could not be read fall
                        // here and are not kept.
                        default: { Console.WriteLine("Other type"); } break;

                    }
                }
            });

            // With no results the reception is still marked complete and results stays empty.
            if (reveivedOutputs.Any(m => m is Result))
            {
                if (!reveivedOutputs.Any(m => m is Order) || !reveivedOutputs.Any(m => m is Result)) return reception.Fail("No orders or results!");

				// Each result is attributed to the patient of the Order before it, even when several
				// orders arrived in the same reception.
				Order patientData = (Order)reveivedOutputs.First(m => m is Order);
				foreach (var result in reveivedOutputs.Where(m => m is Result).ToList())
				{
					// For outputs [H, O(A), R1, O(B), R2, L], R1 looks at the entries before it,
					// whose last order is A, and R2 gets B; a result ahead of every order falls
					// back to the first order.
					Order itemOrder = (Order)reveivedOutputs.Take(reveivedOutputs.IndexOf(result)).LastOrDefault(m => m is Order) ?? patientData;
					// Each item carries the order's PatientId, the result's test code and value,
					// and this processor's DeviceId.
					results.Add(new ResultItem(itemOrder.PatientId, ((Result)result).ManufacturerDefinedTestCode, ((Result)result).ResultValue, "", DeviceId));
				} 
            }

            reception.State = ReceptionState.Complete;
            return reception;
        }

        /// <summary>
        /// Builds a reply header echoing the received Delimiters, with a fixed instrument id and
        /// ProcessingId "P".
        /// </summary>
        private HeaderMessage GetHostHeader(int sequence, Header receivedHeader)
        {
            return new HeaderMessage(new Header
            {
                InstrumentId = "FENRATRA",
                Sequence = sequence,
                ProcessingId = "P",
                Delimiters = receivedHeader.Delimiters
            });
        }

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return new Yumizen550EReception(new MessageAttributes());
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            throw new ArgumentException("Not applicable!");
        }
    }
}
