/*
 * Order data model: patient identity fields capped by StringLength at 24, 40 and 1 characters,
 * plus the specimen type enumeration.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace FENRATRA.communication.messages.MaglumiX8ASTM.Output
{
    public class Order : OutputBase
    {
        public Order() { }

        public Order(OutputBase other)
        {
            SpecimenTypes specimenTypes = SpecimenTypes.Serum;
            string val = specimenTypes.ToString().ToLower();
        }

        [StringLength(24)]
        public string Id { get; set; }

        [StringLength(40)]
        public string Name { get; set; }

        public DateTime DateOfBirth { get; set; }

        [StringLength(1)]
        public string PatientSex { get; set; }

        /// <summary>
        /// Numbering starts at 1, so Plasma is 2 and Other is 6; OrderMessage casts a numeric
        /// string, so "3" gives Urine.
        /// </summary>
        public enum SpecimenTypes
        {
            Serum = 1,
            Plasma,
            Urine,
            CSF,
            WholeBlood,
            Other
        }
    }
}
