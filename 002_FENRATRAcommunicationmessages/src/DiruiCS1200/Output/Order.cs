/*
 * Output record for an order line, with patient id, test code, priority, action code, specimen
 * type, order type and collection time. The nested enums give these coded fields as single letters
 * or, for specimen type, as numbered names. The copy constructor takes only Sequence and
 * RecordTypeId from the other record.
 */
using System;

namespace FENRATRA.communication.messages.DiruiCS1200.Output
{
    public class Order : OutputBase
    {
        public int OrderNo { get; set; } = 1;
        public Order() { }

        public Order(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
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
        /// Numbering starts at 1, so an Order whose SpecimenType was never set holds 0, which
        /// matches none of these names.
        /// </summary>
        public enum SpecimenTypes
        {
            Serum = 1,
            Plasma = 2,
            Urine = 3,
            CSF = 4,
            Other = 5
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
