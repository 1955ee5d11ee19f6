/*
 * Turns queued ErbaEC90 records into ResultItems. Each full message is first parsed generically to
 * read its record type, then reparsed by the matching typed message class, and the outputs are
 * collected. When results exist, it requires a patient, an order and matching patient ids, and
 * emits one ResultItem per result under the order's patient id. The reception is then marked
 * Complete, or returned from Fail on any check that does not hold.
 */
using FENRATRA.communication.messages.ErbaEC90.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.communication.messages.ErbaEC90.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }
        public int CoolDownTimerInterval
        {
            get
            {
                return 5000;
            }
        }
        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            var p = reception as ReceptionBase;
            reception.ClearOutgoingMessages();
            // When ManualOutputs is set, outputs is that same list, so parsed records are appended
            // after the seeded header.
            List<IOutput> outputs = p.ManualOutputs ?? new List<IOutput>();
            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
            {
                var msg = new MessageBase<OutputBase>(m.Content);
                if (msg.Message != null)
                {
                    // The generic parse only supplies RecordTypeId; a typed TryParse that fails
                    // returns null, and that null is still added to outputs.
                    switch (msg.TryParse()?.RecordTypeId)
                    {
                        case "H":
                            outputs.Add(new HeaderMessage(msg).TryParse());
                            break;
                        case "P":
                            outputs.Add(new PatientMessage(msg).TryParse());
                            break;
                        case "OBR":
                            outputs.Add(new OrderMessage(msg).TryParse());
                            break;
                        case "OBX":
                            outputs.Add(new ResultMessage(msg).TryParse());
                            break;
                        case "L":
                            outputs.Add(new TerminatorMessage(msg).TryParse());
                            break;
                        // Records of any other type are dropped.
                        default:
                            System.Console.WriteLine("Other type");
                            break;
                    }
                }
            });


            if (outputs.Any(m => m is Result))
            {
                // Expects a patient record whenever results are present; the reception fails if
                // there is none.
                var transmission = (Patient)outputs.FirstOrDefault(m => m is Patient);
                if (transmission == null) return reception.Fail("No patient record!");
                if (outputs.Any(m => m is Order) == false || outputs.Any(m => m is Result) == false) return reception.Fail("No orders or results!");

                // Only the first Order is used, and its PatientId must equal the patient record's
                // Id.
                var order = (Order)outputs.First(m => m is Order);
                List<IOutput> resultsForOrder = outputs.Where(m => m is Result).ToList();
                if (order.PatientId != transmission.Id) return reception.Fail("PatientId mismatch!");

                foreach (Result ro in resultsForOrder)
                {
                    // The quantitative value is always empty for this instrument.
                    results.Add(new ResultItem(order.PatientId, ro.ManufacturerDefinedTestCode, ro.ResultValue, "", DeviceId));
                   
                }

                List<ResultSaveItems> rs = new List<ResultSaveItems>();
                foreach (ResultItem ro in results)
                {
                    rs.Add(new ResultSaveItems(ro.PatientId.ToString(), ro.TestId.ToString(), ro.Result.ToString(), "", true));
                }
            }

            reception.State = ReceptionState.Complete;

            return reception;

        }
        
        /// <summary>
        /// Builds a host header with the given sequence, "FENRATRA" as instrument id, processing id
        /// "P", and the delimiters copied from the received header.
        /// </summary>
        private HeaderMessage GetHostHeader(int sequence,Header receivedHeader)
        {
            Header header = new Header()
            {
                Sequence = sequence,
                InstrumentId = "FENRATRA",
                ProcessingId = "P",
                Delimiters = receivedHeader.Delimiters
            };

            return new HeaderMessage(header);
        }


        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return new ErbaEC90Reception(new MessageAttributes());
        }

        /// <summary>
        /// Unlike the parameterless overload, this seeds the reception with a header output.
        /// </summary>
        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            return new ErbaEC90Reception(patientId, new MessageAttributes());
        }
    }
}
