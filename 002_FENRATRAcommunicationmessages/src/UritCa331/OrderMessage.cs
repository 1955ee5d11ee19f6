/*
 * Builds the DSR^Q03 reply to a device query: it answers the query's control ID, echoes the QRD
 * segment and lists patient fields and ordered test codes as numbered DSP rows. The text is framed
 * between ControlChars.SB and ControlChars.FS. A shared OutgoingMessageId counter numbers every
 * order built, so construction order matters across instances.
 */
using FENRATRA.communication.messages.protocols.HL7;
using FENRATRA.communication.messages.UritCa331.Output;
using System;
using System.Collections.Generic;

namespace FENRATRA.communication.messages.UritCa331
{
    public class OrderMessage : MessageBase<Order>
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";
        public const string DateFormatPatternForMessageID = "yyyyMMddHHmm";
        public OrderMessage()
        {
        }

        public OrderMessage(string rawMessage) : base(rawMessage)
        {
        }

        public OrderMessage(MessageBase<OutputBase> other) : base(other)
        {
        }

        public OrderMessage(PatientData patient, Output.Query query,List<string> codeList, string pt4Script)
        {
            // The counter runs from 1 to 9999: 9998 becomes 9999, and 9999 or anything larger
            // wraps to 1.
            if (OutgoingMessageId.MessageId > 9998)
            {
                OutgoingMessageId.MessageId = 1;
            }
            else
            {
                OutgoingMessageId.MessageId++;
            }
            int idForMessage = OutgoingMessageId.MessageId;

            string pn = patient.PatientFirstName + " " + patient.PatientLastName;
            string dob = patient.BirthDate.Year.ToString("0000") + patient.BirthDate.Month.ToString("00") + patient.BirthDate.Day.ToString("00") + "000000";
            string sex = "";
            // Any value other than exactly "M", including "U" or null, is sent as "F".
            if (patient.PatientSex == "M")
            {
                sex = "M";
            }
            else
            {
                sex = "F";
            }
            // Minute-resolution local time followed by the zero-padded counter, for example
            // counter 42 adds "0042"; this goes into MSA-2, while MSH-10 repeats the query's
            // control ID.
            string MessageId = DateTime.Now.ToString(DateFormatPatternForMessageID) + idForMessage.ToString("0000");
            // pt4Script must be an integer string, otherwise Convert.ToInt32 throws out of the
            // constructor.
            Order.SpecimenTypes SpecimenType = (Order.SpecimenTypes)Convert.ToInt32(pt4Script);
            int TestOrderCount = codeList.Count;
            this.Message = "";
            this.Message = string.Format(
                "{0}MSH|^~\\&|Urit|Fenratra|||{1}||DSR^Q03|{2}|P|2.3.1||||0||ASCII|||\r",
                (char)ControlChars.SB,
                DateTime.Now.ToString(DateFormatPattern),
                query.MessageControlId);
            this.Message += "MSA|AA|" +MessageId+ "|Message Accepted|||0|\r";
            this.Message += "ERR|0|\r";
            this.Message += "QAK|SR|OK|\r";
            this.Message += query.QrdString + "\r";
            this.Message += "QRF|" + query.DeviceType + "|||||RCT|COR|ALL||\r";
            // DSP rows 1 to 17 sit at fixed positions; only rows 1 to 6, 16 and 17 carry values,
            // and the rest stay empty.
            this.Message += "DSP|1||" + patient.ReceptionID + "|||\r";
            this.Message += "DSP|2||" + patient.ReceptionID + "|||\r";
            this.Message += "DSP|3||" + "Serum" + "|||\r";
            this.Message += "DSP|4||" + pn + "|||\r";
            this.Message += "DSP|5||" + sex + "|||\r";
            this.Message += string.Format("DSP|6||{0}|||\r", patient.PatientAge);
            this.Message += "DSP|7|||||\r";
            this.Message += "DSP|8|||||\r";
            this.Message += "DSP|9|||||\r";
            this.Message += "DSP|10|||||\r";
            this.Message += "DSP|11|||||\r";
            this.Message += "DSP|12|||||\r";
            this.Message += "DSP|13|||||\r";
            this.Message += "DSP|14|||||\r";
            this.Message += "DSP|15|||||\r";
            this.Message += "DSP|16||N|||\r";
            this.Message += "DSP|17||" + TestOrderCount + "|||\r";
            int rowNumber = 18;
            int orderNumber = 1;
            // Test rows start at DSP 18 and number tests from 1: codes ["A","B"] give
            // "DSP|18||1^A^^^^|||" and "DSP|19||2^B^^^^|||", with DSP 17 holding the count 2.
            codeList.ForEach(delegate (string code)
            {
                this.Message += string.Format("DSP|{0}||{1}^{2}^^^^|||\r", rowNumber++, orderNumber++, code);
            });
            this.Message += "DSC|-1|\r";
            this.Message += ((char)ControlChars.FS).ToString() + '\r';
        }
    }
}
