/*
 * Writes one order line in the column order of the header line: a fixed sender, last name, birth
 * date as eight digits (yyyyMMdd), sex, an empty location, the reception id as specimen, the test
 * id, dilution "1/1" and source "P". A trailing comma and a newline follow. TryParse returns null.
 */
using System;

namespace FENRATRA.communication.messages.MinividasCube
{
    public class OrderMessage : MessageBase<Output.Order>
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";
        public const string BDDateFormatPattern = "yyyyMMdd";

        #region Constructors

        public OrderMessage()
        { }

        public OrderMessage(string rawMessage) : base(rawMessage)
        { }

        public OrderMessage(MessageBase<Output.OutputBase> other) : base(other)
        { }

        public OrderMessage(string receptionId, PatientData patientData, string testId)
        {
            Message = $"\"Fenratra\",\"{patientData.PatientLastName}\",\"{patientData.BirthDate.ToString(BDDateFormatPattern)}\",\"{patientData.PatientSex}\",\"\",\"{receptionId}\",\"{testId}\",\"1/1\",\"P\",{Environment.NewLine}";
        }
        #endregion Constructors

        public override Output.Order TryParse()
        {
            return null;
        }
    }
}
