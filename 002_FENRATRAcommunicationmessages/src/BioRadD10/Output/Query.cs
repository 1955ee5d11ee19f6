using System;

namespace FENRATRA.communication.messages.BioRadD10.Output
{
    /// <summary>
    /// This has the same shape as the other analyzer's Query, with its own enum types, so values
    /// cannot be assigned across the two.
    /// </summary>
    public class Query : OutputBase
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
        /// patient Id
        /// </summary>
        public string PatientId { get; set; } = ALL;

        /// <summary>
        /// SampleId/sample number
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
        public TimeLimitNature NatureOfRequestTimeLimits { get; set; } = TimeLimitNature.R;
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
            C,
            P,
            F,
            X,
            I,
            S,
            M,
            R,
            A,
            N,
            O,
            D
        }
        /// <summary>
        /// query status codes
        /// </summary>
        public QueryStatusCodes StatusCode { get; set; }
    }
}
