/*
 * Processes one reception for this analyzer. Only the first message is read. A FullResult message
 * is parsed, answered with a queued ACK that echoes its control id, and its observations are
 * handed back in the out list after the state is set to Responding. Other message types change
 * nothing and give an empty list. A reception without messages, or a result that fails to parse,
 * is marked failed. GetNewReception supplies the reception objects that are later passed to
 * Process.
 */
using FENRATRA.communication.messages.MindrayBC53xx.Output;
using FENRATRA.communication.messages.protocols.HL7;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace FENRATRA.communication.messages.MindrayBC53xx.processing
{
    public class MindrayBC53xxReception : ReceptionBase
    {
        public MindrayBC53xxReception(MessageAttributes attributes) : base(attributes)
        {
        }

        public MindrayBC53xxReception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        {
        }
    }

    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }
        public int CoolDownTimerInterval => 10;

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        public IReceptionBase GetNewReception() => new MindrayBC53xxReception(new MessageAttributes());
        public IReceptionBase GetNewReception(string patientId) => new MindrayBC53xxReception(patientId, new MessageAttributes());

        public IReceptionBase Process(IReceptionBase reception, out List<ResultItem> results)
        {
            // Set before any return, so callers never get a null list.
            results = new List<ResultItem>();


            // Later messages in the reception, if any, are not processed by this call.
            IMessage m = reception.Messages.FirstOrDefault();
            if (m == null)
            {
                reception.Fail("No message in the reception!");
                return reception;
            }

            // The case follows m.Type as set before Process was called, not the type found by
            // parsing.
            switch (m.Type)
            {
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
                        // Echoing the incoming MSH-10 control id ties this ACK to the message it
                        // answers.
                        reception.AddOutgoingMessage(new OutgoingMessage(new AcknowledgeMessage(acknowledge).Message));

                        //Answer with Acknowledge
                        reception.State = ReceptionState.Responding;

                        // One entry per parsed item, all sharing the message's PatientId and this
                        // processor's DeviceId. ResultMU is left out.
                        results = result.Items.ConvertAll(ri => new ResultItem(
                                result.PatientId,
                                ri.ManufacturerDefinedTestCode,
                                ri.ResultValue,
                                null,
                                DeviceId
                        ));

                        List<ResultSaveItems> resultItemsss = new List<ResultSaveItems>();

                        foreach (var res in results)
                        {
                            resultItemsss.Add(new ResultSaveItems(res.PatientId.ToString(), res.TestId.ToString(), res.Result.ToString(), "", false));
                        }

                        break;
                    }
                #endregion
                // Nothing is done for these types; the reception comes back unchanged and results
                // stays empty.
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
        /// Always throws; use the overload that returns results.
        /// </summary>
        public IReceptionBase Process(string patientId, IReceptionBase reception)
        {
            throw new NotSupportedException();
        }
    }
}
