/*
 * Order output type for this analyzer series, with a nested enum of specimen kinds numbered 1 to
 * 6.
 */
using System;

namespace FENRATRA.communication.messages.MindrayBsSeries.Output
{
    public class Order : Output.OutputBase
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public DateTime DateOfBirth { get; set; }
        public string PatientSex { get; set; }

        /// <summary>
        /// Numbering starts at 1, so an unset value of 0 matches no named member.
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

        public Order() { }
        public Order(OutputBase other)
        {
        }
    }
}
