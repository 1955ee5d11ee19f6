/*
 * Order record that ties a test code to a patient id, with priority, action, specimen and
 * order-type codes and a collection time. The processor looks back from each result to the nearest
 * earlier Order to learn the result's patient id.
 */
using System;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.Liason.Output
{
    public class Order : OutputBase
    {
        /// <summary>
        /// Serum starts at 1, so the default value 0 of SpecimenType matches no named member.
        /// </summary>
        public enum SpecimenTypes { Serum = 1, Plasma, Urine, CSF, Other }
        public enum Priorities { S, A, R, C, P }
        public enum ActionCodes { C, A, N, P, L, X, Q }
        public enum OrderTypes { O, C, P, F, X, I, Y, Z, Q }

        public string PatientId { get; set; }
        public string ManufacturerDefinedTestCode { get; set; }
        /// <summary>
        /// Order numbers start at 1 unless they are set.
        /// </summary>
        public int OrderNo { get; set; } = 1;
        public Priorities Priority { get; set; }
        public ActionCodes ActionCode { get; set; }
        public SpecimenTypes SpecimenType { get; set; }
        public OrderTypes OrderType { get; set; }
        public DateTime SpecimenCollectionDateTime { get; set; }

        public Order() { }

        public Order(OutputBase other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
    }
}
