/*
 * Output type for order messages, holding patient identity fields and the specimen enumeration
 * used by OrderMessage.
 */
using System;

namespace FENRATRA.communication.messages.YhloiFlash1200.Output
{
    public class Order : OutputBase
    {
        /// <summary>
        /// Values start at 1, so casting 0, or anything above 6, gives a value with no name;
        /// OrderMessage casts its probe-type number to this type.
        /// </summary>
        public enum SpecimenTypes
        {
            Serum = 1,
            Plasma = 2,
            Urine = 3,
            CSF = 4,
            WholeBlood = 5,
            Other = 6
        }

        public Order() : base()
        {
        }

        public Order(OutputBase other)
        {
            var specimen = SpecimenTypes.Serum;
            var specimentString = specimen.ToString().ToLower();
        }

        public string Id { get; set; }

        public string Name { get; set; }

        public DateTime DateOfBirth { get; set; }

        public string PatientSex { get; set; }
    }
}
