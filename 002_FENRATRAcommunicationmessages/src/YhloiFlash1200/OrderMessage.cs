/*
 * Builds the DSR^Q03 reply that sends a patient's order to the analyser in answer to its query.
 * The four-argument constructor increments the outgoing counter and forms an MSA id from the
 * current minute and that counter. It echoes the query's control id, QRD text and device type,
 * fills fixed DSP rows with the patient's name, gender and reception id, then appends one DSP row
 * per test code before DSC and the end bytes. The other constructors only wrap existing text.
 */
using FENRATRA.communication.messages.protocols.HL7;
using FENRATRA.communication.messages.YhloiFlash1200.Output;
using System;
using System.Collections.Generic;

namespace FENRATRA.communication.messages.YhloiFlash1200
{
    public class OrderMessage : MessageBase<Order>
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";
        public const string DateFormatPatternForMessageID = "yyyyMMddHHmm";

        public OrderMessage() : base()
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
            // The counter is incremented before it is read, so a counter at 0 produces id suffix
            // 0001.
            OutgoingMessageId.MessageId++;

            var nextID = OutgoingMessageId.MessageId;

            var name = patient.PatientFirstName + " " + patient.PatientLastName;
            var birthdate = patient.BirthDate.Year.ToString("0000") + patient.BirthDate.Month.ToString("00") + patient.BirthDate.Day.ToString("00") + "000000";
            string gender = "";
            // The comparison is case-sensitive, and any other value, including "m", null or empty,
            // is sent as "F".
            if (patient.PatientSex == "M")
                gender = "M";
            else
                gender = "F";
            // For example, 14:05 on 1 March 2024 with counter 7 gives "2024030114050007".
            var msgID = DateTime.Now.ToString(DateFormatPatternForMessageID) + nextID.ToString("0000");

            // Convert.ToInt32 throws FormatException on non-numeric text, and this constructor
            // does not catch it; null converts to 0. The enum cast does not check the range, so 0
            // or 7 become unnamed values.
            var type = Convert.ToInt32(pt4Script);
            Order.SpecimenTypes t = (Order.SpecimenTypes)type;

            int count = codeList.Count;

            // MSH carries the query's control id while MSA carries the locally generated msgID.
            // The QRD segment is copied verbatim from the parsed query.
            Message = $"" +
                $"{(char)0x0B}" +
                $"MSH|" +
                $"^~\\&|" +
                $"Urit|" +
                $"Fenratra|" +
                $"||" +
                $"{DateTime.Now.ToString(DateFormatPattern)}" +
                $"||DSR^Q03|" +
                $"{query.MessageControlId}" +
                $"|P|2.3.1||||0||ASCII|||" +
                $"\r" +

                $"MSA|AA|" + msgID + $"|Message Accepted|||0|\r" +
                $"ERR|0|\r" +

                $"QAK|SR|OK|\r" +

                $"{query.QrdString}\r" +

                $"QRF|{query.DeviceType}|||||RCT|COR|ALL||\r" +
                $"DSP|1||AD000|||" +
                $"\r" +

                $"DSP|2|||||\r" +
                $"DSP|3||Serum|||\r" +

                $"DSP|4||{name}|||\r" +
                $"DSP|5||{gender}|||\r" +

                $"DSP|6|||||\r" +
                $"DSP|7|||||\r" +
                $"DSP|8|||||\r" +
                $"DSP|9|||||\r" +
                $"DSP|10|||||\r" +
                $"DSP|11|||||\r" +
                $"DSP|12|||||\r" +
                $"DSP|13|||||\r" +
                $"DSP|14|||||\r" +
                $"DSP|14|||||\r" +
                $"DSP|15||000|||\r" +
                $"DSP|16||000|||\r" +
                $"DSP|17||000|||\r" +
                $"DSP|18||000|||\r" +
                $"DSP|19||000|||\r" +
                $"DSP|20||000|||\r" +
                $"DSP|21||{patient.ReceptionID}|||\r" +
                $"DSP|22||1|||\r" +
                $"DSP|23|||||\r" +
                $"DSP|24||N|||\r" +
                $"DSP|25|||||\r" +
                $"DSP|26||0|||\r" +
                $"DSP|28|||||\r";

            // Test rows start at 29 and the number rises by one per code. For example,
            // ["ALT","AST"] gives "DSP|29||ALT^ALT^|||" and "DSP|30||AST^AST^|||". An empty list
            // adds no rows, so DSC follows DSP|28.
            int rowNumber = 29;

            codeList.ForEach(code =>
            {
                Message += $"DSP|{rowNumber++}||{code}^{code}^|||\r";
            });
            
            // DSC|-1, then 0x1C and a carriage return, close the frame that the 0x0B byte opened.
            Message += $"DSC|-1|" +
                $"\r" +
                $"{(char)0x1C}" +
                $"\r";
        }
    }
}
