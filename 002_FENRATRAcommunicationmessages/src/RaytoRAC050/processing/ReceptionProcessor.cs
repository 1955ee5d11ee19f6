/*
 * Hands out empty receptions and processes filled ones. Only the first message counts: when it is
 * a full result, ResultMessage parses it, an acknowledgement is queued as the reception's outgoing
 * message, the reception moves to Responding, and each parsed item becomes a ResultItem tagged
 * with the patient id and DeviceId. Any other message type returns the reception unchanged with no
 * results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.RaytoRAC050.processing
{
    /// <summary>
    /// Turns an ORU^R01 reception into result items and queues its acknowledgement.
    /// </summary>
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        public int CoolDownTimerInterval => 10;

        public IReceptionBase GetNewReception() => new RaytoRAC050Reception(new MessageAttributes());

        public IReceptionBase GetNewReception(string patientId) => new RaytoRAC050Reception(patientId, new MessageAttributes());

        /// <summary>
        /// Only the first message is read, and only a result message gives items. If its parse
        /// fails, the reception is failed.
        /// </summary>
        public IReceptionBase Process(IReceptionBase reception, out List<ResultItem> results)
        {
            // Set first so that every return path, the failures included, gives back an empty list
            // rather than null.
            results = new List<ResultItem>();
            var message = reception.Messages.FirstOrDefault();
            if (message == null)
                return reception.Fail("No message in the reception!");

            if (message.Type == MessageType.FullResult)
            {
                var result = new ResultMessage(message.Raw).TryParse();
                if (result == null)
                    return reception.Fail("The result message could not be parsed!");
                // The acknowledgement carries the parsed result's message control id back.
                var acknowledge = new Output.Acknowledge(result.MessageControlId);
                reception.AddOutgoingMessage(new OutgoingMessage(new AcknowledgeMessage(acknowledge).Message, false));
                reception.State = ReceptionState.Responding;

                results = result.Items.ConvertAll(ri => new ResultItem(result.PatientId, ri.ManufacturerDefinedTestCode,
                    ri.ResultValue, null, DeviceId));
            }

            return reception;
        }
    }
}
