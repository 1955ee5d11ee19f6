/*
 * Output type for a parsed order. SpecimenTypes starts at 1, so the integer that OrderMessage
 * receives maps directly: 1 is Serum, 2 is Plasma, and so on up to 6 for Other.
 */
using System;

namespace FENRATRA.communication.messages.AbbottArhitectHL7.Output
{
    public class Order : OutputBase
    {
        public enum SpecimenTypes
        {
            Serum = 1,
            Plasma,
            Urine,
            CSF,
            WholeBlood,
            Other
        }

        public string Id { get; set; }

        public string Name { get; set; }

        public DateTime DateOfBirth { get; set; }

        public string PatientSex { get; set; }

        public Order()
        {
        }

        public Order(OutputBase other)
        {
            SpecimenTypes pt4Script = SpecimenTypes.Serum;
            string pt4ScriptStr = pt4Script.ToString().ToLower();
        }
    }
}
