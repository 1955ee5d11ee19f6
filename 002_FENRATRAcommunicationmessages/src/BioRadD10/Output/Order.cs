/*
 * Output type for order records. OrderMessage.TryParse fills only the sequence, record type, order
 * number and patient id, so the remaining properties keep the enum and date defaults described
 * below.
 */
using System;

namespace FENRATRA.communication.messages.BioRadD10.Output
{
    public class Order : OutputBase
    {
        public enum SpecimenTypes // 5.4.3.25
        {
            /// <summary>
            /// Numbering starts at 1, so an unset SpecimenType holds 0, which matches no member.
            /// </summary>
            Serum = 1,
            Plasma,
            Urine,
            CSF,
            Other,
        }

        public enum ActionCodes // 5.4.3.26
        {
            /// <summary>
            /// Members take values 0 to 6 in declaration order, so an unset ActionCode reads as C.
            /// </summary>
            C, // Cancel
            A, // Add
            N, // New
            P, // Pending
            L, // Library
            X, // RerunOfTest
            Q, // QC
        }

        public enum Priorities // 5.4.3.6.
        {
            /// <summary>
            /// An unset Priority defaults to S, the first member.
            /// </summary>
            S, // StatHandlingRequested
            A, // AsapRequested
            R, // Routine
            C, // Control
            P, // prerunTest
        }

        public enum OrderTypes
        {
            /// <summary>
            /// An unset OrderType defaults to O, the first member.
            /// </summary>
            O, // Order against which test result may be reported
            C,
            P,
            F,
            X,
            I,
            Y,
            Z,
            Q // QC
        }
        /// <summary>
        /// Defaults to 1, so an order line without a numeric order field still carries a number.
        /// </summary>
        public int OrderNo { get; set; } = 1;
        public Order() { }

        public Order(OutputBase other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
        public string PatientId { get; set; }
        public string ManufacturerDefinedTestCode { get; set; }
        public Priorities Priority { get; set; }
        public ActionCodes ActionCode { get; set; }
        public SpecimenTypes SpecimenType { get; set; }
        public OrderTypes OrderType { get; set; }
        public DateTime SpecimenCollectionDateTime { get; set; }
    }
}
