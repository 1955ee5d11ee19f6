/*
 * Handles HL7 receptions by looking only at their first message. A full result is parsed and
 * answered with an acknowledgement that echoes its message control id. Its items become result
 * items labelled with the message's patient id and this DeviceId. Query-type messages and any
 * other type leave the reception as it is.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using FENRATRA.common;
using FENRATRA.communication.messages.LabUMatHL7.Output;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.LabUMatHL7.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }

        public int CoolDownTimerInterval => 10;
                
        public event System.Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        /// <summary>
        /// Both GetNewReception overloads use the E77 attributes; the second also sets a patient
        /// id.
        /// </summary>
        public IReceptionBase GetNewReception()
        {
            return new LabUMatHL7Reception(MessageAttributes.E77);
        }

        public IReceptionBase GetNewReception(string patientId)
        {
            return new LabUMatHL7Reception(patientId, MessageAttributes.E77);
        }

        public IReceptionBase Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            IMessage msg = reception.Messages.FirstOrDefault();
            if (msg == null)
            {
                // An empty reception fails here and produces no results.
                reception.Fail("No message in the reception!");
                return reception;
            }
            // Types not listed below fall through the switch, so the reception comes back
            // unchanged with no results.
            switch (msg.Type)
            {
                case MessageType.FullResult:
                    {
                        var result = new ResultMessage(msg.Raw).TryParse();
                        if (result == null)
                        {
                            // On a parse failure no acknowledgement is queued and results stays
                            // empty.
                            reception.Fail("Result message could not be parsed!");
                            return reception;
                        }
                        var messageControlId = result.MessageControlId;
                        var ack = new Acknowledge(messageControlId);
                        // The acknowledgement reuses the incoming control id; e.g. a result with
                        // id "42" gets an ACK carrying "42".
                        reception.AddOutgoingMessage(new OutgoingMessage(new AcknowledgeMessage(ack).Message, false, 0));
                        reception.State = ReceptionState.Responding;
                        // Each parsed item becomes one result with the message-level PatientId,
                        // its test code and value, null in the fourth slot (where the ASTM
                        // processor passes the qualitative value) and this DeviceId. Reference
                        // limits, flags and units are not carried over.
                        results = result.Items.ConvertAll(ri => new ResultItem(
                            result.PatientId, 
                            ri.ManufacturerDefinedTestCode, 
                            ri.ResultValue, 
                            null, 
                            DeviceId));
                        List<ResultSaveItems> lstResultSaveItems = new List<ResultSaveItems>();

                        foreach (var curResult in results)
                        {
                            string newMessageText = "PatientId = " + curResult.PatientId.ToString() + "; " + "TestID = " + curResult.TestId.ToString() + "; " + "ResultValue = " + curResult.Result.ToString();
                            lstResultSaveItems.Add(new ResultSaveItems(curResult.PatientId.ToString(), curResult.TestId.ToString(), curResult.Result.ToString(), "", false));
                        }
                    }
                    break;

                // do nothing
                case MessageType.QR:
                case MessageType.QA:
                case MessageType.QE:
                    break;
            }

            return reception;
        }

        public IReceptionBase Process(string patientId, IReceptionBase reception)
        {
            throw new System.NotSupportedException();
        }
    }
}
