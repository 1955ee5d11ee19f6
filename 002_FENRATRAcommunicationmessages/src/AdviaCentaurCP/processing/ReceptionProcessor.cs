/*
 * Turns a received AdviaCentaurCP exchange into either a host reply or result items. Process sorts
 * each full message by its record type letter into typed outputs, appended to the reception's
 * ManualOutputs when present. If a Query is among them it loads patient and test data through
 * LoadData4Querry and queues ENQ, header, patient, one order per test code, terminator and EOT,
 * then sets Responding; otherwise result records become ResultItems and the state becomes
 * Complete.
 */
using FENRATRA.common;
using FENRATRA.communication.messages.AdviaCentaurCP.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.communication.messages.AdviaCentaurCP.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }

        public int CoolDownTimerInterval => 5000;

        /// <summary>
        /// Passed unchanged to LoadData4Querry.LoadPatientAndQueryData when a query is answered.
        /// </summary>
        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        /// <summary>
        /// Process the reception message and answer with the needed messages
        /// </summary>
        /// <param name="reception"></param>
        /// <returns></returns>
        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            // results is non-null on every return and stays empty except on the result path.
            results = new List<ResultItem>(); // Initialisierung der results-Liste

            reception.ClearOutgoingMessages();

            // The ?? keeps the same list object, so parsed records are appended to ManualOutputs
            // itself and any seeded Header and Query come first.
            var outputs = ((ReceptionBase)reception).ManualOutputs ?? new List<IOutput>();

            reception.Messages
                .Where(m => m.Type == MessageType.FullMessage)
                .ToList()
                .ForEach(m =>
                {
                    // Wrapping the text as a plain OutputBase message only serves to read the
                    // record type; the typed message below parses the same text again.
                    var message = new MessageBase<OutputBase>(m.Content);
                    if (message.Message != null)
                    {
                        var raw = message.TryParse();

                        switch (raw?.RecordTypeId)
                        {
                            case "H":
                                // A typed parse that returns null adds a null entry; the is-checks
                                // below never match null, so such records are ignored.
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

            // query
            if (outputs.Any(m => m is Query))
            {
                // Frame numbers cycle 1..7 then 0, e.g. the eighth record gets 8 % 8 = 0.
                var sequence = 0;

                // Response with message start and standard answer -> no entity parsing needed -> add to modal reception class
                reception.AddOutgoingMessage(new OutgoingMessage(((char)Shared.ASCII_ENQ).ToString(), true));

                // Answer with standard message
                reception.AddOutgoingMessage(new OutgoingMessage(
                    GetHostHeader(((++sequence) % 8), (Header)(outputs.First(m => m is Header))).Message, true));

                // This First cannot fail after the Any check, but the header lookup just above
                // throws if no Header was parsed or seeded, and that exception leaves Process.
                var patientId = ((Query)outputs.First(m => m is Query)).PatientId;
                // The first Query's PatientId, either the seeded patient id or "ALL" when a parsed
                // record named none, is sent with the current device id.
                var qData = LoadData4Querry.LoadPatientAndQueryData(new PatientDataForOrder
                {
                    PatientId = patientId,
                    AnalyserId = DeviceDataManager.CurrentDeviceData.DeviceId
                }, OnQueryReceivedHandler);
                // Failing here returns the reception with ENQ and header already queued.
                if (qData == null)
                {
                    reception.Fail("No patient data available!");
                    return reception;
                }

                reception.PatientData = qData.PatientData;

                // Answer with standard message Patient
                reception.AddOutgoingMessage(new OutgoingMessage(
                    new PatientMessage(reception.PatientData, (++sequence) % 8).Message, true));

                // Answer with standard message Order

                var testCodes = qData.QuerryAnalysis.TestCodes;
                var pt4Script = qData.ProbeType;
                // Orders are numbered from 1 while frames keep cycling: seven test codes give
                // header 1, patient 2, orders 3 to 7, 0 and 1, and terminator 2.
                var orderCount = 1;
                testCodes.ForEach(code =>

                    reception.AddOutgoingMessage(new OutgoingMessage(
                        new OrderMessage(reception.PatientData.ReceptionID, (++sequence) % 8, code, pt4Script, orderCount++).Message, true)));

                // Answer with standard message Termination
                reception.AddOutgoingMessage(new OutgoingMessage(new TerminatorMessage((++sequence) % 8).Message, true));

                // Response with message end and standard answer -> no entity parsing needed -> add to modal reception class
                reception.AddOutgoingMessage(new OutgoingMessage(((char)Shared.ASCII_EOT).ToString()));

                reception.State = ReceptionState.Responding;
            }
            else
            {
                // Without a query or any result nothing is collected and the reception simply
                // completes.
                if (outputs.Any(m => m is Result))
                {
                    // add even if no response needed for saving results, etc

                    var patient = (Patient)outputs.FirstOrDefault(m => m is Patient);
                    // A Patient and an Order must accompany the results, otherwise the reception
                    // is failed.
                    if (patient == null || !outputs.Any(m => m is Order) ||
                        !outputs.Any(m => m is Result))
                    {
                        // invalid entities
                        return reception.Fail("No orders or results!");
                    }

                    var order = (Order)outputs.First(m => m is Order);

                    var resultsFromESD = outputs.Where(m => m is Result).ToList();

                    // Order.PatientId is only the first '^' component of its field while
                    // Patient.Id is the whole field, so R1^X in both records compares R1 with R1^X
                    // and fails.
                    if (order.PatientId != patient.Id)
                    {
                        return reception.Fail("PatientId mismatch!");
                    }

                    // Only results whose field 2 marker was DOSE arrive here, since ResultMessage
                    // returns null for the rest; every one is credited to the first order's
                    // PatientId.
                    foreach (Result result in resultsFromESD)
                    {
                        results.Add(new ResultItem(order.PatientId, result.ManufacturerDefinedTestCode, result.ResultValue, "", DeviceId));
                    }

                    var resultsjsonString = new List<ResultSaveItems>();
                    foreach (var res in results)
                    {
                        resultsjsonString.Add(new ResultSaveItems(
                                                                   res.PatientId.ToString(),
                                                                   res.TestId.ToString(),
                                                                   res.Result.ToString(),
                                                                   "",
                                                                   true));
                    }
                }

                // Set the reception state to complete
                reception.State = ReceptionState.Complete;
            }

            return reception;
        }

        /// <summary>
        /// The reply header takes the frame number, fixed InstrumentId and ProcessingId, and the
        /// delimiters received from the analyser or seeded by the reception.
        /// </summary>
        private global::FENRATRA.communication.messages.AdviaCentaurCP.HeaderMessage GetHostHeader(int sequence, Header receivedHeader) =>
            new global::FENRATRA.communication.messages.AdviaCentaurCP.HeaderMessage(new Header
            {
                Sequence = sequence,
                InstrumentId = "FENRATRA",
                ProcessingId = "P",
                Delimiters = receivedHeader.Delimiters
            });

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return new AdviaCentaurCPReception(new MessageAttributes());
        }

        /// <summary>
        /// Uses the constructor that seeds a Header and Query for patientId.
        /// </summary>
        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            return new AdviaCentaurCPReception(patientId, new MessageAttributes());
        }
    }
}
