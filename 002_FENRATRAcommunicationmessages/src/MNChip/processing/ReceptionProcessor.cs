/*
 * Turns a finished HL7 reception into result items and a reply. Only the first received message is
 * examined. A query is left as it is. A result is parsed, converted into result items tagged with
 * DeviceId, and answered by queuing an acknowledgement and moving the reception to Responding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENRATRA.communication.messages.MNChip.Output;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.MNChip.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }

        public int CoolDownTimerInterval => 10;

        #region IReceptionProcessor
        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        public IReceptionBase GetNewReception()
        {
            return new MNChipReception(new MessageAttributes());
        }

        public IReceptionBase GetNewReception(string patientId)
        {
            return new MNChipReception(patientId, new MessageAttributes());
        }

        public IReceptionBase Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();

            var message = reception.Messages.FirstOrDefault();
            // An empty message list fails the reception, and results remains the empty list
            // assigned above.
            if (message == null)
            {
                reception.Fail("No message in the reception!");
                return reception;
            }

            switch (message.Type)
            {
                // A query produces no results and no reply, and the reception is returned in its
                // current state.
                case FENRATRA.communication.MessageType.FullQuery:
                    break;

                case FENRATRA.communication.MessageType.FullResult:
                    // TryParse may return null when the message cannot be parsed.
                    var result = new ResultMessage(message.Raw).TryParse();
                    if (result == null)
                    {
                        reception.Fail("Result message could not be parsed!");
                        return reception;
                    }

                    // Every item gets the message's single patient id. The fourth argument is
                    // null, and the device id comes from this processor.
                    results = result.Items.ConvertAll(ri => new ResultItem(result.PatientId, ri.ManufacturerDefinedTestCode, ri.ResultValue, null, DeviceId));

                    var resultsToSaveItems = new List<ResultSaveItems>();
                    foreach (ResultItem asd in results)
                    {
                        resultsToSaveItems.Add(new ResultSaveItems(asd.PatientId.ToString(), asd.TestId.ToString(), asd.Result.ToString(), "",true));
                    }

                    var messageControlId = result.MessageControlId;

                    // Echoing the result's MSH control id ties the MSA segment to the message
                    // being acknowledged.
                    var acknowledge = new Acknowledge(messageControlId);

                    reception.AddOutgoingMessage(new OutgoingMessage(new AcknowledgeMessage(acknowledge).Message));
                    reception.State = ReceptionState.Responding;

                    break;
            }

            return reception;
        }
        #endregion IReceptionProcessor
    }
}
