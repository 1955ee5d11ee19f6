/*
 * Converts a reception from this instrument into result items and queues no outgoing messages.
 * Full messages are parsed into typed outputs after any preloaded ones. Each Result is paired with
 * the nearest earlier Patient record, whose PatientId forms a ResultItem together with the test
 * code, value, qualitative value and DeviceId. The reception then ends Complete, or fails when
 * results arrive without any Patient.
 */
using FENRATRA.communication.messages.ClinitekAdvantus.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.communication.messages.ClinitekAdvantus.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }
        /// <summary>
        /// A cool-down of 10, against 5000 in the other instrument's processor.
        /// </summary>
        public int CoolDownTimerInterval => 10;

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            // The list is the reception's ManualOutputs when that is set, so parsed outputs are
            // appended after any preloaded entries.
            List<IOutput> outputs = (reception as ReceptionBase).ManualOutputs ?? new List<IOutput>();

            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
            {
                // Lines too short for the base constructor to strip leave Message unset and are
                // skipped by the check below.
                MessageBase<OutputBase> messageBase = new MessageBase<OutputBase>(m.Content);
                if (messageBase.Message != null)
                {
                    // There is no query case, so a Q record falls to default like any other
                    // unknown type.
                    switch (messageBase.TryParse()?.RecordTypeId)
                    {
                        case "H":
                            outputs.Add(new HeaderMessage(messageBase).TryParse());
                            break;
                        case "P":
                            outputs.Add(new PatientMessage(messageBase).TryParse());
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

            if (outputs.Any(m => m is Result))
            {
                // Results are known to exist here, so this fails only when no Patient was
                // received.
                if (!outputs.Any(m => m is Patient) || !outputs.Any(m => m is Result))
                {
                    return reception.Fail("No orders or results!");
                }

                // Each result is filed under the patient record before it.
                Patient patient = (Patient)outputs.First(m => m is Patient);
                List<IOutput> res = outputs.Where(m => m is Result).ToList();
                foreach (Result item in res)
                {
                    // A result before any Patient falls back to the first Patient; e.g. outputs H,
                    // P1, R, R, P2, R assign the results to P1, P1 and P2.
                    Patient itemPatient = (Patient)outputs.Take(outputs.IndexOf(item)).LastOrDefault(m => m is Patient) ?? patient;
                    results.Add(
                        new ResultItem(itemPatient.PatientId,
                        item.ManufacturerDefinedTestCode,
                        item.ResultValue,
                        item.ResultQualiValue,
                        DeviceId));
                }
            }

            // Receptions without results also end Complete, with an empty results list.
            reception.State = ReceptionState.Complete;
            return reception;
        }
        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            // Uses the E77 attributes preset, where the other processor builds default
            // MessageAttributes.
            return new ClinitekAdvantusReception(MessageAttributes.E77);
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            // Receptions cannot be started for a given patient on this instrument, so callers
            // always get an ArgumentException.
            throw new ArgumentException("Not applicable!");
        }
    }
}
