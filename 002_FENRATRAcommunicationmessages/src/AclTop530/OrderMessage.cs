/*
 * Builds an ASTM-style order message in a fixed sequence of carriage-return-ended records. It
 * writes a header record stamped with today's date, one patient record, and one O record per test
 * code numbered from 1 with the reception id. The L|1|N trailer closes the message.
 */
using FENRATRA.communication.messages.AclTop530.Output;
using System;
using System.Collections.Generic;

namespace FENRATRA.communication.messages.AclTop530
{
    /// <summary>  
    ///  DSR
    /// </summary>
    internal class OrderMessage : MessageBase<Order>
    {
        public const string DateFormatPattern = "yyyyMMdd";


        public OrderMessage()
        {
        }

        public OrderMessage(string rawMessage) : base(rawMessage)
        {
        }

        public OrderMessage(MessageBase<OutputBase> other) : base(other)
        {
        }

        public OrderMessage(PatientData patient, Query query, List<string> codeList, string pt4Script)
        {
            // Convert.ToInt32 throws on non-numeric pt4Script, so construction fails before any
            // text is built.
            var test = (Order.SpecimenTypes)Convert.ToInt32(pt4Script);
            int totalRow = codeList.Count;
            Message = "H|\\^&||Fenratra|Maglumi|||||Lis||P|E1394-97|"+ DateTime.Now.ToString(DateFormatPattern) + "\rP|1" +
"\r";

            int rowNumber = 1;
            // With codes X and Y and reception id 42, the records are O|1|42||^^^X|R and
            // O|2|42||^^^Y|R. An empty list leaves only the header, patient and trailer records.
            codeList.ForEach(code => {
                Message = Message +
                    string.Format(
                        "O|{0}|{1}||^^^{2}|R\r",
                        rowNumber++,
                        patient.ReceptionID,
                        code
                    );
            });
            Message = Message + "L|1|N\r";
        }
    }
}
