/*
 * Handles receptions from this HL7 device. It creates receptions with fresh MessageAttributes and
 * processes only the first message of each. For a full result, the message is parsed with
 * ResultMessage, an acknowledgement echoing its control ID is queued, and the reception moves to
 * Responding. The parsed items are returned as ResultItems tagged with the patient ID and this
 * processor's DeviceId. Other message types leave the reception as it was, with an empty result
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.DiruiFUS1000.processing
{
    public class ReceptionProcessor: IReceptionProcessor
    {
        public int DeviceId { get; set; }
        /// <summary>
        /// A fixed value of 10; the unit is set by whoever reads it.
        /// </summary>
        public int CoolDownTimerInterval { get { return 10; } }
        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        public IReceptionBase GetNewReception()
        {
            return new DiruiFus1000Reception(new MessageAttributes());
        }

        public IReceptionBase GetNewReception(string patientId)
        {
            return new DiruiFus1000Reception(patientId, new MessageAttributes());
        }

        public IReceptionBase Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();

            // Only the first message is used; any further messages in the reception are not looked
            // at.
            var message = reception.Messages.FirstOrDefault();
            if( message == null )
            {
                reception.Fail("No message in the reception!");
                return reception;
            }

            switch (message.Type)
            {
                case MessageType.FullResult:
                {
                    // A parse failure gives null, and the reception is then failed.
                    var result = new ResultMessage(message.Raw).TryParse();
                    if( result == null )
                    {
                        reception.Fail("Result message could not be parsed!");
                        return reception;
                    }
                    var messageControlId = result.MessageControlId;
                    // The reply carries the same control ID as the received message, so the
                    // acknowledgement answers that exact message.
                    var ackFromMachineB = new Output.Acknowledge(messageControlId);
                    reception.AddOutgoingMessage(new OutgoingMessage(new AcknowledgeMessage(ackFromMachineB).Message, false));
                    reception.State = ReceptionState.Responding;

                    // DeviceId has to be set before Process is called, because its current value
                    // is copied into every item.
                    results = result.Items.ConvertAll(ri => new ResultItem(result.PatientId, ri.ManufacturerDefinedTestCode, ri.ResultValue, ri.ResultQuantitativeValue, this.DeviceId));
                    break;
                }

                // These types are accepted without any change to the reception, and results stays
                // empty.
                case MessageType.FullMessage:
                    break;
                case MessageType.FullOrder:
                    break;
                case MessageType.FullOrderFromHost:
                    break;
                case MessageType.FullQuery:
                    break;
                case MessageType.FullQueryFromHost:
                    break;
                case MessageType.FullPatient:
                    break;
                case MessageType.FullComment:
                    break;
                case MessageType.FullLayout:
                    break;
                case MessageType.FullTerminator:
                    break;
            }

            return reception;
        }
    }

    
}
