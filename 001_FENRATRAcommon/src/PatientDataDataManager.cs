/*
 * Keeps the patient record for the current reception in a static slot that is null until some
 * caller assigns a PatientDataPack.
 */
using System;

namespace FENRATRA.common
{
    public static class PatientDataDataManager
    {
        public static PatientDataPack PatientData { get; set; }
    }

    /// <summary>
    /// Plain property bag; no member validates or derives another, so callers must fill the related
    /// fields together.
    /// </summary>
    public class PatientDataPack
    {
        public int PersonID { get; set; }
        public string PatientName { get; set; }
        public string PatientCNP { get; set; }
        public string PatientCID { get; set; }
        /// <summary>
        /// Stored flag only; nothing here checks PatientCNP to set it.
        /// </summary>
        public bool CNPIsOK { get; set; }
        public DateTime PatientBDate { get; set; }
        public string PatientSexLong { get; set; }
        public string PatientSexShort { get; set; }
        /// <summary>
        /// Years, months and total months are three independent values; nothing in this class keeps
        /// them consistent.
        /// </summary>
        public int PatientAgeYears { get; set; }
        public int PatientAgeMonths { get; set; }
        public int PatientAgeMonthTotal { get; set; }
        public string ITypeCode { get; set; }
        public string ITypeText { get; set; }
        public string IStatusCode { get; set; }
        public string IStatusText { get; set; }
        public int FidelityCardPackID { get; set; }
        public int Discountprocentage { get; set; }
        public string PersonWeight { get; set; }


    }
}
