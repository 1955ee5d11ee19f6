/*
 * Handles one ASTM reception per call and looks at its first message only. For a query, the
 * message is parsed and the OnQueryReceivedHandler subscriber supplies patient data and test
 * codes. The reply is queued as ENQ, STX, the order message, ETX and EOT, and the reception is
 * then marked Responding. A result is parsed here line by line into ResultItem objects stamped
 * with DeviceId and handed back through the out list. Other message types queue nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.communication.messages.MaglumiX8ASTM.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        /// <summary>
        /// Stamped onto every result item this processor produces.
        /// </summary>
        public int DeviceId { get; set; }

        public int CoolDownTimerInterval { get => 10; }

        /// <summary>
        /// Raised synchronously for each query, and its return value is used directly. With no
        /// subscriber, the invocation throws NullReferenceException, which Process does not catch.
        /// </summary>
        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        public IReceptionBase GetNewReception()
        {
            return new MaglumiX8ASTMReception(new protocols.ASTM_OB.MessageAttributes());
        }

        public IReceptionBase GetNewReception(string patientId)
        {
            return new MaglumiX8ASTMReception(patientId, new protocols.ASTM_OB.MessageAttributes());
        }

        public IReceptionBase Process(IReceptionBase reception, out List<ResultItem> results)
        {
            // Set first so the out list is non-null on every return path, including failures.
            results = new List<ResultItem>();
            // Clearing first means the queue holds only replies built in this call.
            reception.ClearOutgoingMessages();
            IMessage message = reception.Messages.FirstOrDefault();

            if (message == null)
            {
                reception.Fail("No message in the reception!");
                return reception;
            }



            switch (message.Type)
            {
                case MessageType.FullQuery:
                    // TryParse can return null; the reception is then failed.
                    Output.Query query = new QueryMessage(message.Raw).TryParse();
                    if (query == null)
                    {
                        reception.Fail("The query message could not be parsed!");
                        return reception;
                    }

                    // ASCII ENQ then STX open the reply, and ETX and EOT after the order close it,
                    // so the five messages must be queued in this order.
                    reception.AddOutgoingMessage(new OutgoingMessage(((char)5).ToString(), true));
                    reception.AddOutgoingMessage(new OutgoingMessage(((char)2).ToString(), true));
                    string patientId = query.PatientId;

                    PatientDataForOrder patientData = OnQueryReceivedHandler(new PatientDataForOrder()
                    {
                        PatientId = query.PatientId,
                        BarcodeId = query.PatientId
                    });


                    reception.PatientData = patientData.PatientData;
                    // OrderMessage converts ProbeType to an integer, so a non-numeric value throws
                    // FormatException out of this method.
                    reception.AddOutgoingMessage(new OutgoingMessage(new OrderMessage(reception.PatientData, query, patientData.QuerryAnalysis.TestCodes, patientData.ProbeType).Message, true));
                    reception.AddOutgoingMessage(new OutgoingMessage(((char)3).ToString(), true));
                    reception.AddOutgoingMessage(new OutgoingMessage(((char)4).ToString(), true));

                    reception.State = ReceptionState.Responding;
                    break;
                case MessageType.FullResult:

                    results = new List<ResultItem>();
                    string[] messageLines = message.Raw.Split(new string[] { "\r" }, StringSplitOptions.None);
                    string patientIdNubmer = "0";

                    foreach (string messageLine in messageLines)
                    {
                        if (messageLine.Contains("|"))
                        {
                            string[] splittedMessageheader = messageLine.Split('|');
                            // The patient id starts as field 2 of the first O record, and each
                            // O record sets it for the R records after it. Without one, it stays "0".
                            if (splittedMessageheader[0] == "O")
                            {
                                patientIdNubmer = splittedMessageheader[2];
                                break;
                            }
                        }
                    }

                    string[] secondMessageLines = message.Raw.Split(new string[] { "\r" }, StringSplitOptions.None);
                    foreach (string messageLine in secondMessageLines)
                    {
                        if (messageLine.Contains("|"))
                        {
                            string[] splittedMessageheader = messageLine.Split('|');
                            if (splittedMessageheader[0] == "O")
                            {
                                patientIdNubmer = splittedMessageheader[2];
                            }
                            if (splittedMessageheader[0] == "R")
                            {
                                string[] testCodes = splittedMessageheader[2].Split('^');
                                // After "O|1|S7", the line "R|1|^^^TSH|2.5|mIU/L" adds an item for
                                // S7 with code TSH, value 2.5, unit mIU/L and this DeviceId. A
                                // short R line throws an index error that is not caught here.
                                results.Add(new ResultItem(patientIdNubmer, testCodes[3], splittedMessageheader[3], "", splittedMessageheader[4], DeviceId));
                            }
                        }
                    }

                    break;
                // ACK, QCK and order messages produce no replies or results, and the reception
                // comes back with an empty outgoing queue.
                case MessageType.HL7ACK:
                    break;
                case MessageType.HL7QCK:
                    break;
                case MessageType.FullOrder:
                    break;
            }

            return reception;
        }

        public IReceptionBase Process(string patientId, IReceptionBase reception)
        {
            throw new NotImplementedException();
        }
    }
}
