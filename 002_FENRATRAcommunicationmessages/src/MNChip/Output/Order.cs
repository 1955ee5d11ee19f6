/*
 * Order output that holds a patient's id, name, birth date and sex, with a specimen-type
 * enumeration whose values start at 1.
 */
using System;

namespace FENRATRA.communication.messages.MNChip.Output
{
    public class Order : OutputBase
    {
        public enum SpecimenTypes { Serum = 1, Plasma = 2, Urine = 3, CSF = 4, WholeBlood = 5, Other = 6}

        public Order() {}

        public Order(OutputBase other)
        {
        }

        public string Id { get; set; }

        public string Name { get; set; }

        public DateTime DateOfBirth { get; set; }

        public string PatientSex { get; set; }
    }
}
