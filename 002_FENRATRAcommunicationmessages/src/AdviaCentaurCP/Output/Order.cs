using FENRATRA.communication.messages.protocols.ASTM;
using System;

namespace FENRATRA.communication.messages.AdviaCentaurCP.Output
{
    /// <summary>
    /// OrderNo defaults to 1 when the record carries no number.
    /// </summary>
    public class Order : OutputBase
    {
        public int OrderNo { get; set; } = 1;
        public Order() { }

        public Order(OutputBase other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }

        public string PatientId { get; set; }
        public string ManufacturerDefinedTestCode { get; set; }

        public enum Priorities
        {
            S, // Specimen arrived in cup
            A, // emergency
            R,
            C, // control
            P // calibrator
        }
        public Priorities Priority { get; set; }

        public enum ActionCodes
        {
            C, // Add
            A, // Add on
            N, // new
            P, // pending / do not send together with additional requests
            L, //  latest result / send together with main test
            X, // cancel
            Q // query
        }
        public ActionCodes ActionCode { get; set; }

        /// <summary>
        /// Serum starts at 1, so an unset SpecimenType is 0 and names no member.
        /// </summary>
        public enum SpecimenTypes
        {
            Serum = 1,
            Plasma,
            Urine,
            CSF,
            Other
        }
        public SpecimenTypes SpecimenType { get; set; }

        public enum OrderTypes
        {
            O, // routine
            C, // control
            P, // calibator
            F, // CBC-diff
            X, // retest
            I, // reflex
            Y, // reflex
            Z, // reflex     // @10 reflex tests
            Q // automatic dilution
        }
        public OrderTypes OrderType { get; set; }
        public DateTime SpecimenCollectionDateTime { get; set; }
    }
}
