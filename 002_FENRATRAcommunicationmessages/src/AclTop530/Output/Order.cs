/*
 * Output type for an order record on this text protocol, holding patient fields and a message id.
 * Its SpecimenTypes enum numbers Serum as 1 through Other as 6, so integer codes map directly to
 * names.
 */
using System;

namespace FENRATRA.communication.messages.AclTop530.Output
{
    public class Order : OutputBase
    {
        public new enum SpecimenTypes
        {
            Serum = 1,
            Plasma,
            Urine,
            CSF,
            WholeBlood,
            Other
        }

        public int MessageId { get; set; }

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
