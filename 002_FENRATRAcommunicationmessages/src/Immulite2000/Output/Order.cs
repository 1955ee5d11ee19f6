/*
 * Order record output holding patient and test identity, four single-letter code enums and the
 * specimen start time. The copying constructor copies only Sequence and RecordTypeId.
 */
using System;

namespace FENRATRA.communication.messages.Immulite2000.Output
{
    public class Order : OutputBase
    {
        /// <summary>
        /// Starts at 1, so an order with no parsed number counts as the first.
        /// </summary>
        public int OrderNo { get; set; } = 1;
        public Order() { }
        public Order(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }
        public string PatientId { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string ManufacturerDefinedTestCode { get; set; }

        public Priorities Priority { get; set; }
        public ActionCodes ActionCode { get; set; }
        public SpecimenTypes SpecimenType { get; set; }
        public OrderTypes OrderType { get; set; }

        /// <summary>
        /// Start of sample analysis
        /// </summary>
        public DateTime SpecimenCollectionDateTime { get; set; }

        public enum ActionCodes
        {
            C, A, N, P, L, X, Q
        }

        public enum OrderTypes
        {
            O, C, P, F, X, I, Y, Z, Q
        }

        public enum Priorities
        {
            S, A, R, C, P
        }

        public enum SpecimenTypes
        {
            /// <summary>
            /// Numbering starts at 1, so an unset SpecimenType (value 0) matches no named member.
            /// </summary>
            Serum = 1, Plasma, Urine, CSF, Other
        }

    }
}
