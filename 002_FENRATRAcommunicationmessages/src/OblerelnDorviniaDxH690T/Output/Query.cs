using System;
using System.Linq;

namespace FENRATRA.communication.messages.OblerelnDorviniaDxH690T.Output
{
    /// <summary>
    /// Only PatientId is set by QueryMessage. The other fields keep their defaults.
    /// </summary>
    public class Query :  OutputBase
    {
        /// <summary>
        /// constant represeting 'all'
        /// </summary>
        public const string ALL = "ALL";

        public Query() { }

        /// <summary>
        /// OutputBase constructor for base conversion
        /// </summary>
        /// <param name="other"></param>
        public Query(OutputBase other) : base()
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }

        /// <summary>
        /// patient Id in double quotes with wildcard (testProbeType!patientId^)
        /// </summary>
        public string PatientId { get; set; } = ALL;

        /// <summary>
        /// SampleId/sample number in double quotes with wildcard (testProbeType^sampleId^)
        /// </summary>
        public string SampleId { get; set; } = ALL;

        /// <summary>
        /// Request results for a time period based on Range (R) or Sequence number (S)
        /// </summary>
        public enum TimeLimitNature
        {
            /// <summary>
            /// Range
            /// </summary>
            R,
            /// <summary>
            /// Sequence number
            /// </summary>
            S,
        }

        /// <summary>
        /// Request nature
        /// </summary>
        public TimeLimitNature NatureOfRequestTimeLimits{ get; set; } = TimeLimitNature.R;
        /// <summary>
        /// transaction segments
        /// </summary>
        public string Segment { get; set; }
        /// <summary>
        /// action position
        /// </summary>
        public string Position { get; set; }
        /// <summary>
        /// universal test id
        /// </summary>
        public string UniversalTestId { get; set; }
        /// <summary>
        /// universal test name
        /// </summary>
        public string UniversalTestName { get; set; }
        /// <summary>
        /// universal test id type
        /// </summary>
        public string UniversalTestIdType { get; set; }
        /// <summary>
        /// manufacturer defined test code
        /// </summary>
        public string ManufacturerDefinedTestCode { get; set; }
        /// <summary>
        /// auto dilution factor
        /// </summary>
        public string AutoDilutionFactor { get; set; }
        /// <summary>
        /// beginning request results date
        /// </summary>
        public DateTime? BeginningRequestResultsDateTime { get; set; }
        /// <summary>
        /// end request results date
        /// </summary>
        public DateTime? EndingRequestResultsDateTime { get; set; }
        
        /// <summary>
        /// Status codes coresponding to sample status
        /// </summary>
        public enum QueryStatusCodes
        {
            //Awaiting execution of 1st portion of query test battery
            /// <summary>
            ///  C
            /// </summary>
            C,
            //Awaiting execution of 2nd portion of query test battery
            /// <summary>
            /// P
            /// </summary>
            P,
            //Question answered, no records for sample
            /// <summary>
            /// F
            /// </summary>
            F,
            //Question answered, order is not linked to an order file (not automatically mapped)
            /// <summary>
            /// X
            /// </summary>
            X,
            //No longer needed
            /// <summary>
            /// I
            /// </summary>
            I,
            //Sample logged out without completing analysis
            /// <summary>
            /// S
            /// </summary>
            S,
            //Sample processing was interrupted and logged out without results
            /// <summary>
            /// M
            /// </summary>
            M,
            //Sample analysis was interrupted and sample was reanalyzed
            /// <summary>
            /// R
            /// </summary>
            R,
            //Sample logged out without results and has been reassigned to a new analysis
            /// <summary>
            /// A
            /// </summary>
            A,
            //Autoinitiated from vacutainer tube, but not executed but no longer q-able
            /// <summary>
            /// N
            /// </summary>
            N,
            //ISE electrolyte tests have been logged out and calculation and dilution disk remain in process.
            /// <summary>
            /// O
            /// </summary>
            O,
            //Autoinitiated from vacutainer tube, but no active E combo, so cannot be executed but will be remembered.
            /// <summary>
            /// D
            /// </summary>
            D
        }
        /// <summary>
        /// query status codes
        /// </summary>
        public QueryStatusCodes StatusCode { get; set; }
    }
}
