/*
 * Handles one HL7 reception per call using only its first message. For a query, the message is
 * parsed, patient data and test codes are loaded for its patient id and the current device, and an
 * OML order reply is queued. For a result, the message is parsed, an ACK with the same control id
 * is queued, and its items come back through the out list as ResultItem objects stamped with
 * DeviceId. Both branches mark the reception Responding, and parse failures fail it instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.communication.messages.MaglumiXseriesHL7.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }

        public int CoolDownTimerInterval { get => 10; }
        /// <summary>
        /// A new instance on every read, carrying the same RSTEQ, OUL and OML labels that
        /// MessageBase looks for in MSH-9.
        /// </summary>
        public protocols.HL7.MessageAttributes CustomMessageAttributes
        {
            get { return new protocols.HL7.MessageAttributes()
                {
                    QueryLabel = "RSTEQ",
                    ResultLabel = "OUL",
                    OrderLabel = "OML"
                };
            }
        }

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        public IReceptionBase GetNewReception()
        {
            return new MaglumiXseriesHL7Reception(CustomMessageAttributes);
        }

        public IReceptionBase GetNewReception(string patientId)
        {
            return new MaglumiXseriesHL7Reception(patientId, CustomMessageAttributes);
        }

        public IReceptionBase Process(IReceptionBase reception, out List<ResultItem> results)
        {
            // Set first so the out list is non-null on every return, including failures.
            results = new List<ResultItem>();

            IMessage message = reception.Messages.FirstOrDefault();

            if (message == null)
            {
                reception.Fail("No message in the reception!");
                return reception;
            }

            switch (message.Type)
            {
                case MessageType.FullQuery:
                    // A failed parse returns null and the reception is then failed.
                    Output.Query queryFullQ = new QueryMessage(message.Raw).TryParse();

                    if (queryFullQ == null)
                    {
                        reception.Fail("Query message could not be parsed!");
                        return reception;
                    }

                    Output.QueryAcknowledge qak = new Output.QueryAcknowledge(queryFullQ.MessageControlId);

                    string patientId = queryFullQ.PatientId;

                    reception.PatientData = LoadData4Querry.LoadPatientData(patientId);

                    // Device and protocol come from DeviceDataManager.CurrentDeviceData, not from
                    // this processor's DeviceId. The pt4Script it returns must be numeric for
                    // OrderMessage.
                    LoadData4Querry.LoadData(patientId, DeviceDataManager.CurrentDeviceData.DeviceId, DeviceDataManager.CurrentDeviceData.ProtocolId, DeviceDataManager.CurrentDeviceData.SendWithoutResulst, out List<string> testCodesForOrder, out string pt4Script);
                    
                    // The order echoes the query's control id in its MSH-10.
                    reception.AddOutgoingMessage(new OutgoingMessage(new OrderMessage(reception.PatientData, queryFullQ, testCodesForOrder, pt4Script).Message, false));

                    reception.State = ReceptionState.Responding;
                    break;
                case MessageType.FullResult:

                    Output.Result messageObject = new ResultMessage(message.Raw).TryParse();

                    if (messageObject == null)
                    {
                        reception.Fail("Result message could not be parsed!");
                        return reception;
                    }

                    // The acknowledgement echoes the result's control id in MSH-10 and MSA-2.
                    Output.Acknowledge ack = new Output.Acknowledge(messageObject.MessageControlId);
                    reception.AddOutgoingMessage(new OutgoingMessage(new AcknowledgeMessage(ack).Message, false));

                    reception.State = ReceptionState.Responding;

                    // One ResultItem per OBX, in order, all sharing the SPM patient id: a message
                    // for S123 with TSH and FT4 gives two items for S123 with this DeviceId.
                    results = messageObject.Items.ConvertAll(ri =>
                    new ResultItem(messageObject.PatientId, ri.ManufacturerDefinedTestCode, ri.ResultValue, null, DeviceId));

                    List<ResultSaveItems> saveResultItems = new List<ResultSaveItems>();

                    foreach (ResultItem resultItem in results)
                    {
                        string message1 = "PatientId = " + resultItem.PatientId.ToString() + "; TestID = " + resultItem.TestId.ToString() + "; ResultValue = " + resultItem.Result.ToString() ;
                        saveResultItems.Add(new ResultSaveItems(resultItem.PatientId.ToString(), resultItem.TestId.ToString(), resultItem.Result.ToString(), "", true));
                    }

                    break;
                // ACK, QCK and order messages queue nothing and return the reception unchanged.
                case MessageType.HL7ACK:
                    break;
                case MessageType.HL7QCK:
                    break;
                case MessageType.FullOrder:
                    break;
            }

            return reception;
        }

        public IReceptionBase Process(string patientId, IReceptionBase reception)
        {
            throw new NotImplementedException();
        }
    }
}
