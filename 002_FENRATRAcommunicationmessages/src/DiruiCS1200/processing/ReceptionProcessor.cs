/*
 * Parses a DiruiCS1200 transmission into ResultItem objects. Process wraps each full message,
 * reads its record type from the first field and hands it to the matching header, patient, order,
 * result or terminator parser. The parsed records are collected in arrival order. Each result is
 * then paired with the nearest order above it and reported with that order's patient id.
 * DiruiCS1200Reception supplies the reception; when built with a patient id, it is seeded with a
 * header and a query record.
 */
using FENRATRA.common;
using FENRATRA.communication.messages.DiruiCS1200.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Collections.Generic;
using System.Linq;
using Result = FENRATRA.communication.messages.DiruiCS1200.Output.Result;

namespace FENRATRA.communication.messages.DiruiCS1200.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }
        /// <inheritdoc />
        public int CoolDownTimerInterval => 5000;

        /// <inheritdoc />
        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            reception.ClearOutgoingMessages();

            #region Parse message
            // For a reception built with a patient id, ManualOutputs already holds a header and a
            // query, and the parsed records are appended after them in that same list.
            List<IOutput> outputs = ((ReceptionBase)reception).ManualOutputs ?? new List<IOutput>();
            reception.Messages
                .Where(m => m.Type == MessageType.FullMessage)
                .ToList()
                .ForEach(m =>
                {
                    // The wrapper is parsed once only to read the record type; the type-specific
                    // parser then reads the same text again.
                    MessageBase<OutputBase> wrapper = new MessageBase<OutputBase>(m.Content);
                    if (wrapper.Message != null)
                    {
                        // A failed parse gives a null type and, like an unknown type, falls to the
                        // default branch, so that message is dropped.
                        switch (wrapper.TryParse()?.RecordTypeId)
                        {
                            case "H":
                                outputs.Add(new HeaderMessage(wrapper).TryParse());
                                break;
                            case "P":
                                outputs.Add(new PatientMessage(wrapper).TryParse());
                                break;
                            case "O":
                                outputs.Add(new OrderMessage(wrapper).TryParse());
                                break;
                            case "R":
                                outputs.Add(new ResultMessage(wrapper).TryParse());
                                break;
                            case "L":
                                outputs.Add(new TerminatorMessage(wrapper).TryParse());
                                break;
                            default:
                                Console.WriteLine("Other type");
                                break;
                        }
                    }
                });
            #endregion

            // With no result record, for example only a header and a terminator, no pairing
            // happens and the reception still completes with an empty results list.
            if (outputs.Any(m => m is Result))
            {
                // Inside this branch a result is known to exist, so a failure here means no order
                // was parsed.
                if (!outputs.Any(m => m is Order) || !outputs.Any(m => m is Result))
                {
                    return reception.Fail("No orders or results!");
                }

                List<IOutput> res = outputs.Where(m => m is Result).ToList();
                foreach (Result r in res)
                {
                    int resIndex = outputs.IndexOf(r);
                    Order relatedOrder = null;
                    // The scan runs back to index 0, so with outputs H, O, R the order at index 1
                    // is checked.
                    for (int i = resIndex -1; i >= 0; i--)
                    {
                        if (outputs[i] is Order o)
                        {
                            relatedOrder = o;
                            break;
                        }
                    }

                    // A result with no order above it, for example R before any O, is logged and
                    // left out of results.
                    if (relatedOrder != null)
                    {
                        results.Add(new ResultItem(relatedOrder.PatientId, r.ManufacturerDefinedTestCode,
                            r.ResultValue, "", DeviceId));
                    }
                    else
                    {
                        Logger.Info($"Matching order not found for {r.ManufacturerDefinedTestCode} and {r.ResultValue}!");
                    }
                }
            }

            reception.State = ReceptionState.Complete;
            return reception;
        }

        /// <summary>
        /// Builds a reply header that reuses the received header's delimiters and carries the given
        /// sequence number.
        /// </summary>
        private HeaderMessage GetHostHeader(int sequence, Header receivedHeader)
        {
            Header res = new Header
            {
                Sequence = sequence,
                InstrumentId = "FENRATRA",
                ProcessingId = "P",
                Delimiters = receivedHeader.Delimiters
            };
            return new HeaderMessage(res);
        }

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            // Without a patient id, checksums are marked irrelevant; the patient-id overload keeps
            // the default MessageAttributes.
            return new DiruiCS1200Reception(new MessageAttributes {ChecksumIsRelevant = false});
        }
        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            return new DiruiCS1200Reception(patientId, new MessageAttributes());
        }

        /// <inheritdoc />
        public IReceptionBase Process(string patientId, IReceptionBase reception)
        {
            throw new NotImplementedException();
        }
    }

    internal class DiruiCS1200Reception : ReceptionBase
    {
        public DiruiCS1200Reception(MessageAttributes attributes) : base(attributes)
        {
        }

        public DiruiCS1200Reception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        {
            // These two records come before everything that Process parses for this reception.
            ManualOutputs = new List<IOutput>
            {
                new Liason.Output.Header{Delimiters = @"\^&"},
                new Liason.Output.Query{PatientId = patientId}
            };
        }
    }
}
