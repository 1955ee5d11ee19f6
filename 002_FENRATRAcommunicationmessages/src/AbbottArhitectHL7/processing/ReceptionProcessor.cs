/*
 * Turns one received HL7 reception into replies and results. Process looks only at the first
 * message. For a query it parses the QRY, queues a QCK acknowledgement, and then queues a DSR
 * order built from patient data and test codes loaded for the current device. For a result it
 * parses the ORU, queues an ACK, and converts the OBX items into ResultItems for the caller. Both
 * paths set the reception to Responding, while a parse failure fails it; acknowledgement,
 * query-acknowledgement and order types get no reply.
 */
using FENRATRA.communication.messages.AbbottArhitectHL7.Output;
using FENRATRA.communication.messages.protocols.HL7;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.communication.messages.AbbottArhitectHL7.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }

        public int CoolDownTimerInterval => 10;
        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;


        public IReceptionBase GetNewReception()
        {
            return new AbbottArhitectHL7Reception(new MessageAttributes());
        }

        public IReceptionBase GetNewReception(string patientId)
        {
            return new AbbottArhitectHL7Reception(patientId, new MessageAttributes());
        }

        public IReceptionBase Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            // Only the first message in the reception is handled; any further messages are
            // ignored.
            IMessage message = reception.Messages.FirstOrDefault();

            // An empty reception is failed and returned here, before any message type is read.
            if (message == null)
            {
                reception.Fail("No message in the reception!");
                return reception;
            }

            switch (message.Type)
            {
                    case MessageType.FullQuery:

                    // A failed parse returns null, and the reception is then failed.
                    var parseOutput = new QueryMessage(message.Raw).TryParse();
                    if (parseOutput == null)
                    {
                        reception.Fail("The query message could not be parsed!");
                        return reception;
                    }
                    string messageControlId = parseOutput.MessageControlId;
                    QueryAcknowledge acknowledge = new QueryAcknowledge(messageControlId);
                    // Queue order matters: the QCK goes out ahead of the DSR, and both carry the
                    // query's control id.
                    reception.AddOutgoingMessage(new OutgoingMessage(new QueryAcknowledgeMessage(acknowledge).Message, false, 0));

                    string PatientId = parseOutput.PatientId;
                    // PatientId is the QRD-8 value read by QueryMessage.
                    reception.PatientData = LoadData4Querry.LoadPatientData(PatientId);

                    List<string> TestCodes;
                    string diluationRatio;
                    // Test codes and diluationRatio come from the current device's settings.
                    // diluationRatio is passed to OrderMessage as pt4Script, which is parsed as a
                    // specimen type number, so it must hold integer text.
                    LoadData4Querry.LoadData(PatientId, DeviceDataManager.CurrentDeviceData.DeviceId, DeviceDataManager.CurrentDeviceData.ProtocolId, DeviceDataManager.CurrentDeviceData.SendWithoutResulst, out TestCodes, out diluationRatio);
                    reception.AddOutgoingMessage(new OutgoingMessage(new OrderMessage(reception.PatientData, parseOutput, TestCodes, diluationRatio).Message));

                    // Responding tells the reception to send the queued messages and read the
                    // instrument's answers.
                    reception.State = ReceptionState.Responding;
                    return reception;

                case MessageType.FullResult:
                    var parseOutput1 = new ResultMessage(message.Raw).TryParse();
                    if (parseOutput1 == null)
                    {
                        reception.Fail("The result message could not be parsed!");
                        return reception;
                    }

                    messageControlId = parseOutput1.MessageControlId;
                    Acknowledge acknowledge1 = new Acknowledge(messageControlId);
                    reception.AddOutgoingMessage(new OutgoingMessage(new AcknowledgeMessage(acknowledge1).Message, false, 0));
                    reception.State = ReceptionState.Responding; 

                    // Each OBX item becomes one ResultItem tagged with the OBR patient id and this
                    // processor's DeviceId. The item's ResultMU is not passed on.
                    results = parseOutput1.Items.ConvertAll<ResultItem>(ri => new ResultItem(parseOutput1.PatientId, ri.ManufacturerDefinedTestCode, ri.ResultValue, null, DeviceId));

                    break;


                // These three types need no reply, so the reception comes back with its state
                // unchanged.
                case MessageType.HL7ACK:
                    break;

                case MessageType.HL7QCK:
                    break;

                case MessageType.FullOrder:
                    break;
            }
            return reception;
        }
    }
}
