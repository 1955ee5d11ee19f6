/*
 * Handles one received exchange for this analyzer. It takes the first message of a reception; when
 * that message's type is FullResult, it parses it, queues an HL7 ACK with the same control id,
 * marks the reception as responding and returns the observations through the out list. Any other
 * type leaves the reception untouched and the list empty. An empty reception or an unparsable
 * result marks the reception failed. GetNewReception creates the reception objects that Process
 * later receives.
 */
using FENRATRA.communication.messages.MindrayAU2600Pro.Output;
using FENRATRA.communication.messages.protocols.HL7;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace FENRATRA.communication.messages.MindrayAU2600Pro.processing
{
    internal class MindrayAU2600ProReception : ReceptionBase
    {
        public MindrayAU2600ProReception(MessageAttributes attributes) : base(attributes)
        {
        }

        public MindrayAU2600ProReception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        {
        }
    }

    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }
        public int CoolDownTimerInterval => 10;

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        public IReceptionBase GetNewReception() => new MindrayAU2600ProReception(new MessageAttributes());
        public IReceptionBase GetNewReception(string patientId) => new MindrayAU2600ProReception(patientId, new MessageAttributes());

        public IReceptionBase Process(IReceptionBase reception, out List<ResultItem> results)
        {
            // Assigned first, so the out list is empty, not null, on every early return.
            results = new List<ResultItem>();


            // Only the first message is handled; any later messages in the reception are not
            // looked at here.
            IMessage m = reception.Messages.FirstOrDefault();
            if (m == null)
            {
                reception.Fail("No message in the reception!");
                return reception;
            }

            // m.Type was set before this call, and the parse below does not change which case
            // runs.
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
                        // The acknowledgement reuses the control id read from MSH-10 of the
                        // incoming message, so the reply refers to that exact message.
                        reception.AddOutgoingMessage(new OutgoingMessage(new AcknowledgeMessage(acknowledge).Message));

                        //Answer with Acknowledge
                        reception.State = ReceptionState.Responding;

                        // Each parsed item becomes one entry with the message's single PatientId
                        // and this processor's DeviceId. The unit parsed into ResultMU is not
                        // passed on.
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
                // These types need no action here: the reception is returned as is and results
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
        /// Only the overload with the out list is supported; this one always throws.
        /// </summary>
        public IReceptionBase Process(string patientId, IReceptionBase reception)
        {
            throw new NotSupportedException();
        }
    }
}
