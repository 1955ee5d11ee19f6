/*
 * Order record for the Konelab ASTM link, holding the patient ID, test code, priority, action,
 * specimen and order type codes, and collection time. The copy constructor keeps only the sequence
 * and record type.
 */
using System;

namespace FENRATRA.communication.messages.Konelab.Output
{
    public class Order:OutputBase
    {
        /// <summary>
        /// Starts at 1 in both constructors, since the field initializer runs for each.
        /// </summary>
        public int OrderNo { get; set; } = 1;

        public Order() { }

        public Order(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        /// <summary>
        /// These members start at 0, so an unset Priority reads S, ActionCode C and OrderType O.
        /// </summary>
        public enum Priorities
        {
            S = 0,
            A = 1,
            R = 2,
            C = 3,
            P = 4,
        }

        public enum ActionCodes
        {
            C = 0,
            A = 1,
            N = 2,
            P = 3,
            L = 4,
            X = 5,
            Q = 6,
        }

        /// <summary>
        /// Unlike the other enums this one starts at 1, so an unset SpecimenType has value 0, which
        /// names no member.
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
            O = 0,
            C = 1,
            P = 2,
            F = 3,
            X = 4,
            I = 5,
            Y = 6,
            Z = 7,
            Q = 8,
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
