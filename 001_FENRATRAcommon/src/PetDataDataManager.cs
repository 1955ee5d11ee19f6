/*
 * Keeps the animal record for the current reception in a static slot that stays null until a
 * PetDataPack is assigned.
 */
using System;

namespace FENRATRA.common
{
    public static class PetDataDataManager
    {
        public static PetDataPack PetData { get; set; }
    }

    public class PetDataPack
    {
        public int PetID { get; set; }
        public string PtName { get; set; }
        public string PropertyOf { get; set; }
        public DateTime PetBDate { get; set; }
        public string PetSexLong { get; set; }
        public string PetSexShort { get; set; }
        /// <summary>
        /// Age is stored three ways with no code tying them together, so a caller that sets one
        /// must set the others.
        /// </summary>
        public int PetAgeYears { get; set; }
        public int PetAgeMonths { get; set; }
        public int PetAgeMonthTotal { get; set; }
        public int FidelityCardPackID { get; set; }
        public int Discountprocentage { get; set; }
        public string PetWeight { get; set; }
        public string RassId { get; set; }


    }
}
