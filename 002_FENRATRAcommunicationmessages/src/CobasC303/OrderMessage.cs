/*
 * Builds the OML^O33 order frame sent after a host query. Patient data supplies the sample id,
 * birth date and sex. The Query supplies the control id echoed in MSH and the rack id and position
 * for SAC. Each test code adds one ORC, TQ1, OBR and TCD group. The sample id written into SPM
 * field 2 as id&BARCODE is the value ResultMessage later reads back as PatientId.
 */
using System;
using System.Collections.Generic;
using FENRATRA.common;
using FENRATRA.communication.messages.CobasC303.Output;

namespace FENRATRA.communication.messages.CobasC303
{
    public class OrderMessage : MessageBase<Order>
    {
        public const string DateFormatPattern = @"yyyyMMddHHmmss";

        #region Constructors
        public OrderMessage() : base() { }

        public OrderMessage(String rawMessage) : base(rawMessage) { }

        public OrderMessage(MessageBase<OutputBase> other) : base(other) { }

        public OrderMessage(PatientData patient, Query query, List<String> codeList, string pt4Script)
        {
            String name = patient.PatientFirstName + " " + patient.PatientLastName;
            // Birth date is written as yyyyMMdd with zero padding.
            String birth = patient.BirthDate.Year.ToString("0000") + patient.BirthDate.Month.ToString("00") + patient.BirthDate.Day.ToString("00");
            String gender = "";

            // Only the exact text M gives M; anything else, including null or lowercase, is sent
            // as F.
            if (patient.PatientSex == "M")
            {
                gender = "M";
            }
            else
            {
                gender = "F";
            }

            // pt4Script must be integer text; otherwise Convert.ToInt32 throws out of this
            // constructor.
            var specimenType = ((Order.SpecimenTypes)Convert.ToInt32(pt4Script));

            Message =
                string.Format("{0}MSH|^~\\&|Fenratra||Cobas||{1}+0200||OML^O33^OML_O33|{2}|P|2.5.1|||NE|AL||UNICODE UTF-8|||LAB-28R^ROCHE\r",
                    '\u000B',
                    DateTime.Now.ToString(DateFormatPattern),
                    query.MessageControlId)
              + "PID|||" + patient.ReceptionID + "||^^^^^^U||" + birth + "|" + gender + "\r"
              + "SPM|1|" + patient.ReceptionID + "&BARCODE||SERPLAS^^99ROC|||||||P^^HL70369||||||"
                         + DateTime.Now.ToString(DateFormatPattern) +
              "||||||||||SC^^99ROC\rSAC|||" + patient.ReceptionID + "^BARCODE|||||||" + query.RackId + "|" + query.RackPosition + "\r";

            int rowNumber = 1;

            // OBR set ids run from 1 upward, so two codes give OBR|1 and OBR|2. An empty list
            // sends only the header, patient, specimen and container segments.
            codeList.ForEach(code =>
                {
                    Message += "ORC|NW||||||||" + DateTime.Now.ToString(DateFormatPattern) +
                    "\rTQ1|||||||||R^^HL70485\r" +
                    string.Format("OBR|{0}|{1}||{2}^^99ROC\r",
                            rowNumber++,
                            patient.ReceptionID,
                            code) +
                            "TCD|" + code + "^^99ROC\r";
                }
                );
            Message += (char)FS + "\r";
        }
        #endregion Constructors
    }
}
