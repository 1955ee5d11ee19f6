/*
 * Handles HL7 receptions. GetNewReception builds MindrayBC53xx receptions. Process parses the
 * first message as a full result, queues an acknowledgement that echoes its control id, and
 * converts its items to ResultItems. Any other message type leaves the reception as it is, with no
 * results.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.communication.messages.Urit51xx.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }
        public int CoolDownTimerInterval
        {
            get { return 10; }
        }

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        public IReceptionBase GetNewReception()
        {
            return new MindrayBC53xx.processing.MindrayBC53xxReception(new protocols.HL7.MessageAttributes());
        }

        public IReceptionBase GetNewReception(string patientId)
        {
            return new MindrayBC53xx.processing.MindrayBC53xxReception(patientId, new protocols.HL7.MessageAttributes());
        }

        public IReceptionBase Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            // Only the first message is examined; any later ones are not read.
            IMessage msg = reception.Messages.FirstOrDefault();
            if (msg == null)
            {
                reception.Fail("No message in the reception!");
                return reception;
            }
            switch (msg.Type)
            {
                case MessageType.FullResult:
                    {
                        var resMsg = new ResultMessage(msg.Raw);
                        Urit51xx.Output.Result res = null;
                        res = resMsg.TryParse();
                        if (res == null)
                        {
                            // A null from TryParse fails the reception before any ACK is sent.
                            reception.Fail("The result message could not be parsed!");
                            return reception;
                        }
                        var messageControlId = res.MessageControlId;
                        var ack = new Urit51xx.Output.Acknowledge(messageControlId);
                        // The ACK reuses the parsed message control id, as the MessageControlId
                        // comment describes. It is queued on the reception before State becomes
                        // Responding.
                        reception.AddOutgoingMessage(new OutgoingMessage(new AcknowledgeMessage(ack).Message, false));
                        reception.State = ReceptionState.Responding;

                        // Each item gets the message's patient id (default "0"), its test code and
                        // value, null as the fourth argument, and DeviceId.
                        results = res.Items.ConvertAll<ResultItem>(ri => new ResultItem(res.PatientId, ri.ManufacturerDefinedTestCode, ri.ResultValue, null, DeviceId));

                        List<ResultSaveItems> lst = new List<ResultSaveItems>();
                        foreach (var item in results)
                        {
                            var strLog = "PatientId = " + item.PatientId + "; TestID = " + item.TestId + "; ResultValue = " + item.Result;

                            lst.Add(new ResultSaveItems(item.PatientId.ToString(), item.TestId.ToString(), item.Result.ToString(), "", false));
                        }

                        break;
                    }
                default:
                    {

                        break;
                    }
            }

            return reception;
        }
    }
}
