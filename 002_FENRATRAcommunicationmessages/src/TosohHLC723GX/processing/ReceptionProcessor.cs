/*
 * Turns a finished TosohHLC723GXReception into exactly one ResultItem with test code "Hb1C". Its
 * value and patient id are cut from fixed character offsets of the full messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.TosohHLC723GX.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }
        public int CoolDownTimerInterval
        {
            get { return 10; }
        }

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return (IReceptionBase)new TosohHLC723GXReception();
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            return (IReceptionBase)new TosohHLC723GXReception();
        }

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            List<IOutput> outputObjects = new List<IOutput>();

            // These defaults survive when no message is long enough, so an empty reception still
            // yields ("0", "Hb1C", "").
            string patientId = "0";
            string Hb1CResult = "";

            reception.Messages.Where((m) => m.Type == MessageType.FullMessage).ToList().ForEach((m) =>
            {
                string rawMessageText = m.Content.Message;
                if (rawMessageText == null)
                    return;

                // Takes up to six characters from offset 49 and removes their spaces. A
                // 52-character text gives only the three characters at 49 to 51; Min keeps
                // Substring in range.
                if (rawMessageText.Length > 49)
                {
                    string begMsg2 = rawMessageText.Substring(49, Math.Min(6, rawMessageText.Length - 49));
                    Hb1CResult = begMsg2.Replace(" ", "");
                }

                // Same rule for up to ten characters at offset 156; later messages overwrite both
                // values.
                if (rawMessageText.Length > 156)
                {
                    patientId = rawMessageText.Substring(156, Math.Min(10, rawMessageText.Length - 156)).Replace(" ", "");
                    patientId = patientId.Replace(" ", "");
                }
            });

            reception.State = ReceptionState.Complete;

            // Added after the loop, so exactly one item is produced per call.
            results.Add(new ResultItem(patientId, "Hb1C", Hb1CResult, "", DeviceId));

            return reception;
        }
    }
}
