/*
 * Handles a finished Konelab ASTM reception in one of two ways, after parsing every full message
 * by record type into typed outputs. If any output is a query, it queues a reply of ENQ, host
 * header, patient, one order per test code, terminator and EOT, and sets the state to Responding.
 * Otherwise it maps any results to ResultItems under the patient ID of the order they follow. A
 * reception that is not failed or answering ends Complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.communication.messages.Konelab.processing
{
    public class ReceptionProcessor:IReceptionProcessor
    {
        public int DeviceId { get; set; }

        public int CoolDownTimerInterval => 5000;

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            // Clears any queued outgoing frames so the reply built below is not mixed with older
            // ones.
            reception.ClearOutgoingMessages();
            // The reception must be a protocols.ASTM.ReceptionBase or the cast throws. Its
            // ManualOutputs, when set, take part alongside the parsed records.
            List<protocols.ASTM.IOutput> outputs = ((protocols.ASTM.ReceptionBase)reception).ManualOutputs ?? new List<protocols.ASTM.IOutput>();

            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
            {
                var message = new MessageBase<Output.OutputBase>(m.Content);
                if (message.Message != null)
                {
                    // A failed base parse gives null and, like any record type not listed, falls
                    // to the default branch. Each listed type is parsed again by its own message
                    // class.
                    switch (message.TryParse()?.RecordTypeId)
                    {
                        case "H":
                            outputs.Add(new HeaderMessage(message).TryParse());
                            break;
                        case "P":
                            outputs.Add(new PatientMessage(message).TryParse());
                            break;
                        case "Q":
                            outputs.Add(new QueryMessage(message).TryParse());
                            break;
                        case "O":
                            outputs.Add(new OrderMessage(message).TryParse());
                            break;
                        case "R":
                            outputs.Add(new ResultMessage(message).TryParse());
                            break;
                        case "L":
                            outputs.Add(new TerminatorMessage(message).TryParse());
                            break;
                        default:
                            Console.WriteLine("Other type");
                            break;
                    }
                }
            });
            // A query takes priority: when one is present, no results in the same reception are
            // turned into ResultItems.
            if (outputs.Any(m => m is Output.Query))
            {
                int sequence = 0;
                // The reply opens with ENQ (0x05) and closes with EOT (0x04); each frame in
                // between carries a sequence counted modulo 8.
                reception.AddOutgoingMessage(new OutgoingMessage(((char)0x05).ToString(), true, 0));
                // Requires a received header, whose delimiters are echoed back; with none, First
                // throws out of Process. The header is frame 1.
                reception.AddOutgoingMessage(new OutgoingMessage(GetHostHeader(++sequence % 8, ((Output.Header)outputs.First(m => m is Output.Header))).Message, true, 0));
                // The first query's patient ID selects the data loaded for the reply.
                string patientId = (outputs.First(m => m is Output.Query) as Output.Query).PatientId;
                var patientDataForOrder = LoadData4Querry.LoadPatientAndQueryData(new PatientDataForOrder { PatientId = patientId, AnalyserId = DeviceDataManager.CurrentDeviceData.DeviceId }, OnQueryReceivedHandler);
                // Without patient data the reception is failed and returned before any patient or
                // order frame is queued.
                if (patientDataForOrder == null)
                {
                    reception.Fail("No patient data available!");
                    return reception;
                }
                reception.PatientData = patientDataForOrder.PatientData;
                reception.AddOutgoingMessage(new OutgoingMessage(new PatientMessage(reception.PatientData, ++sequence % 8).Message, true, 0));
                List<string> codes = patientDataForOrder.QuerryAnalysis.TestCodes;
                string probeType = patientDataForOrder.ProbeType;
                int orderCount = 1;
                // One order record per test code; orderCount numbers them from 1 in list order.
                // Each frame advances the sequence, for example header 1, patient 2, orders 3 to
                // 6, terminator 7 for four codes.
                codes.ForEach(code => reception.AddOutgoingMessage(new OutgoingMessage(new OrderMessage(reception.PatientData.ReceptionID, ++sequence % 8, code, probeType, orderCount++).Message, true, 0)));
                // With six codes the orders take sequences 3, 4, 5, 6, 7 and 0, and the terminator
                // wraps to 1.
                reception.AddOutgoingMessage(new OutgoingMessage(new TerminatorMessage(++sequence % 8).Message, true, 0));
                reception.AddOutgoingMessage(new OutgoingMessage(((char)0x04).ToString(), false, 0));
                // Unlike the result path, this path leaves the reception Responding rather than
                // Complete.
                reception.State = ReceptionState.Responding;
                return reception;
            }
            else if (outputs.Any(m => m is Output.Result))
            {
                // The result path needs a patient record and at least one order; otherwise the
                // reception is failed.
                Output.Patient patient = (Output.Patient)outputs.FirstOrDefault(m => m is Output.Patient);
                if (patient == null) return reception.Fail("No patient record!");
                if (!outputs.Any(m => m is Output.Order) || !outputs.Any(m => m is Output.Result))
                {
                    return reception.Fail("No orders or results!");
                }
                else
                {
                    // The first order is the fallback for a result with no order ahead of it. With
                    // outputs H, P, O1, R1, R2, O2, R3, results R1 and R2 take O1's patient ID and
                    // R3 takes O2's.
                    Output.Order order = outputs.First(m => m is Output.Order) as Output.Order;
                    List<protocols.ASTM.IOutput> results_ = outputs.Where(m => m is Output.Result).ToList();
                    foreach (Output.Result item in results_)
                    {
                        // Each result is filed under the patient ID of the order before it, and the
                        // unit field is left empty.
                        Output.Order itemOrder = (Output.Order)outputs.Take(outputs.IndexOf(item)).LastOrDefault(m => m is Output.Order) ?? order;
                        results.Add(new ResultItem(itemOrder.PatientId, item.ManufacturerDefinedTestCode, item.ResultValue, "", DeviceId));
                    }
                }
            }

            reception.State = ReceptionState.Complete;
            return reception;
        }

        /// <summary>
        /// Identifies the host as FENRATRA with processing ID "P".
        /// </summary>
        private HeaderMessage GetHostHeader(int sequence, Output.Header receivedHeader) => new HeaderMessage(new Output.Header
        {
            Sequence = sequence,
            InstrumentId = "FENRATRA",
            ProcessingId = "P",
            Delimiters = receivedHeader.Delimiters
        });

        /// <summary>
        /// Each new reception gets a new MessageAttributes; the patient-ID overload passes the ID
        /// on to KonelabReception.
        /// </summary>
        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return new KonelabReception(new protocols.ASTM.MessageAttributes());
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            return new KonelabReception(patientId, new protocols.ASTM.MessageAttributes());
        }

        public IReceptionBase Process(string patientId, IReceptionBase reception)
        {
            throw new NotImplementedException();
        }
    }
}
