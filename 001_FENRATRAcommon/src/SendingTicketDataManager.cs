/*
 * Holds the request-form data for human receptions in a static slot, null until a
 * sendingTicketData is assigned. LoadCompanyData reads only payerID from it, for the LAB, ECO and
 * RAD program types; no code here reads any other property. The class is a plain property bag with
 * no validation, so unset DateTime properties stay at DateTime.MinValue, bools stay false and
 * strings stay null.
 */
using System;

namespace FENRATRA.common
{
    public static class SendingTicketDataManager
    {
        public static sendingTicketData TicketData { get; set; }
    }

    public class sendingTicketData
    {
        /// <summary>
        /// Used as the partners table ID when LoadCompanyData runs for LAB, ECO or RAD.
        /// </summary>
        public int payerID { get; set; }
        public string payerName { get; set; }
        public string Insurer { get; set; }
        public string InsurerName { get; set; }
        public string Packet { get; set; }
        public string SendingTicketType { get; set; }
        public string Diagnostic { get; set; }
        public string DiagnosticType { get; set; }
        public string SendingTicketSerial { get; set; }
        public string SendingTicketNumber { get; set; }
        public DateTime SendingDate { get; set; }
        public DateTime RegisterDate { get; set; }
        public int HarvestPointID { get; set; }
        public string HarvestPointName { get; set; }
        public string InternationType { get; set; }
        /// <summary>
        /// Date and time are kept in two separate DateTime properties; nothing here combines them.
        /// </summary>
        public DateTime HarvestedOnDate { get; set; }
        public DateTime harvestedOnTime { get; set; }
        public bool RecoltTaxIsOn { get; set; }
        public string PreventionType { get; set; }
        public bool IsEmergency { get; set; }
        public bool IsLastChance { get; set; }

        public bool IsHarvestedInCabinet { get; set; }

        /// <summary>
        /// Nothing in this class ties the flag to CardReplacementDate; the date defaults to
        /// DateTime.MinValue when unset.
        /// </summary>
        public bool HasCardReplacement { get; set; }
        public DateTime CardReplacementDate { get; set; }

        public string NationalCardID { get; set; }
        /// <summary>
        /// Defaults to DateTime.MinValue when no card data is entered.
        /// </summary>
        public DateTime NationalCardExpireOn { get; set; }
        public string NationalCardUnitCode { get; set; }
        public string NationalCardCountry { get; set; }
        public string NationalCardCountryName { get; set; }
        public string DoctorName { get; set; }
        public string DoctorStampCode { get; set; }
        public string DoctorContractNumber { get; set; }
        public string DoctorSpeciality { get; set; }
        public string DoctorInsitute { get; set; }
        public string DoctorContractType { get; set; }
        public string DoctorType { get; set; }
        public bool ContainsHTADiagnostic { get; set; }
        public bool PersonIsPregnant { get; set; }
    }
}
