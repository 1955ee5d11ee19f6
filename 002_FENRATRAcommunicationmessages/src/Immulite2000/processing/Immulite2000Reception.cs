/*
 * Handles a full exchange for this instrument. Process parses every full message by record type
 * into outputs, then either answers a query or pairs results with orders. For a query, it loads
 * patient and test data through LoadData4Querry and OnQueryReceivedHandler. It then queues ENQ, a
 * host header, one patient record plus one order per test code for each query, a terminator and
 * EOT, and leaves the reception Responding. For results, each Result is matched to the nearest
 * Order before it and reported under that order's patient ID. Immulite2000Reception presets a
 * header and a query when a patient ID is given, so Process answers even without an incoming
 * query.
 */
using FENRATRA.common;
using FENRATRA.communication.messages.protocols.ASTM;
using FENRATRA.communication.messages.Immulite2000.Output;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.communication.messages.Immulite2000.processing
{
    class Immulite2000Reception : ReceptionBase
    {
        public Immulite2000Reception(MessageAttributes attributes) : base(attributes) { }
        public Immulite2000Reception(string patientId, MessageAttributes attributes) : base(patientId, attributes) 
        {
            // Process reads these preset outputs ahead of anything received, so they supply the
            // Header that GetHostHeader needs and a Query for patientId. This header has no
            // InstrumentType, so the host header built from it gets a null InstrumentId.
            ManualOutputs = new List<IOutput> {
                new Header() { Delimiters = @"\^&"},
                new Query() { PatientId = patientId }
            };
        }
    }
    public class ReceptionProcessor : IReceptionProcessor
    {
        private const char ENQ = '\u0005';
        private const char EOT = '\u0004';

        public int DeviceId { get; set; }
        /// <summary>
        /// Fixed at 500.
        /// </summary>
        public int CoolDownTimerInterval { get { return 500; } }

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
                results = new List<ResultItem>();
                reception.ClearOutgoingMessages();
                // When ManualOutputs exists, the parsed outputs are appended to that same list.
                // Preset entries therefore come first, and a second Process call on the same
                // reception also sees the earlier additions.
                List<IOutput> outputs = (reception as ReceptionBase).ManualOutputs ?? new List<IOutput>();

                reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
                {

                    // A generic parse first reads only the record type, and the matching typed
                    // class then parses the message again. A typed TryParse that fails adds null
                    // to outputs, which the later type checks pass over.
                    MessageBase<OutputBase> otb = new MessageBase<OutputBase>(m.Content);

                    if (otb.Message != null)
                    {
                        switch (otb.TryParse()?.RecordTypeId)
                        {
                            case "H": outputs.Add(new HeaderMessage(otb).TryParse()); break;
                            case "P": outputs.Add(new PatientMessage(otb).TryParse()); break;
                            case "Q": outputs.Add(new QueryMessage(otb).TryParse()); break;
                            case "O": outputs.Add(new OrderMessage(otb).TryParse()); break;
                            case "R": outputs.Add(new ResultMessage(otb).TryParse()); break;
                            case "L": outputs.Add(new TerminatorMessage(otb).TryParse()); break;
                            // Unknown or unreadable record types, including a failed generic
                            // parse, are only printed to the console.
                            default: Console.WriteLine("Other type"); break;
                        }
                    }
                });

                if (outputs.Any(m => m is Query))
                {
                    // Frame numbers run 1 to 7 and then wrap to 0, because the count is taken
                    // modulo 8; the eighth frame gets 0.
                    int sequence = 0;
                    // ENQ and every record are queued with true; only the closing EOT is queued
                    // with false.
                    reception.AddOutgoingMessage(new OutgoingMessage(ENQ.ToString(), true));
                    // First throws InvalidOperationException when outputs hold no Header, and
                    // nothing in Process catches it. The header takes frame number 1.
                    reception.AddOutgoingMessage(new OutgoingMessage(GetHostHeader(++sequence % 8, outputs.First(m => m is Header) as Header).Message, true));
                    var login = outputs.Where(m => m is Query).ToList();

                    int patientIndex = 1;
                    foreach (Query userQuery in login)
                    {
                        string id = userQuery.PatientId;

                        // Each query asks for its own patient's data, tagged with the current
                        // device's ID, and passes OnQueryReceivedHandler along.
                        PatientDataForOrder reqData = LoadData4Querry.LoadPatientAndQueryData(new PatientDataForOrder()
                        {
                            PatientId = id,
                            AnalyserId = DeviceDataManager.CurrentDeviceData.DeviceId
                        }, OnQueryReceivedHandler);


                        // A single query without data fails the reception and ends Process at
                        // once, before the terminator and EOT are queued.
                        if (reqData == null)
                        {
                            reception.Fail("No patient data available!");
                            return reception;
                        }

                        // Patients are numbered 1, 2, … in query order; reception.PatientData ends
                        // up holding the last one.
                        reqData.PatientData.Index = patientIndex++;
                        reception.PatientData = reqData.PatientData;
                        reception.AddOutgoingMessage(new OutgoingMessage(new PatientMessage(reception.PatientData, ++sequence % 8).Message, true));

                        List<string> codes = reqData.QuerryAnalysis.TestCodes;
                        string pt4Script = reqData.ProbeType;
                        int orderCount = 1;
                        // orderCount restarts at 1 for each patient while sequence keeps counting:
                        // one query with two codes queues header 1, patient 2, orders 3 and 4, and
                        // terminator 5.
                        codes.ForEach(code => {
                            reception.AddOutgoingMessage(new OutgoingMessage(new OrderMessage(reception.PatientData.ReceptionID, ++sequence % 8, code, pt4Script, orderCount++).Message, true));
                        });
                    }

                    reception.AddOutgoingMessage(new OutgoingMessage(new TerminatorMessage(++sequence % 8).Message, true));
                    reception.AddOutgoingMessage(new OutgoingMessage(EOT.ToString(), false));
                    reception.State = ReceptionState.Responding;
                    return reception;
                }
                else if (outputs.Any(m => m is Result))
                {
                    // A Result is known to be present here, so this fails only when no Order was
                    // parsed.
                    if (!outputs.Any(m => m is Order) || !outputs.Any(m => m is Result))
                    {
                        return reception.Fail("No orders or results!");
                    }

                    var resOutputs = outputs.Where(m => m is Result).ToList();

                    foreach (Result resOut in resOutputs)
                    {
                        // IndexOf finds the result's place in the combined list, so preset outputs
                        // also count in the backward search.
                        int iResOut = outputs.IndexOf(resOut);

                        Order ordOut = null;
                        // Walks back to the nearest Order before the result, down to index 0.
                        for (int i = iResOut - 1; i >= 0; i--)
                        {
                            if (outputs[i] is Order)
                            {
                                ordOut = outputs[i] as Order;
                                break;
                            }
                        }

                        // With outputs [H, P, O(a), R1, R2, O(b), R3, L], R1 and R2 pair with a
                        // and R3 with b; a result with no order before it is only logged.
                        if (ordOut != null)
                        {
                            // The patient ID comes from the matched order, not from a patient
                            // record.
                            results.Add(new ResultItem(ordOut.PatientId, resOut.ManufacturerDefinedTestCode, resOut.ResultValue, "", DeviceId));
                        }
                        else
                        {
                            Logger.Info("Matching order not found for " + resOut.ManufacturerDefinedTestCode + " and " + resOut.ResultValue + "!");
                        }

                    }
                }

                // Reached by the result branch and when there is neither a query nor a result.
                // Both paths leave the reception Complete, even if no ResultItem was produced.
                reception.State = ReceptionState.Complete;

            return reception;
        }

        /// <summary>
        /// The host header sends the instrument's type back as InstrumentId, keeps its delimiters,
        /// and sets processing ID "P".
        /// </summary>
        private HeaderMessage GetHostHeader(int sequence, Header receivedHeader) => new HeaderMessage(new Header()
        {
            Sequence = sequence,
            InstrumentId = receivedHeader.InstrumentType,
            ProcessingId = "P",
            Delimiters = receivedHeader.Delimiters
        });

        IReceptionBase IReceptionProcessor.GetNewReception() => new Immulite2000Reception(new MessageAttributes());

        /// <summary>
        /// Both overloads create a reception with new default attributes; only this one presets a
        /// header and a query.
        /// </summary>
        IReceptionBase IReceptionProcessor.GetNewReception(string patientId) => new Immulite2000Reception(patientId, new MessageAttributes());
    }
}
