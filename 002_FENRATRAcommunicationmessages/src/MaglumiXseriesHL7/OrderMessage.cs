/*
 * Builds the HL7 OML^O33 order sent in answer to a query, from patient data, the query's control
 * id and a list of test codes. MSH, PID, PV1, DG1, SPM and ORC segments are followed by one OBR
 * per code. The whole message is framed by VT at the start and FS plus CR at the end.
 */
using FENRATRA.communication.messages.MaglumiXseriesHL7.Output;
using System;
using System.Collections.Generic;

namespace FENRATRA.communication.messages.MaglumiXseriesHL7
{
    public class OrderMessage : MessageBase<Order>
    {
        public const string DateTimeFormatPattern = "yyyyMMddHHmmss";
        public const string DateFormatPattern = "yyyyMMdd";

        public OrderMessage() { }

        public OrderMessage(string rawMessage) : base(rawMessage) { }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other">MessageBase To copy from</param>
        public OrderMessage(MessageBase<OutputBase> other) : base(other) { }

        public OrderMessage(PatientData patient, Query query, List<string> codeList, string pt4Script)
        {
            string fullName = patient.PatientFirstName + ' ' + patient.PatientLastName;

            // Date of birth as a four-digit year, two-digit month and day, then six zeros for
            // midnight, matching the 14-digit DateTimeFormatPattern.
            string birthday = patient.BirthDate.Year.ToString("0000") + patient.BirthDate.Month.ToString("00") + patient.BirthDate.Day.ToString("00") + "000000";

            // Age counts completed years. Someone born on 3 May 1980 gets 43 before 3 May 2024 and 44 from then on.
            int age = Convert.ToInt32(DateTime.Now.Year) - Convert.ToInt32(patient.BirthDate.Year);
            if (DateTime.Now.Date < patient.BirthDate.Date.AddYears(age)) { age--; }

            string sex = "";
            // Only exactly "M" maps to "1"; "F", lowercase "m", empty or null all give "2".
            if(patient.PatientSex == "M") { sex = "1"; }
            else { sex = "2"; }

            // A non-numeric pt4Script throws FormatException out of the constructor; null converts
            // to 0.
            Order.SpecimenTypes specifiert = (Order.SpecimenTypes)Convert.ToInt32(pt4Script); 

            Message = $"\v" +
                $"MSH|^~\\&|Fenratra||X8||{DateTime.Now.ToString(DateTimeFormatPattern)}||OML^O33|{query.MessageControlId}|P|2.5|||NE|NE||UTF-8\r" +
                $"PID|1||{patient.ReceptionID}||{fullName}||{birthday}|{sex}||||||||||||||||||||||||||||||{age}^1\r" +
                $"PV1|1|Outpatient|Lab|||| \r" +
                $"DG1|1| \r" +
                $"SPM|1|{patient.ReceptionID}^^^^||1|||||||P||||||{DateTime.Now.ToString(DateTimeFormatPattern)}|{DateTime.Now.ToString(DateTimeFormatPattern)}\r" +
                $"ORC|NW||||||0||{DateTime.Now.ToString(DateTimeFormatPattern)}|||\r";

            int rowNumber = 1;

            // OBR set ids count from 1: codes TSH and FT4 give "OBR|1|||TSH" and "OBR|2|||FT4". An
            // empty list sends no OBR.
            codeList.ForEach((code) =>
            {
                Message += string.Format("OBR|{0}|||{1}\r", rowNumber++, code);
            });

            Message += "\u001C\r";
        }
    }
}
