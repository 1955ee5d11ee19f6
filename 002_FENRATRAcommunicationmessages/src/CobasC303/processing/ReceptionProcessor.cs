/*
 * Handles one incoming HL7 exchange with the analyser. Process looks only at the reception's first
 * message and branches on its type. A query is parsed, answered with an RSP acknowledgment, and
 * followed by an order built from data the OnQueryReceivedHandler subscriber returns. A result is
 * parsed, acknowledged with ACK and converted into result items for the caller. Both paths queue
 * outgoing messages on the reception and set its state to Responding; a parse failure fails the
 * reception instead.
 */
using FENRATRA.common;
using FENRATRA.communication.messages.CobasC303.Output;
using FENRATRA.communication.messages.protocols.HL7;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.communication.messages.CobasC303.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        /// <summary>
        /// Must have a subscriber before a query arrives, because it is invoked directly; with
        /// none, the call throws out of Process. Its return value supplies PatientData, the test
        /// codes and the specimen type text.
        /// </summary>
        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        public int DeviceId { get; set; }

        public int CoolDownTimerInterval => 10;

        public IReceptionBase GetNewReception()
        {
            return new CobasC303Reception(MessageAttributes.Cobas);
        }

        public IReceptionBase GetNewReception(string patientId)
        {
            return new CobasC303Reception(patientId, MessageAttributes.Cobas);
        }

        /// <summary>
        /// results is always assigned, and it stays empty unless a result message parses.
        /// </summary>
        public IReceptionBase Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();

            var message = reception.Messages.FirstOrDefault();

            if (message == null)
            {
                reception.Fail("No message in the reception!");
                return reception;
            }

            switch (message.Type)
            {
                case MessageType.FullQuery:
                    var queryMessage = new QueryMessage(message.Raw);
                    // TryParse can return null; the reception is then failed.
                    var query = queryMessage.TryParse();
                    if (query == null)
                    {
                        reception.Fail("Query message could not be parsed!");
                        return reception;
                    }
                    var queryId = query.MessageControlId;

                    // The acknowledgment is queued ahead of the order; the second OutgoingMessage
                    // argument is false here and true for the order.
                    var queryAck = new QueryAcknowledge(queryId, query.QueryTag, query.QrdString);
                    var queryAckMessage = new QueryAcknowledgeMessage(queryAck);
                    reception.AddOutgoingMessage(new OutgoingMessage(queryAckMessage.Message, false));

                    var queryForOrder = OnQueryReceivedHandler(new PatientDataForOrder()
                    {
                        PatientId = query.PatientId,
                        BarcodeId = query.PatientId,
                    });

                    reception.PatientData = queryForOrder.PatientData;

                    // ProbeType is passed as the specimen text, so it must be integer text or the
                    // OrderMessage constructor throws.
                    var orderMessage = new OrderMessage(reception.PatientData, query, queryForOrder.QuerryAnalysis.TestCodes, queryForOrder.ProbeType);

                 
                    reception.AddOutgoingMessage(new OutgoingMessage(orderMessage.Message, true));

                    reception.State = ReceptionState.Responding;

                    break;
                case MessageType.FullResult:
                    var resultMessage = new ResultMessage(message.Raw);
                    var result = resultMessage.TryParse();
                    if (result == null)
                    {
                        reception.Fail("Result message could not be parsed!");
                        return reception;
                    }
                    var resultId = result.MessageControlId;

                    var newResult = new Acknowledge(resultId);

                    var resultAckMessage = new AcknowledgeMessage(newResult);
                    reception.AddOutgoingMessage(new OutgoingMessage(resultAckMessage.Message, false));

                    reception.State = ReceptionState.Responding;

                    // Each parsed item becomes one result tagged with the sample's PatientId and
                    // this processor's DeviceId; the fourth constructor argument is passed as
                    // null.
                    results = result.Items.ConvertAll(ri => new ResultItem(result.PatientId, ri.ManufacturerDefinedTestCode, ri.ResultValue, null, DeviceId));

                    var saveResultList = new List<ResultSaveItems>();
                    foreach (var currentRresult in results)
                    {
                        var show = "PatientId = " + currentRresult.PatientId.ToString() + "; TestID = " + currentRresult.TestId.ToString() + "; ResultValue = " + currentRresult.Result.ToString();
                        saveResultList.Add(new ResultSaveItems(currentRresult.PatientId.ToString(), currentRresult.TestId.ToString(), currentRresult.Result.ToString(), "", true));
                    }

                    break;
                // Acknowledgments and orders from the analyser get no reply; the reception comes
                // back unchanged with an empty results list.
                case MessageType.HL7ACK:
                    break;

                case MessageType.HL7QCK:
                    break;

                case MessageType.FullOrder:
                    break;

            }

            return reception;
        }

        /// <summary>
        /// This overload always throws NotSupportedException.
        /// </summary>
        public IReceptionBase Process(string patientId, IReceptionBase reception)
        {
            throw new NotSupportedException();
        }
    }
}
