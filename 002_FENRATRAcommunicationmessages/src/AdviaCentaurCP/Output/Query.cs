/*
 * Holds the fields of a query record. PatientId and SampleId start as "ALL" and
 * NatureOfRequestTimeLimits as R, so a parsed record that omits them keeps these values; the
 * OutputBase constructor copies only Sequence and RecordTypeId.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using System;

namespace FENRATRA.communication.messages.AdviaCentaurCP.Output
{
    public class Query : OutputBase
    {
        public const string ALL = "ALL";
        public string PatientId { get; set; } = ALL;
        public string SampleId { get; set; } = ALL;
        public enum TimeLimitNature
        {
            R,
            S
        }
        public TimeLimitNature NatureOfRequestTimeLimits { get; set; } = TimeLimitNature.R;

        public enum QueryStatusCodes
        {
            C, // SAMPLE_CUP_COMPLETE
            P,  // SAMPLE_PROCESSING_THIS
            F,
            X,
            I,
            S,
            M,
            R,
            A,
            N,
            O,
            D,
        }

        public Query() { }

        public Query(OutputBase other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }

        public string Segment { get; set; }
        public string Position { get; set; }
        public string UniversalTestId { get; set; }
        public string UniversalTestName { get; set; }
        public string UniversalTestIdType { get; set; }
        public string ManufacturerDefinedTestCode { get; set; }
        public string AutoDilutionFactor { get; set; }

        /// <summary>
        /// Nullable so a missing or unparsable date stays null instead of DateTime.MinValue.
        /// </summary>
        public DateTime? BeginningRequestResultsDateTime { get; set; }
        public DateTime? EndingRequestResultsDateTime { get; set; }

        /// <summary>
        /// Stays at C, the member with value 0, when no status is parsed.
        /// </summary>
        public QueryStatusCodes StatusCode { get; set; }
    }
}
