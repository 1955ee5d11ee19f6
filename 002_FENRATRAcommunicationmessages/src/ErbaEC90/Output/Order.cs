using FENRATRA.communication.messages.protocols.ASTM;
using System;

namespace FENRATRA.communication.messages.ErbaEC90.Output
{
    public class Order : OutputBase
    {

        /// <summary>
        /// Defaults to 1 when the record gives no order number.
        /// </summary>
        public int OrderNo { get; set; } = 1;



        /// <summary>
        /// Member names match the single-letter codes in the record, so an enum parse by name
        /// works.
        /// </summary>
        public enum Priorities
        {
            S, //Stat (ASAP, emergency)
            A, //Analize now 
            R, //Routine
            C, //Callback
            P  //Preop 
        }

        public enum ActionCodes
        {
            C, //Cancel-All
            A, //Add tests
            N, //New
            P, //Pending
            L, //Hold-All
            X, //Delette
            Q, //Query

        }

        public enum OrderTypes
        {
            O, //Order
            C,//Request for Cancellation
            P,//Pending order request for analytes
            F,//Final results
            X,//Order not accepted
            I,//No order on file
            Y,//No record
            Z,//No results on record for this sample 
            Q,//Response to query-order record is a response to query
        }

        /// <summary>
        /// Numbered from 1, so the default value 0 is not any specimen type.
        /// </summary>
        public enum SpecimenTypes
        {
            Serum = 1,
            Plasma = 2,
            Urine = 3,
            CSF = 4,
            Other = 5,

        }


        public Order() { }
        /// <summary>
        /// Copies only the sequence and record type; all other fields stay unset.
        /// </summary>
        public Order(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        /// <summary>
        /// Compared with the patient record Id before results are accepted.
        /// </summary>
        public string PatientId { get; set; }
        public string ManufacturerDefinedTestCode { get; set; }

        public Priorities Priority { get; set; }



        public ActionCodes ActionCode { get; set; }

        public SpecimenTypes SpecimenType { get; set; }
        public OrderTypes OrderType { get; set; }

        public DateTime SpecimenCollectionDateTime { get; set; }
    }
}
