/*
 * Output object for an order. Its SpecimenTypes enum is the numeric code set that OrderMessage
 * casts the caller's specimen text into.
 */
using FENRATRA.communication.messages.protocols.HL7;
using System;

namespace FENRATRA.communication.messages.CobasC303.Output
{
    public class Order : OutputBase
    {
        /// <summary>
        /// Values start at 1, so an int 0 cast to this type matches no named member.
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

        public Order() : base() { }

        public Order(OutputBase other)
        {
            var type = SpecimenTypes.Serum;

            var name = type.ToString().ToLower();
        }

        public String Id { get; set; }

        public String Name { get; set; }

        public DateTime DateOfBirth { get; set; }

        public String PatientSex { get; set; }
    }
}
