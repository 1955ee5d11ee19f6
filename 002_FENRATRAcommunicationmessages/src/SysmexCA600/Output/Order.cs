/*
 * Order record filled by OrderMessage.TryParse, which sets only PatientId beyond the inherited
 * sequence and record type. The other fields and the enums give the possible values. The copy
 * constructor also carries over just sequence and type.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using System;

namespace FENRATRA.communication.messages.SysmexCA600.Output
{
    public class Order : OutputBase
    {
        /// <summary>
        /// Defaults to 1, matching the orderNo default of the OrderMessage builder.
        /// </summary>
        public int OrderNo { get; set; } = 1;

        #region Public Constructors

        /// <summary>
        /// Constructor method for the Order class.
        /// </summary>
        public Order() { }

        public Order(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }
        #endregion

        #region Public Properties
        public string PatientId { get; set; }
        public string ManufacturerDefinedTestCode { get; set; }
        public Priorities Priority { get; set; }
        public ActionCodes ActionCode { get; set; }
        public SpecimenTypes SpecimenType { get; set; }
        public OrderTypes OrderType { get; set; }
        public DateTime SpecimenCollectionDateTime { get; set; }
        #endregion

        #region Public Enums

        /// <summary>
        /// Possible action codes
        /// </summary>
        public enum ActionCodes
        {
            /// <summary>
            /// Numbering starts at 0, so an unset ActionCode reads as C; the same holds for O in
            /// OrderTypes and S in Priorities.
            /// </summary>
            C = 0,
            A,
            N,
            P,
            L,
            X,
            Q
        }

        public enum OrderTypes
        {
            O = 0,
            C,
            P,
            F,
            X,
            I,
            Y,
            Z,
            Q
        }

        /// <summary>
        /// Represents the possible order priorities.
        /// </summary>
        public enum Priorities
        {
            S = 0,
            A,
            R,
            C,
            P
        }


        /// <summary>
        /// Represensts the specimen types.
        /// </summary>
        public enum SpecimenTypes
        {
            /// <summary>
            /// Numbering starts at 1, so an unset SpecimenType is 0, which matches no named member.
            /// </summary>
            Serum = 1,
            Plasma = 2,
            Urine = 3,
            CSF = 4,    // Cerebrospinal, fluid
            Other = 5
        }
        #endregion
    }
}
