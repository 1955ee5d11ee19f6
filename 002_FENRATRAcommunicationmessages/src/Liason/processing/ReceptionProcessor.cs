/*
 * Turns a received reception into either outgoing replies or result items. Each full message is
 * parsed once generically to read its record type, then again by the matching typed message class,
 * and the outputs are kept in arrival order. If any Query is present, a reply sequence is queued:
 * ENQ, a host header, and for each query a patient record and one order per requested test code,
 * then a terminator and EOT. Otherwise each result is matched to its nearest preceding order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENRATRA.common;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.Liason.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;
        public int DeviceId { get; set; }

        public int CoolDownTimerInterval => 5000;

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            // Clearing first keeps replies queued by an earlier pass from being sent again.
            reception.ClearOutgoingMessages();
            // The cast expects an ASTM ReceptionBase; any other implementation gives null and
            // throws here. When ManualOutputs exists, the outputs below are appended to that same
            // list.
            var outputs = (reception as communication.messages.protocols.ASTM.ReceptionBase).ManualOutputs ?? new List<communication.messages.protocols.ASTM.IOutput>();
            // elkészítjük az outputokat
            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
            {
                var base1 = new MessageBase<Liason.Output.OutputBase>(m.Content);
                // Messages with null text are skipped. A failed generic parse gives a null record
                // type, which falls to the default branch.
                if (base1.Message != null)
                {
                    switch (base1.TryParse()?.RecordTypeId)
                    {
                        case "H":
                            outputs.Add(new HeaderMessage(base1).TryParse());
                            break;
                        case "P":
                            outputs.Add(new PatientMessage(base1).TryParse());
                            break;
                        case "Q":
                            outputs.Add(new QueryMessage(base1).TryParse());
                            break;
                        case "O":
                            outputs.Add(new OrderMessage(base1).TryParse());
                            break;
                        case "R":
                            outputs.Add(new ResultMessage(base1).TryParse());
                            break;
                        case "L":
                            outputs.Add(new TerminatorMessage(base1).TryParse());
                            break;
                        default:
                            Console.WriteLine("Other type");
                            break;
                    }
                }
            });

            // megválaszoljuk a queryket
            if (outputs.Any(m => m is Liason.Output.Query))
            {
                // Record sequence numbers cycle through modulo 8. The header gets 1, the first
                // patient 2, its orders 3, 4 and so on, and after 7 the count wraps to 0.
                var sequence = 1;
                reception.AddOutgoingMessage(new OutgoingMessage($"{(char)EnqAckNakEotValues.ENQ}", true));
                // A Header must be among the outputs, or First throws InvalidOperationException.
                // The host header reuses the received delimiters.
                reception.AddOutgoingMessage(new OutgoingMessage(GetHostHeader(sequence++ % 8, outputs.First(m => m is Liason.Output.Header) as Liason.Output.Header).Message, true));
                var queries2Handle = outputs.Where(m => m is Liason.Output.Query).ToList();
                int patientRecordCounter = 1;
                foreach(Liason.Output.Query query in queries2Handle)
                {
                    // Patient data and the requested test codes come from LoadData4Querry, keyed
                    // by this patient id and the current device id, with OnQueryReceivedHandler
                    // passed along.
                    var patientId = query.PatientId;
                    // teszt: ezzel lekérjük a páciens adatait meg a hozzá tartozó querytömöt (requestTests)
                    var dataForOrder = LoadData4Querry.LoadPatientAndQueryData(new PatientDataForOrder()
                    {
                        PatientId = patientId,
                        AnalyserId = DeviceDataManager.CurrentDeviceData.DeviceId,
                    }, this.OnQueryReceivedHandler);
                    // A null lookup fails the reception and returns at once, without queuing the
                    // terminator or EOT.
                    if (dataForOrder == null)
                    {
                        reception.Fail("No patient data available!");
                        return reception;
                    }
                    // Patient records are numbered 1, 2 and so on across the queries in this
                    // reception.
                    dataForOrder.PatientData.Index = patientRecordCounter++;
                    reception.PatientData = dataForOrder.PatientData;
                    reception.AddOutgoingMessage(new OutgoingMessage(new PatientMessage(reception.PatientData, sequence++ % 8).Message, true));
                    var codes = dataForOrder.QuerryAnalysis.TestCodes;
                    var pt4Script = dataForOrder.ProbeType;
                    var orderCount = 1;
                    // Queues one order record per test code, numbered from 1 for each patient and
                    // keyed by the patient data's ReceptionID.
                    codes.ForEach(code => reception.AddOutgoingMessage(new OutgoingMessage(new OrderMessage(reception.PatientData.ReceptionID, sequence++ % 8, code, pt4Script, orderCount++).Message, true)));
                }
                reception.AddOutgoingMessage(new OutgoingMessage(new TerminatorMessage(sequence++ %8).Message, true));
                reception.AddOutgoingMessage(new OutgoingMessage($"{(char)EnqAckNakEotValues.EOT}"));
                // When replies are queued, the reception is left in Responding instead of
                // Complete.
                reception.State = ReceptionState.Responding;
                return reception;
            }
            else if (outputs.Any(m => m is Liason.Output.Result))
            {
                // Results are only handled when at least one Order is present as well.
                if (!outputs.Any(m => m is Liason.Output.Order) || !outputs.Any(m => m is Liason.Output.Result))
                {
                    return reception.Fail("No orders or results!");
                }
                List<IOutput> results2Handle = outputs.Where(m => m is Liason.Output.Result).ToList();
                foreach (Liason.Output.Result result in results2Handle)
                {
                    // From the result's position in arrival order, the backward scan finds the
                    // nearest Order before it. With outputs H, P, O, R, R, O, R, the first two
                    // results take the first order and the last result takes the second.
                    int i = outputs.IndexOf(result);
                    Liason.Output.Order order = null;
                    // The scan runs back to index 0.
                    for (int j = i - 1; j >= 0; j--)
                    {
                        if (outputs[j] is Liason.Output.Order)
                        {
                            order = outputs[j] as Liason.Output.Order;
                            break;
                        }
                    }
                    if(order != null)
                    {
                        // The quantitative value is passed as an empty string.
                        results.Add(new ResultItem(order.PatientId, result.ManufacturerDefinedTestCode, result.ResultValue, "", this.DeviceId));
                    }
                    else
                    {
                        // A result with no earlier order is only logged and left out of the
                        // results.
                        Logger.Info("Matching order not found for " + result.ManufacturerDefinedTestCode + " and " + result.ResultValue + "!");
                    }
                }
            }

            reception.State = ReceptionState.Complete;
            return reception;
        }

        /// <summary>
        /// Sets only the sequence, instrument id, processing id and the received delimiters; the
        /// other header fields keep their defaults.
        /// </summary>
        private HeaderMessage GetHostHeader(int sequence, Liason.Output.Header receivedHeader)
        {
            return new HeaderMessage(new Liason.Output.Header()
            {
                Sequence = sequence,
                InstrumentId = "FENRATRA",
                ProcessingId = "P",
                Delimiters = receivedHeader.Delimiters
            });
        }

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            // New receptions get default MessageAttributes; the overload below also passes the
            // patient id on.
            return new LiasonReception(new MessageAttributes());
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            return new LiasonReception(patientId, new MessageAttributes());
        }
    }
}
