/*
 * Takes the first message of a reception and answers according to its type. A query is parsed,
 * acknowledged with a QCK, and answered with an order built from patient and test data loaded for
 * the requested id. A result is parsed, acknowledged with an ACK, and its observations are
 * returned through the out list. Other types leave the reception unchanged. A reception with no
 * messages, or a failed parse, marks the reception failed. GetNewReception creates the reception
 * objects that are later handed to Process.
 */
using FENRATRA.communication.messages.MindrayBsSeries.Output;
using FENRATRA.communication.messages.protocols.HL7;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace FENRATRA.communication.messages.MindrayBsSeries.processing
{
    public class MindrayBSSeriesReception : ReceptionBase
    {
        public MindrayBSSeriesReception(MessageAttributes attributes) : base(attributes)
        {
        }

        public MindrayBSSeriesReception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        {
        }
    }

    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }

        public int CoolDownTimerInterval => 10;

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        public IReceptionBase GetNewReception() => new MindrayBSSeriesReception(new MessageAttributes());
        public IReceptionBase GetNewReception(string patientId) => new MindrayBSSeriesReception(patientId, new MessageAttributes());

        public IReceptionBase Process(IReceptionBase reception, out List<ResultItem> results)
        {
            // Assigned first, so the list is empty, not null, on every early return, including the
            // query path.
            results = new List<ResultItem>();


            // Only the first message is handled in this call.
            IMessage m = reception.Messages.FirstOrDefault();
            if (m == null)
            {
                reception.Fail("No message in the reception!");
                return reception;
            }

            switch (m.Type)
            {
                #region Query message
                case MessageType.FullQuery:
                    {
                        //Perse the query
                        QueryMessage queryMessageReceived = new QueryMessage(m.Raw);
                        // If TryParse returns null, the reception is then failed.
                        Query query = queryMessageReceived.TryParse();
                        if (query == null)
                        {
                            reception.Fail("The query message could not be parsed!");
                            return reception;
                        }

                        //Acknowledge
                        string currentMessageControlId = query.MessageControlId;
                        QueryAcknowledge queryAcknowledge = new QueryAcknowledge(currentMessageControlId);
                        // The QCK carries the query's own control id and is added before the order
                        // message.
                        reception.AddOutgoingMessage(new OutgoingMessage(new QueryAcknowledgeMessage(queryAcknowledge).Message));

                        //Answer with query
                        string sampleIDs = query.PatientId;
                        // The id read from field 8 of the query's second segment is the key for
                        // both loads.
                        reception.PatientData = LoadData4Querry.LoadPatientData(sampleIDs);                       
                        // The device id, protocol id and flag come from
                        // DeviceDataManager.CurrentDeviceData, not from this processor's DeviceId.
                        // testIDS and assignedTestsString are outputs that go straight into the
                        // order message.
                        LoadData4Querry.LoadData(sampleIDs, DeviceDataManager.CurrentDeviceData.DeviceId, DeviceDataManager.CurrentDeviceData.ProtocolId, DeviceDataManager.CurrentDeviceData.SendWithoutResulst, out var testIDS, out var assignedTestsString);
                        reception.AddOutgoingMessage(new OutgoingMessage(new OrderMessage(reception.PatientData, query, testIDS, assignedTestsString).Message, true));

                        reception.State = ReceptionState.Responding;
                        // The query path returns here, so results stays empty for it.
                        return reception;
                    }
                #endregion

                #region Result message
                case MessageType.FullResult:
                    {
                        ResultMessage resultMessage = new ResultMessage(m.Raw);
                        Result result = resultMessage.TryParse();
                        if (result == null)
                        {
                            reception.Fail("The result message could not be parsed!");
                            return reception;
                        }

                        string currentMessageControlId = result.MessageControlId;
                        Acknowledge acknowledge = new Acknowledge(currentMessageControlId);
                        // The ACK echoes the incoming MSH-10 control id, tying it to the message
                        // it answers.
                        reception.AddOutgoingMessage(new OutgoingMessage(new AcknowledgeMessage(acknowledge).Message));

                        //Answer with Acknowledge
                        reception.State = ReceptionState.Responding;

                        // One entry per parsed item, each with the message's PatientId and this
                        // processor's DeviceId. The unit in ResultMU is not passed on.
                        results = result.Items.ConvertAll(ri => new ResultItem(
                                result.PatientId,
                                ri.ManufacturerDefinedTestCode,
                                ri.ResultValue,
                                null,
                                DeviceId
                        ));
                        break;
                    }
                #endregion
                // No action for these types: the reception is returned unchanged and results stays
                // empty.
                case MessageType.HL7ACK:
                    break;
                case MessageType.HL7QCK:
                    break;
                case MessageType.FullOrder:
                    break;
                default:
                    break;
            }
            return reception;
        }

        /// <summary>
        /// Always throws; only the overload with the out list is supported.
        /// </summary>
        public IReceptionBase Process(string patientId, IReceptionBase reception)
        {
            throw new NotSupportedException();
        }
    }
}
