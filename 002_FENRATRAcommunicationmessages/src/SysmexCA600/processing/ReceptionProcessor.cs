/*
 * Turns a finished ASTM reception into result items. Every full message is parsed once to learn
 * its record type, then re-parsed by the matching typed message. The outputs, appended after any
 * manual outputs already on the reception, are searched for orders and results. Each result
 * becomes a ResultItem for the patient of its order. The reception is marked Complete unless
 * results exist without any order.
 */
using FENRATRA.communication.messages.DocUReaderASTM.processing;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace FENRATRA.communication.messages.SysmexCA600.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }
        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        #region Methods
        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();

            // When ManualOutputs is set, that same list is appended to rather than copied.
            var info = ((ReceptionBase)reception).ManualOutputs ?? new List<IOutput>();

            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
            {
                var msg = new MessageBase<Output.OutputBase>(m.Content);
                if (msg.Message != null)
                {
                    var pm = msg.TryParse();
                    // A failed parse gives null and falls to default, as do P records, so the
                    // patient ID is read only from order records.
                    switch (pm?.RecordTypeId)
                    {
                        case "H":
                            // A typed TryParse can return null; such entries stay in info but
                            // never match the is checks below.
                            info.Add(new HeaderMessage(msg).TryParse());
                            break;

                        case "O":
                            info.Add(new OrderMessage(msg).TryParse());
                            break;

                        case "R":
                            info.Add(new ResultMessage(msg).TryParse());
                            break;

                        case "L":
                            info.Add(new TerminatorMessage(msg).TryParse());
                            break;
                        default:
                            Console.WriteLine("Other type");
                            break;
                    }
                }
            });

            if (info.Any(m => m is Output.Result))
            {
                // Results without any order fail the reception; when there are no results at all,
                // processing skips straight to completion.
                if (!info.Any(m => m is Output.Order) || !info.Any(m => m is Output.Result))
                    return reception.Fail("No orders or results!");

                // Every result is attributed to the patient ID of the order before it.
                Output.Order order = (Output.Order)info.First(m => m is Output.Order);
                var orderres = info.Where(m => m is Output.Result).ToList();

                foreach (var oRes in orderres)
                {
                    // Takes the last order before this result, or the first order overall when
                    // none precedes it, e.g. [R1, O(p1), R2] assigns p1 to both.
                    Output.Order itemOrder = (Output.Order)info.Take(info.IndexOf(oRes)).LastOrDefault(m => m is Output.Order) ?? order;
                    results.Add(new ResultItem(itemOrder.PatientId, ((Output.Result)oRes).ManufacturerDefinedTestCode, ((Output.Result)oRes).ResultValue, "", DeviceId));
                }

                List<ResultSaveItems> resultSaveItems = new List<ResultSaveItems>();
                foreach (var item in results)
                {
                    string msg = "PatientId = " + item.PatientId.ToString() + "; TestID = " + item.TestId.ToString()
                                 + "; ResultValue = " + item.Result.ToString();
                    string resultValue = item.Result.ToString();
                    // Replacements are applied in order and case-sensitively, e.g. "neg" becomes
                    // "NEGATIV" and "norm" becomes "NORMAL".
                    resultValue = resultValue.Replace("neg", "NEGATIV");
                    resultValue = resultValue.Replace("-", "NEGATIV");
                    resultValue = resultValue.Replace("pos", "POZITIV");
                    resultValue = resultValue.Replace("norm", "NORMAL");
                    resultSaveItems.Add(new ResultSaveItems(item.PatientId.ToString(), item.TestId.ToString(), resultValue, "", false));
                }
            }

            reception.State = ReceptionState.Complete;
            return reception;
        }

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            // New receptions are DocuReaderReception instances with a fresh MessageAttributes.
            return new DocuReaderReception(new MessageAttributes());
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            // Patient-specific receptions are not supported and always throw.
            throw new ArgumentException("Not applicable!");
        }
        #endregion
                                                                            
        public int CoolDownTimerInterval { get { return 10; } }
    }
}
