/*
 * Query record describing which patient and sample are asked about, which tests, the time window
 * and a status code. Patient and sample ids default to the ALL constant, and the time-limit nature
 * defaults to R. The processor answers each Query by loading patient data for its PatientId.
 */
using System;

namespace FENRATRA.communication.messages.Liason.Output
{
    public class Query : OutputBase
    {
        public const string ALL = "ALL";
        public enum QueryStatusCodes { C, P, F, X, I, S, M, R, A, N, O, D }
        public enum TimeLimitNature { R, S }

        public string PatientId { get; set; } = ALL;
        public string SampleId { get; set; } = ALL;
        public string Segment { get; set; }
        public string Position { get; set; }
        public string UniversalTestId { get; set; }
        public string UniversalTestName { get; set; }
        public string UniversalTestIdType { get; set; }
        public string ManufacturerDefinedTestCode { get; set; }
        public string AutoDilutionFactor { get; set; }
        public TimeLimitNature NatureOfRequestTimeLimits { get; set; } = TimeLimitNature.R;
        /// <summary>
        /// A null value leaves that end of the request window unset.
        /// </summary>
        public DateTime? BeginningRequestResultsDateTime { get; set; }
        public DateTime? EndingRequestResultsDateTime { get; set; }
        public QueryStatusCodes StatusCode { get; set; }

        public Query() { }

        public Query(OutputBase other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
    }
}
