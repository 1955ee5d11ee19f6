using System;

namespace FENRATRA.communication.messages.UritCa331.Output
{
    /// <summary>
    /// Order output. SpecimenTypes values are the numeric codes parsed from the probe type.
    /// </summary>
    public class Order : OutputBase
    {
        public enum SpecimenTypes : int
        {
            Serum = 1,
            Plasma = 2,
            Urine = 3,
            CSF = 4,
            WholeBlood = 5,
            Other = 6
        }

        public Order()
        {
        }

        public Order(OutputBase other)
        {
            SpecimenTypes SpecimenTypeen = SpecimenTypes.Serum;
            string SpecimenTypeStr = SpecimenTypeen.ToString().ToLower();

        }

        /// <summary>
        /// <para>A band kód azonosítója</para>
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// <para>Teljes neve a betegnek</para>
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// <para>Életkor meghatározásához.</para>
        /// </summary>
        public DateTime DateOfBirth { get; set; }

        /// <summary>
        /// M, F, vagy U.
        /// </summary>
        public string PatientSex { get; set; }
    }
}
