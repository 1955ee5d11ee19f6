/*
 * Turns a received HL7 reception from this analyser into result items and an acknowledgement.
 * Process looks only at the first message. For a full result, it parses the message with
 * ResultMessage, queues an ACK carrying the same control id, and moves the reception to
 * Responding. It then maps each parsed item to a ResultItem tagged with the patient id and
 * DeviceId. Any other message type leaves the reception unchanged and the results empty.
 */
using FENRATRA.communication.messages.protocols.Text;
using System;
using System.Collections.Generic;
using System.Linq;
using FENRATRA.communication.messages.protocols.HL7;
using FENRATRA.communication.messages.MindrayH1600.Output;

namespace FENRATRA.communication.messages.MindrayH1600.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }

        public int CoolDownTimerInterval { get { return 10; } }

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        public IReceptionBase GetNewReception()
        {
            return new MindrayH1600Reception(new MessageAttributes());
        }

        public IReceptionBase GetNewReception(string patientId)
        {
            return new MindrayH1600Reception(patientId, new MessageAttributes());
        }

        public IReceptionBase Process(IReceptionBase reception, out List<ResultItem> results)
        {
            // The out list is set before any check, so it holds a value on every return path,
            // including the failures.
            results = new List<ResultItem>();
            var msg = reception.Messages.FirstOrDefault();
            if (msg == null)
            {
                reception.Fail("No message in the reception!");
                return reception;
            }

            switch (msg.Type)
            {
                case FENRATRA.communication.MessageType.FullResult:
                    {
                        // TryParse returns null on bad input.
                        var incomingResult = new ResultMessage(msg.Raw).TryParse();
                        if (incomingResult == null)
                        {
                            reception.Fail("Result message could not be parsed!");
                            return reception;
                        }
                        // The ACK reuses the control id read from the incoming MSH-10, which the
                        // reply carries in both MSH-10 and MSA-2.
                        var messgControlID = incomingResult.MessageControlId;
                        var ackMsg = new Acknowledge(messgControlID);
                        reception.AddOutgoingMessage(new OutgoingMessage(new AcknowledgeMessage(ackMsg).Message, false, 0));

                        reception.State = ReceptionState.Responding;

                        // Every item gets the patient id read from the message. The fourth
                        // argument is null, where the file-based processor in this code passes a
                        // quantitative value.
                        results = incomingResult.Items.ConvertAll(ri => new ResultItem(incomingResult.PatientId, ri.ManufacturerDefinedTestCode, ri.ResultValue, null, DeviceId));

                        var resSave = new List<ResultSaveItems>();

                        foreach (var rslt in results)
                        {
                            resSave.Add(new ResultSaveItems(rslt.PatientId.ToString(), rslt.TestId.ToString(), rslt.Result.ToString(), "", false));
                        }
                    }
                    break;
            }
            return reception;
        }
    }
}
