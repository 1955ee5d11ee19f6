/*
 * Turns a completed reception from the analyser into either a reply to a host query or a list of
 * results. Process wraps each full message in MessageBase and reads its record type. It then
 * re-parses the message with the matching typed class and appends the typed record to one outputs
 * list. A query in that list starts a reply sequence queued on the reception; otherwise result
 * records become ResultItem entries tied to order patient IDs, and anything else fails the
 * reception.
 */
using FENRATRA.communication.messages.OblerelnDorviniaDxH690T.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.communication.messages.OblerelnDorviniaDxH690T.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {

        public int DeviceId { get; set; }


        #region  IReceptionProcessor

        public int CoolDownTimerInterval { get { return 10; } }

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            // When ManualOutputs is set, parsed records are appended to that same list rather than
            // to a copy.
            var outputs = ((ReceptionBase)reception).ManualOutputs
                ?? new List<IOutput>();

            var messages = reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList();
            messages.ForEach(m =>
            {
                // The raw-string constructor drops the first character and the last six; content
                // of seven characters or fewer leaves Message unset, and the frame is skipped.
                var message = new MessageBase<OutputBase>(m.Content);
                if (message.Message != null)
                {
                    // This first parse only reads the type letter; an unrecognised or unparsable
                    // frame yields a null key and goes to the default branch.
                    switch (message.TryParse()?.RecordTypeId)
                    {
                        case "H"://header
                            outputs.Add(new HeaderMessage(message).TryParse());
                            break;
                        case "Q"://query message
                            outputs.Add(new QueryMessage(message).TryParse());
                            break;
                        case "O"://order
                            outputs.Add(new OrderMessage(message).TryParse());
                            break;
                        case "R":
                            outputs.Add(new ResultMessage(message).TryParse());
                            break;
                        case "L":
                            outputs.Add(new TerminatorMessage(message).TryParse());
                            break;
                        default:
                            Console.WriteLine("Other type");
                            break;
                    }
                }
            });

            // A query takes priority: results arriving in the same reception are not turned into
            // ResultItems.
            if (outputs.Any(m => m is Output.Query))
            {
                // Each outgoing record is numbered by pre-incrementing modulo 7, so header,
                // patient, order and terminator get 1, 2, 3 and 4.
                var frameSequence = 0;
                reception.AddOutgoingMessage(new OutgoingMessage("\u0005"));
                // A query reception must contain a header record, since First throws otherwise;
                // the reply reuses that header's delimiters.
                reception.AddOutgoingMessage(new OutgoingMessage(GetHostHeader((frameSequence = ++frameSequence % 7), (Header)outputs.First(m => m is Header)).Message));
                var testcode = ((Query)outputs.First(m => m is Query)).PatientId;
                var resultat = LoadData4Querry.LoadPatientAndQueryData(
                    new PatientDataForOrder() { PatientId = testcode,
                        AnalyserId = DeviceDataManager.CurrentDeviceData.DeviceId }, OnQueryReceivedHandler);
                // Failing here leaves the ENQ and header already queued on the reception.
                if (resultat == null)
                {
                    reception.Fail("No patient data available!");
                    return reception;
                }
                reception.PatientData = resultat.PatientData;
                reception.AddOutgoingMessage(new OutgoingMessage(new PatientMessage(reception.PatientData, frameSequence = ++frameSequence % 7).Message));

                var s = resultat.QuerryAnalysis.TestCodes;
                var q = "CBC";
                // The panel code is chosen by precedence: any of RET, RET#, MRV or IRF selects CDR
                // even when the CD set also matches. For example, codes with both RET and NE give
                // CDR, and with neither set present it stays CBC.
                if (s.Contains("RET") || s.Contains("RET#") || s.Contains("MRV") || s.Contains("IRF"))
                {
                    q = "CDR";
                }
                else
                {
                    if (s.Contains("MDW") || s.Contains("NRBC#") || s.Contains("NRBC") || s.Contains("BA#") || s.Contains("EO#") || s.Contains("MO#") || s.Contains("LY#") || s.Contains("NE#") || s.Contains("BA") || s.Contains("EO") || s.Contains("MO") || s.Contains("LY")
                        || s.Contains("NE"))
                    {
                        q = "CD";
                    }
                }
                var ordNo = 1;

                var probeType = resultat.ProbeType;
                reception.AddOutgoingMessage(new OutgoingMessage(new OrderMessage(reception.PatientData.ReceptionID, frameSequence = ++frameSequence % 7, q, probeType, ordNo++).Message));
                reception.AddOutgoingMessage(new OutgoingMessage(new TerminatorMessage(frameSequence = ++frameSequence % 7).Message));
                reception.AddOutgoingMessage(new OutgoingMessage("\u0004", false));
                reception.State = ReceptionState.Responding;
            }
            else if (outputs.Any(m => m is Output.Result))
            {
                // Results are accepted only alongside an order. Every result is filed under the
                // PatientId of the order before it.
                if (outputs.Any(m => m is Output.Order) && outputs.Any(m => m is Output.Result))
                {
                    var order = (Order)outputs.First(m => m is Order);
                    var resultMessages = outputs.Where(m => m is Output.Result).ToList();
                    foreach (Result rt in resultMessages)
                    {
                        // A result with no order before it falls back to the first order, so [R1,
                        // O(P1), R2, O(P2), R3] files R1 and R2 under P1 and R3 under P2.
                        Order itemOrder = (Order)outputs.Take(outputs.IndexOf(rt)).LastOrDefault(m => m is Order) ?? order;
                        results.Add(new ResultItem(itemOrder.PatientId, rt.ManufacturerDefinedTestCode, rt.ResultValue, "", DeviceId));
                    }
                }
                else
                {
                    // Reached when results came without any order record.
                    return reception.Fail("No orders or results!");
                }
                reception.State = ReceptionState.Complete;
            }
            else
            {
                return reception.Fail("No orders or results!");
            }
            return reception;
        }


        /// <summary>
        /// message header initiates communication on both sides of interface in half-duplex format. Serves to delimit records and identify the delimiter definition record
        /// </summary>
        /// <param name="sequence"></param>
        /// <param name="receivedHeader"></param>
        /// <returns></returns>
        private HeaderMessage GetHostHeader(int sequence, Header receivedHeader)
        {
            // Only Sequence and the instrument's Delimiters reach the formatted header; sequence 1
            // gives a record starting "1H|".
            return new HeaderMessage(new Header() { Sequence = sequence, InstrumentId = "FENRATRA", ProcessingId = "P", Delimiters = receivedHeader.Delimiters });
        }



        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return new OblerelnDorviniaDxH690TReception(new MessageAttributes());
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            // Patient-specific receptions are not supported here; the call always throws.
            throw new ArgumentException("Not applicable!");
        }
        #endregion
    }


    class OblerelnDorviniaDxH690TReception : ReceptionBase
    {
        #region Public constructors

        public OblerelnDorviniaDxH690TReception(MessageAttributes attributes)
            : base(attributes)
        { }

        public OblerelnDorviniaDxH690TReception(string patientId, MessageAttributes attributes)
            : base(patientId, attributes)
        { }
        #endregion
    }
}
