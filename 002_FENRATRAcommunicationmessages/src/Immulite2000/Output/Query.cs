/*
 * Query record output describing what the instrument asks for: patient and sample IDs, test
 * identity, a time window and a status. The copying constructor copies only Sequence and
 * RecordTypeId.
 */
using System;

namespace FENRATRA.communication.messages.Immulite2000.Output
{
    public class Query : OutputBase
    {
        public const string ALL = "ALL";
        public enum QueryStatusCodes
        {
            C, P, F, X, I, S, M, R, A, N, O, D
        }

        public enum TimeLimitNature
        {
            R, S
        }

        /// <summary>
        /// Both IDs default to "ALL", so an unset ID reads as all patients or all samples rather
        /// than null.
        /// </summary>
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
        /// Null means the request window has no bound on that side.
        /// </summary>
        public DateTime? BeginningRequestResultsDateTime { get; set; }
        public DateTime? EndingRequestResultsDateTime { get; set; }
        /// <summary>
        /// When unset this is C, the first member with value 0.
        /// </summary>
        public QueryStatusCodes StatusCode { get; set; }

        public Query() { }
        public Query(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }
    }
}
