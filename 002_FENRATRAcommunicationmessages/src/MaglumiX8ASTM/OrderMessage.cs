using FENRATRA.communication.messages.MaglumiX8ASTM.Output;
using System.Collections.Generic;

namespace FENRATRA.communication.messages.MaglumiX8ASTM
{
    /// <summary>
    /// Builds the ASTM H, P, O and L records that answer a query. Framing characters are added by
    /// the processor.
    /// </summary>
    internal class OrderMessage : MessageBase<Order>
    {
        public const string DateFormatPattern = "yyyyMMdd";

        public OrderMessage() { }

        public OrderMessage(string rawMessage) : base(rawMessage) { }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other">MessageBase To copy from</param>
        public OrderMessage(MessageBase<OutputBase> other) : base(other) { }

        /// <summary>
        /// Constructor for making O message.
        /// </summary>
        /// <param name="patient">Patient Data</param>
        public OrderMessage(PatientData patient, Query query, List<string> codeList, string pt4Script)
        {
            // pt4Script must hold an integer string, or Convert.ToInt32 throws.
            Order.SpecimenTypes specifiert = (Order.SpecimenTypes)System.Convert.ToInt32(pt4Script);
            int numberOfAnalysis = codeList.Count;
            // The header ends with today's date in yyyyMMdd.
            Message = $"H|\\^&||Fenratra|Maglumi|||||Lis||P|E1394-97|{System.DateTime.Now.ToString(DateFormatPattern)}\r" +
            $"P|1\r";

            int rowNumber = 1;

            codeList.ForEach((code) =>
            {
                // Adds one O record for each code, with sequence numbers from 1, the reception id
                // as specimen id, and the code in the fourth component of the test field.
                Message += string.Format("O|{0}|{1}||^^^{2}|R" + '\r', rowNumber++, patient.ReceptionID, code);
            });
            // The terminator record closes the message with code N.
            Message += $"L|1|N" + '\r';
        }
    }
}
