/*
 * Turns one received HL7 message for this analyser into replies and result items. Process looks
 * only at the first message in the reception. A query is parsed, acknowledged with QCK, passed to
 * the OnQueryReceivedHandler subscriber for patient data and answered with a DSR order. A result
 * is parsed, acknowledged with ACK and converted to result items returned through the out
 * parameter. Both successful paths set the reception to Responding, while parse failures mark it
 * failed and other message types leave it untouched.
 */
using FENRATRA.communication.messages.protocols.HL7;
using FENRATRA.communication.messages.YhloiFlash1200.Output;
using SimpleTCP;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace FENRATRA.communication.messages.YhloiFlash1200.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }
        
        public IReceptionBase GetNewReception()
        {
            return new YhloiFlash1200Reception(new protocols.HL7.MessageAttributes());
        }

        public IReceptionBase GetNewReception(string patientId)
        {
            return new YhloiFlash1200Reception(patientId, new protocols.HL7.MessageAttributes());
        }

        public int CoolDownTimerInterval { get { return 10; } }

        /// <summary>
        /// Process invokes this event directly without a null check, so a query that arrives with
        /// no subscriber throws NullReferenceException out of Process.
        /// </summary>
        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        public IReceptionBase Process(IReceptionBase reception, out List<ResultItem> results)
        {
            // Assigned first so every early return still hands back an empty list.
            results = new List<ResultItem>();

            // Any further messages in the reception are ignored.
            var message = reception.Messages.FirstOrDefault();

            if (message == null)
            {
                reception.Fail("No message in the reception!");
                return reception;
            }

            switch (message.Type)
            {
                case MessageType.FullQuery:

                    // A failed parse returns null, and the reception then fails.
                    var fullQuery = new QueryMessage(message.Raw).TryParse();

                    if (fullQuery == null)
                    {
                        reception.Fail("The query message could not be parsed!");
                        return reception;
                    }

                    var acknowledge = new YhloiFlash1200.Output.QueryAcknowledge(fullQuery.MessageControlId);

                    // The QCK is queued before the handler runs and before the order message is
                    // queued.
                    reception.AddOutgoingMessage(new OutgoingMessage(new QueryAcknowledgeMessage(acknowledge).Message, false, 3000));

                    // PatientId and BarcodeId both receive the query's patient id, and the
                    // returned object is used without a null check.
                    var patientDataForOrder = OnQueryReceivedHandler(new PatientDataForOrder() { PatientId = fullQuery.PatientId, BarcodeId = fullQuery.PatientId });

                    reception.PatientData = patientDataForOrder.PatientData;

                    // ProbeType becomes OrderMessage's pt4Script, which is converted with
                    // Convert.ToInt32, so non-numeric text throws at this point.
                    reception.AddOutgoingMessage(new OutgoingMessage(new OrderMessage(reception.PatientData, fullQuery, patientDataForOrder.QuerryAnalysis.TestCodes, patientDataForOrder.ProbeType).Message, false, 0));

                    reception.State = ReceptionState.Responding;
                    break;
                case MessageType.FullResult:

                    var fullResult = new ResultMessage(message.Raw).TryParse();

                    if (fullResult == null)
                    {
                        reception.Fail("The result message could not be parsed!");
                        return reception;
                    }

                    var messageControlId = fullResult.MessageControlId;

                    var acknowledge4Result = new YhloiFlash1200.Output.Acknowledge(messageControlId);

                    // The ACK echoes the control id of the result being acknowledged.
                    reception.AddOutgoingMessage(new OutgoingMessage(new AcknowledgeMessage(acknowledge4Result).Message, false, 0));

                    reception.State = ReceptionState.Responding;

                    // Every item receives the single message-level PatientId; ResultMU is not
                    // passed on, and null goes in its place.
                    results = fullResult.Items.ConvertAll(ri => new ResultItem(fullResult.PatientId, 
                                                                                ri.ManufacturerDefinedTestCode, 
                                                                                ri.ResultValue, 
                                                                                null, 
                                                                                this.DeviceId));

                    var saveItems = new List<ResultSaveItems>();

                    foreach (var res in results)
                    {
                        var resInfo = "PatientId = " + res.PatientId.ToString() + "; TestID = " + res.TestId.ToString() + "; ResultValue = " + res.Result.ToString();

                        saveItems.Add(new ResultSaveItems(res.PatientId.ToString(), res.TestId.ToString(), res.Result.ToString(), "", true));
                    }

                    break;
                // Acknowledgements, query acknowledgements and orders from the analyser get no
                // reply and leave the state unchanged.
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

    /// <summary>
    /// Adds nothing to the HL7 ReceptionBase; both constructors forward their arguments unchanged.
    /// </summary>
    internal class YhloiFlash1200Reception : protocols.HL7.ReceptionBase
    {
        public YhloiFlash1200Reception(MessageAttributes attributes) : base(attributes)
        {
        }

        public YhloiFlash1200Reception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        {
        }
    }
}
