/*
 * Handles one ASTM exchange with this analyser. Each full message is parsed once generically to
 * read its record type, then again by the matching typed message, and the outputs are appended to
 * any manual outputs already on the reception. If any output is a query, a reply is queued: ENQ,
 * header, patient, one order whose test code is derived from the requested codes, terminator and
 * EOT, and the reception is set to Responding. Otherwise, results are paired with the order before
 * them; results without any order fail the reception, and the rest end Complete.
 */
using FENRATRA.communication.messages.Yumizen550EBi.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace FENRATRA.communication.messages.Yumizen550EBi.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {

        public int DeviceId { get; set; }

        public int CoolDownTimerInterval
        {
            get { return 10; }
        }

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        /// <summary>
        /// Explicit interface implementations like this one can be called only through an
        /// IReceptionProcessor reference.
        /// </summary>
        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();

            // The cast throws if the reception is not an ASTM ReceptionBase. When ManualOutputs is
            // set, that same list is extended in place.
            var outputs = ((ReceptionBase)reception).ManualOutputs ?? new List<IOutput>();

            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
            {
                MessageBase<OutputBase> mbBase = new MessageBase<OutputBase>(m.Content);

                if (mbBase.Message != null)
                {
                    // A null generic parse gives a null type, which falls to the default branch. A
                    // typed parse that returns null still adds null, which matches none of the
                    // later type tests.
                    switch (mbBase.TryParse()?.RecordTypeId)
                    {
                        case "H":
                            outputs.Add(new HeaderMessage(mbBase).TryParse());
                            break;
                        case "Q":
                            outputs.Add(new QueryMessage(mbBase).TryParse());
                            break;
                        case "O":
                            outputs.Add(new OrderMessage(mbBase).TryParse());
                            break;
                        case "R":
                            outputs.Add(new ResultMessage(mbBase).TryParse());
                            break;
                        case "L":
                            outputs.Add(new TerminatorMessage(mbBase).TryParse());
                            break;
                        default:
                            Console.WriteLine("Other type");
                            break;
                    }
                }
            });

            if (outputs.Any(m => m is Query))
            {
                int sequence = 0;

                // Enquiry
                reception.AddOutgoingMessage(new OutgoingMessage(((char)0x05).ToString(), true, 0));

                // First throws InvalidOperationException if no Header was parsed, and nothing in
                // this method catches it. The sequence numbers run 1 to 4 across header, patient,
                // order and terminator.
                var host_header = GetHostHeader((++sequence) % 7, outputs.First(m => m is Header) as Header);

                // Send host info
                reception.AddOutgoingMessage(new OutgoingMessage(host_header.Message, true, 0));

                // When the query did not set a patient id, this is the ALL default.
                var patientId = (outputs.First(m => m is Query)as Query).PatientId;

                // The device id comes from DeviceDataManager, not this processor's DeviceId
                // property. A null result fails the reception after the ENQ and header are already
                // queued.
                var patientAndQueryData = LoadData4Querry.LoadPatientAndQueryData(new PatientDataForOrder() { PatientId = patientId, AnalyserId = DeviceDataManager.CurrentDeviceData.DeviceId }, OnQueryReceivedHandler);

                if (patientAndQueryData == null)
                {
                    reception.Fail("No patient data available!");
                    return reception;
                }
                else
                {
                    reception.PatientData = patientAndQueryData.PatientData;
                }

                var testCodes = patientAndQueryData.QuerryAnalysis.TestCodes;

                // Send patient info
                reception.AddOutgoingMessage(new OutgoingMessage(new PatientMessage(reception.PatientData, (++sequence) % 7).Message, true, 0));


                var testCodeSequence = patientAndQueryData.QuerryAnalysis.TestCodes;
                string testCode = "";
                // Contains is an exact match, and a differential code replaces CBC with DIF. ESR
                // is appended after a backslash when CBC or DIF is already set, otherwise on its
                // own. For example, ["WBC","ESR"] gives "^^^CBC\^^^ESR", ["NEU%"] gives "^^^DIF",
                // ["ESR"] gives "^^^ESR", and none of these codes gives an empty string.
                if (testCodeSequence.Contains("WBC") || testCodeSequence.Contains("RBC") ||
                         testCodeSequence.Contains("HGB") || testCodeSequence.Contains("HCT") ||
                         testCodeSequence.Contains("MCV") || testCodeSequence.Contains("PLT"))
                {
                    testCode = "^^^CBC";
                }

                if (testCodeSequence.Contains("LYM#") || testCodeSequence.Contains("LYM%") ||
                         testCodeSequence.Contains("MON#") || testCodeSequence.Contains("MON%") ||
                         testCodeSequence.Contains("NEU#") || testCodeSequence.Contains("NEU%") ||
                         testCodeSequence.Contains("EOS#") || testCodeSequence.Contains("EOS%") ||
                         testCodeSequence.Contains("BAS#") || testCodeSequence.Contains("BAS%"))
                {
                    testCode = "^^^DIF";
                }

                if (testCodeSequence.Contains("ESR"))
                {
                    if (testCode == "^^^CBC" || testCode == "^^^DIF")
                        testCode += @"\^^^ESR";
                    else
                        testCode += @"^^^ESR";
                }

                string specimenType = patientAndQueryData.ProbeType;
                // The post-increment passes 1 to the order.
                int testOrder = 1;

                // Send order
                reception.AddOutgoingMessage(new OutgoingMessage(new OrderMessage(
                    reception.PatientData.ReceptionID, (++sequence) % 7, testCode, specimenType, testOrder++).Message, true, 0));

                // Terminator

                reception.AddOutgoingMessage(new OutgoingMessage(new TerminatorMessage((++sequence) % 7).Message, true, 0));

                // Transmission end
                reception.AddOutgoingMessage(new OutgoingMessage(((char)0x04).ToString(), false, 0));

                // The method returns here, so a query reception never reaches the Complete
                // assignment below.
                reception.State = ReceptionState.Responding;

                return reception;
            }
            else if (outputs.Any(m => m is Result))
            {
                // Inside this branch, results are known to exist, so the reception fails only when
                // no Order was parsed.
                if (!(outputs.Any(m => m is Order) && outputs.Any(m => m is Result)))
                {
                    return reception.Fail("No orders or results!");
                }

                // Each result is attributed to the patient of the order before it, even when
                // several orders are present.
                var order = (Order)outputs.First(m => m is Order);

                var resultMessages = outputs.Where(m => m is Result).ToList();

                foreach(Result resultMessage in resultMessages)
                {
                    // For outputs [H, O(p1), R, R, O(p2), R, L], the first two results get p1 and
                    // the third gets p2. A result placed before every order falls back to the
                    // first order.
                    Order itemOrder = (Order)outputs.Take(outputs.IndexOf(resultMessage)).LastOrDefault(m => m is Order) ?? order;
                    results.Add(new ResultItem(itemOrder.PatientId, resultMessage.ManufacturerDefinedTestCode, resultMessage.ResultValue, "", this.DeviceId));
                }
            }

            // Reached when results were converted, and also when there was neither a query nor a
            // result; results then stays empty.
            reception.State = ReceptionState.Complete;

            return reception;
        }

        /// <summary>
        /// Only the delimiters are taken from the analyser's header; the instrument id and
        /// processing id are fixed. A null received header throws.
        /// </summary>
        private HeaderMessage GetHostHeader(int sequence, Header receivedHeader)
        {
            var header = new Header()
            {
                Sequence = sequence,
                InstrumentId = "FENRATRA",
                ProcessingId = "P",
                Delimiters = receivedHeader.Delimiters
            };

            return new HeaderMessage(header);

        }

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return new Yumizen550EBiReception(new protocols.ASTM.MessageAttributes());
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            // Patient-specific receptions are not supported here; this overload always throws.
            throw new ArgumentException("Not applicable!");
        }
    }

    /// <summary>
    /// Adds nothing to the ASTM ReceptionBase; both constructors forward their arguments unchanged.
    /// </summary>
    internal class Yumizen550EBiReception : ReceptionBase
    {
        public Yumizen550EBiReception(MessageAttributes attributes) : base(attributes)
        {
        }

        public Yumizen550EBiReception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        {
        }
    }
}
