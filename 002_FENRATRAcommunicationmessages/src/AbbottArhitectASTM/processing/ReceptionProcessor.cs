/*
 * Turns a received reception into either a reply or a list of results. Process parses each full
 * message into typed outputs and adds them to ManualOutputs when that list is set. If any query is
 * present, it queues a reply between \x05 and \x04 characters: a header, then a patient and order
 * record for each query, then a terminator. Otherwise it pairs each result with its order and
 * returns the pairs through the out list. GetNewReception supplies the receptions it works on.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using FENRATRA.communication.messages.AbbottArhitectASTM.Output;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.communication.messages.AbbottArhitectASTM.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }
        public int CoolDownTimerInterval => 5 * 1000;

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;
        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            reception.ClearOutgoingMessages();
            // When ManualOutputs is set, parsed outputs go into that same list, after any seeded
            // header and query.
            var outputs = (reception as ReceptionBase).ManualOutputs ?? new List<IOutput>();
            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
            {
                // The generic parse reads only the record type, and the typed message then
                // re-reads the same text. A typed parse that fails adds null, which the later "is"
                // tests skip.
                var message = new MessageBase<OutputBase>(m.Content);
                if (message.Message != null)
                {
                    var outputType = message.TryParse();
                    switch (outputType?.RecordTypeId)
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
            // Queries take precedence: when any query is present, results in the same reception
            // are not collected.
            if (outputs.Any(m => m is Query))
            {
                // Each record gets seq++ % 8, so one query numbers the header 1, patient 2, order
                // 3 and terminator 4; after 7 the numbers wrap to 0.
                var seq = 1;
                reception.AddOutgoingMessage(new OutgoingMessage('\x05'.ToString()));
                // First throws when no Header is among the outputs.
                reception.AddOutgoingMessage(new OutgoingMessage(GetHostHeader(seq++ % 8, (outputs.First(m => m is Header) as Header)).Message));
                var queryList = outputs.Where(m => m is Query).ToList();
                int cnt = 1;
                foreach (Query query in queryList)
                {
                    var queryData = LoadData4Querry.LoadPatientAndQueryData(new PatientDataForOrder { PatientId = query.PatientId, AnalyserId = DeviceDataManager.CurrentDeviceData.DeviceId }, OnQueryReceivedHandler);
                    // A single query with no data ends Process at once, and later queries are not
                    // handled.
                    if (queryData == null)
                    {
                        reception.Fail("No patient data available!");
                        return reception;
                    }
                    // Index counts 1, 2 and so on across queries. reception.PatientData is
                    // overwritten each time, so afterwards it holds the last query's data.
                    queryData.PatientData.Index = cnt++;
                    reception.PatientData = queryData.PatientData;
                    reception.AddOutgoingMessage(new OutgoingMessage(new PatientMessage(reception.PatientData, seq++ % 8).Message));
                    var requestTestCodes = queryData.QuerryAnalysis.TestCodes;
                    var probeType = queryData.ProbeType;
                    // tmpCnt restarts at 1 for each query, so every order record carries order
                    // number 1.
                    var tmpCnt = 1;
                    reception.AddOutgoingMessage(new OutgoingMessage(
                        new OrderMessage(reception.PatientData.ReceptionID, seq++ % 8, requestTestCodes, probeType, tmpCnt++).Message));
                }
                reception.AddOutgoingMessage(new OutgoingMessage(new TerminatorMessage(seq++ % 8).Message));
                // The closing character is queued with false as the second argument, unlike the
                // other outgoing messages.
                reception.AddOutgoingMessage(new OutgoingMessage('\x04'.ToString(), false));
                reception.State = ReceptionState.Responding;
                return reception;
            }
            if (outputs.Any(m => m is Result))
            {
                // A Result is always present in this branch, so this fails only when no Order was
                // parsed.
                if (!outputs.Any(m => m is Order) || !outputs.Any(m => m is Result))
                {
                    return reception.Fail("No orders or results!");
                }
                var resultList = outputs.Where(m => m is Result).ToList();
                foreach (Result result in resultList)
                {
                    // Each result is paired with the nearest preceding Order; the search runs back
                    // to index 0.
                    var resultIndex = outputs.IndexOf(result);
                    Order itemOrder = null;
                    for(var i = resultIndex - 1; i >= 0; i--)
                    {
                        if (outputs[i] is Order)
                        {
                            itemOrder = outputs[i] as Order;
                            break;
                        }
                    }
                    if (itemOrder != null)
                    {
                        // The patient id comes from the order's field 2, and an empty string fills
                        // the fourth argument.
                        results.Add(new ResultItem(itemOrder.PatientId, 
                            result.ManufacturerDefinedTestCode, 
                            result.ResultValue, "", DeviceId));
                    }
                    else
                    {
                        common.Logger.Info($"Matching order not found for {result.ManufacturerDefinedTestCode} and {result.ResultValue}!");
                    }
                }
            }
            // Reached whenever no query is present, including receptions without results, which
            // complete with an empty list.
            reception.State = ReceptionState.Complete;
            return reception;
        }

        /// <summary>
        /// InstrumentId and ProcessingId are set here, but the HeaderMessage constructor writes
        /// only Sequence and Delimiters into the record.
        /// </summary>
        private HeaderMessage GetHostHeader(int sequence, Header receivedHeader)
        {
            return new HeaderMessage(new Header()
            {
                Sequence = sequence,
                InstrumentId = "FENRATRA",
                ProcessingId = "P",
                Delimiters = receivedHeader.Delimiters
            });
        }

        /// <summary>
        /// Uses the reception constructor that seeds no outputs.
        /// </summary>
        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return new AbbottArhitectASTMReception(new MessageAttributes());
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            // This reception starts with a header and a query, so its first Process call builds a
            // reply.
            return new AbbottArhitectASTMReception(patientId, new MessageAttributes());
        }
    }
}
