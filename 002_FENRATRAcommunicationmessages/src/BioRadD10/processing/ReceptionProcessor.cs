/*
 * Turns a finished exchange with the instrument into either a host reply or a list of results.
 * Process parses each full message into typed outputs, which are appended after any outputs the
 * reception preloaded. If a Query is among them, it queues ENQ, a host header, a query, a
 * terminator and EOT and marks the reception Responding. Otherwise it maps each Result to the
 * patient id of its preceding Order and marks the reception Complete.
 */
using FENRATRA.communication.messages.BioRadD10.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.communication.messages.BioRadD10.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }
        /// <summary>
        /// Fixed at 5000, against 10 in the other instrument's processor.
        /// </summary>
        public int CoolDownTimerInterval => 5000;

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            // Cleared first so that only the reply built in this pass is queued.
            reception.ClearOutgoingMessages();
            // Preloaded outputs come first, so a patient-started reception already holds a Header
            // and a Query before any parsing; this is the reception's own list, and parsed outputs
            // are appended to it.
            List<IOutput> outputs = (reception as ReceptionBase).ManualOutputs ?? new List<IOutput>();

            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
            {
                // The generic base strips framing from the raw content and reads the record type;
                // the matching subclass then parses the same Message again through its copy
                // constructor.
                MessageBase<OutputBase> messageBase = new MessageBase<OutputBase>(m.Content);
                if (messageBase.Message != null)
                {
                    // A null parse or unknown type falls to default; a subclass parser can still
                    // return null, and that null is added to outputs as it is.
                    switch (messageBase.TryParse()?.RecordTypeId)
                    {
                        case "H":
                            outputs.Add(new HeaderMessage(messageBase).TryParse());
                            break;
                        case "P":
                            outputs.Add(new PatientMessage(messageBase).TryParse());
                            break;
                        case "Q":
                            outputs.Add(new QueryMessage(messageBase).TryParse());
                            break;
                        case "O":
                            outputs.Add(new OrderMessage(messageBase).TryParse());
                            break;
                        case "R":
                            outputs.Add(new ResultMessage(messageBase).TryParse());
                            break;
                        case "L":
                            outputs.Add(new TerminatorMessage(messageBase).TryParse());
                            break;
                        default:
                            Console.WriteLine("Other type");
                            break;
                    }
                }
            });

            // Sequence numbers wrap with % 7 after the increment, so the reply records get 1, 2
            // and 3, and a seventh would get 0.
            int workingSeq = 0;
            if (outputs.Any(m => m is Query))
            {
                // The reply opens with ENQ and closes with EOT, the only entry created with the
                // flag false.
                reception.AddOutgoingMessage(new OutgoingMessage(AsciiCodes.ENQ.ToString(), true));

                // First throws when no Header is present; with a preloaded reception this finds
                // the preset Header ahead of any received one.
                Header receivedHeader = (Header)outputs.First(m => m is Header);

                // The host header takes sequence 1 and reuses the delimiters of that Header.
                reception.AddOutgoingMessage(new OutgoingMessage(GetHostHeader(++workingSeq%7, receivedHeader).Message, true));
                // Only the first Query's patient id is echoed, so several queries in one reception
                // still get a single reply.
                string patientId = ((Query)outputs.First(m => m is Query)).PatientId;
                reception.AddOutgoingMessage(new OutgoingMessage(new QueryMessage(patientId, ++workingSeq%7).Message, true));
                reception.AddOutgoingMessage(new OutgoingMessage(new TerminatorMessage(++workingSeq % 7).Message, true));
                reception.AddOutgoingMessage(new OutgoingMessage(AsciiCodes.EOT.ToString(), false));
                reception.State = ReceptionState.Responding;
                // Returning here skips result handling even when results were received in the same
                // reception.
                return reception;
            }

            if (outputs.Any(m => m is Result))
            {
                // Results are known to exist here, so this fails only when no Order was received.
                if (!outputs.Any(m => m is Order) || !outputs.Any(m => m is Result))
                {
                    return reception.Fail("No orders or results!");
                }

                // Each result goes to the patient id of the order before it; no qualitative value is sent.
                Order order = (Order)outputs.First(m => m is Order);
                List<IOutput> res = outputs.Where(m => m is Result).ToList();
                foreach (Result item in res)
                {
                    // The nearest Order before the result in outputs wins, and the first Order is
                    // the fallback; e.g. outputs H, O1, R, O2, R send the results to O1 and O2.
                    Order itemOrder = (Order)outputs.Take(outputs.IndexOf(item)).LastOrDefault(m => m is Order) ?? order;
                    results.Add(
                        new ResultItem(itemOrder.PatientId,
                        item.ManufacturerDefinedTestCode,
                        item.ResultValue,
                        "",
                        DeviceId));
                }
            }

            // Receptions with neither a query nor results also end Complete, with an empty results
            // list.
            reception.State = ReceptionState.Complete;
            return reception;
        }
        /// <summary>
        /// The host header is identified as FENRATRA with processing id P.
        /// </summary>
        private HeaderMessage GetHostHeader(int sequence, Header receivedHeader)
        {
            // The sequence arrives already reduced modulo 7, and the copied delimiters match those
            // of the Header found by Process.
            return new HeaderMessage(new Header
            {
                Sequence = sequence,
                InstrumentId = "FENRATRA",
                ProcessingId = "P",
                Delimiters = receivedHeader.Delimiters
            });
        }
        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            // Both overloads set WaitBeforeSendingNext to 4000 on a reception with default
            // MessageAttributes.
            return new BioRadD10Reception(new MessageAttributes()) { WaitBeforeSendingNext = 4000 };
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            return new BioRadD10Reception(patientId, new MessageAttributes()) { WaitBeforeSendingNext = 4000 };
        }
    }
}
