/*
 * Turns one received result text into four ResultItems. Process takes the last full message's text
 * and splits it on '|'. It fails the reception unless the layout check passes, then reads the
 * reception ID from field 5 and four name=value pairs. Each item is tagged with DeviceId, and the
 * reception is marked Complete.
 */
using FENRATRA.communication.messages.protocols.Text;
using System;
using System.Collections.Generic;
using System.Linq;
using ReceptionBase = FENRATRA.communication.messages.protocols.Text.ReceptionBase;

namespace FENRATRA.communication.messages.ErmaEl120.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }

        /// <summary>
        /// Fixed at 10; this processor offers no way to change it.
        /// </summary>
        public int CoolDownTimerInterval { get { return 10; } }

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        IReceptionBase IReceptionProcessor.GetNewReception() => new ErmaEl120Reception();

        /// <summary>
        /// The patient ID is ignored; both overloads return a new, empty reception.
        /// </summary>
        IReceptionBase IReceptionProcessor.GetNewReception(string patientId) => new ErmaEl120Reception();
        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            string receptionId = "0";
            results = new List<ResultItem>();

            List<IOutput> outputs = new List<IOutput>();
            string ReceivedText = "";
            // ForEach overwrites ReceivedText each time, so only the last full message counts.
            // With no full message, the empty text splits into one field and the check below
            // fails.
            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
            {
                ReceivedText= m.Content.Message;
            });
            // Text with fewer than 19 fields, or a value field without '=', fails the reception.
            string[] ReceivedOutput = ReceivedText.Split('|');
            if (ReceivedOutput.Length < 19 || !new[] { 8, 11, 14, 17 }.All(i => ReceivedOutput[i].Contains("=")))
                return reception.Fail("Malformed result message!");
            // Spaces are removed anywhere in the ID, not only at its ends.
            receptionId = ReceivedOutput[5].Replace(" ","");
            // Fields 8, 11, 14 and 17 hold "name=value", and the field after each is passed along
            // with it.
            results.Add(new ResultItem(receptionId, ReceivedOutput[8].Split('=')[0], ReceivedOutput[8].Split('=')[1].Replace(" ", ""), "", ReceivedOutput[9], DeviceId));
            // A field "K = 1 2" gives the name "K " with its trailing space kept and the value
            // "12"; any text after a second '=' is dropped.
            results.Add(new ResultItem(receptionId, ReceivedOutput[11].Split('=')[0], ReceivedOutput[11].Split('=')[1].Replace(" ", ""), "", ReceivedOutput[12], DeviceId));
            results.Add(new ResultItem(receptionId, ReceivedOutput[14].Split('=')[0], ReceivedOutput[14].Split('=')[1].Replace(" ", ""), "", ReceivedOutput[15], DeviceId));
            results.Add(new ResultItem(receptionId, ReceivedOutput[17].Split('=')[0], ReceivedOutput[17].Split('=')[1].Replace(" ", ""), "", ReceivedOutput[18], DeviceId));
            reception.State = ReceptionState.Complete;

            return reception;
        }
    }
}
