/*
 * Holds the request-form data for veterinary receptions in a static slot, null until assigned;
 * LoadCompanyData reads its payerID for the VET program types.
 */
using System;

namespace FENRATRA.common
{
    public static class PetSendingTicketDataManager
    {
        public static petsendingTicketData TicketData { get; set; }
    }

    public class petsendingTicketData
    {
        /// <summary>
        /// Looked up in the partners table when the program type starts with VET.
        /// </summary>
        public int payerID { get; set; }
        public string payerName { get; set; }
        /// <summary>
        /// Unset DateTime properties hold DateTime.MinValue, not null.
        /// </summary>
        public  DateTime SendingDate { get; set; }
        public DateTime RegisterDate { get; set; }
        public int HarvestPointID { get; set; }
        public string HarvestPointName { get; set; }
        public DateTime HarvestedOnDate { get; set; }
        public DateTime harvestedOnTime { get; set; }
        public bool RecoltTaxIsOn { get; set; }
        public bool IsEmergency { get; set; }
        public bool IsHarvestedInCabinet { get; set; }
        public string DoctorName { get; set; }
        public string DoctorStampCode { get; set; }
    }
}
