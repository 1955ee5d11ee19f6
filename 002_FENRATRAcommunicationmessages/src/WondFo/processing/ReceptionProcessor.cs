/*
 * Turns a completed HL7 reception into result items, reading only its first message. A result
 * message is parsed from its raw text through ResultMessage, and each observation becomes a
 * ResultItem with the message's patient id and this processor's DeviceId. Other message types pass
 * through unchanged, and an empty reception or unparsable result is marked failed. New receptions
 * get default MessageAttributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENRATRA.communication.messages.protocols.HL7;
using FENRATRA.communication.messages.WondFo.Output;

namespace FENRATRA.communication.messages.WondFo.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        public int CoolDownTimerInterval => 10;

        public IReceptionBase GetNewReception() => new WondFoReception(new MessageAttributes());

        public IReceptionBase GetNewReception(string patientId) => new WondFoReception(patientId, new MessageAttributes());

        public IReceptionBase Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            // Any later messages in the reception are ignored.
            var message = reception.Messages.FirstOrDefault();

            if (message == null)
            {
                // Failed in place and returned as is; results stays the empty list.
                reception.Fail("No message in the reception!");
                return reception;
            }

            switch (message.Type)
            {
                case MessageType.FullQuery:
                    break;
                case MessageType.FullResult:
                    var m = new ResultMessage(message.Raw);
                    var result = m.TryParse();
                    // On a failed parse the reception is failed and results stays empty.
                    if (result == null)
                    {
                        reception.Fail("The result message could not be parsed!");
                        return reception;
                    }

                    var messageControlId = result.MessageControlId;
                    var acknowledge = new Acknowledge(messageControlId);

                    // One ResultItem per OBX item, in segment order, with null where the text
                    // processor passes quantitative text.
                    results = result.Items.ConvertAll(ri => new ResultItem(result.PatientId, ri.ManufacturerDefinedTestCode,
                        ri.ResultValue, null, DeviceId));

                    List<ResultSaveItems> itemListToLog = new List<ResultSaveItems>();
                    foreach (var item in results)
                    {
                        // Entries get an empty qualitative text and true as the last flag, unlike
                        // the text processor's false.
                        itemListToLog.Add(new ResultSaveItems(item.PatientId.ToString(), item.TestId.ToString(), item.Result.ToString(), "", true));
                    }

                    break;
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
