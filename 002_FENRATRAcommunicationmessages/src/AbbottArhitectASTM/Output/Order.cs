/*
 * Order record data, together with the code sets an order can carry. OrderMessage.TryParse fills
 * only OrderNo and PatientId and leaves the rest at their defaults.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using System;

namespace FENRATRA.communication.messages.AbbottArhitectASTM.Output
{
    public class Order : OutputBase
    {
        /// <summary>
        /// Stays 1 unless field 1 of a parsed order holds an integer.
        /// </summary>
        public int OrderNo { get; set; } = 1;

        public Order() : base()
        {
        }

        /// <summary>
        /// Copies only Sequence and RecordTypeId.
        /// </summary>
        public Order(OutputBase other) : base()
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


        public enum Priorities
        {
            S,
            A,
            R,
            C,
            P
        }

        public enum ActionCodes
        {
            C,
            A,
            N,
            P,
            L,
            X,
            Q
        }

        /// <summary>
        /// Members start at 1, so a new Order's SpecimenType holds 0, which no member names; the
        /// other enums here default to their first member.
        /// </summary>
        public enum SpecimenTypes
        {
            Serum = 1,
            Plasma = 2,
            Urine = 3,
            CSF = 4,
            Other = 5,
        }

        public enum OrderTypes
        {
            O,
            C,
            P,
            F,
            X,
            I,
            Y,
            Z,
            Q
        }

    }
}
