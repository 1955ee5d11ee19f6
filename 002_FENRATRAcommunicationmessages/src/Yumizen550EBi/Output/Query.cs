/*
 * Holds the fields of an ASTM query (Q) record. PatientId and SampleId default to the ALL
 * constant, and NatureOfRequestTimeLimits defaults to R. The copy constructor carries over only
 * the sequence and record type. The processor reads PatientId to load the patient whose order it
 * sends back.
 */
using System;

namespace FENRATRA.communication.messages.Yumizen550EBi.Output
{
    public class Query : OutputBase
    {
        public Query() : base()
        {
        }

        /// <summary>
        /// PatientId and SampleId keep their ALL defaults here, because only the two base fields
        /// are copied.
        /// </summary>
        public Query(OutputBase other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }

        /// <summary>
        /// The initializer may use ALL even though it is declared below, because a const is fixed
        /// at compile time.
        /// </summary>
        public string PatientId { get; set; } = ALL;

        public string SampleId { get; set; } = ALL;

        public const string ALL = "ALL";

        public string Segment { get; set; }

        public string Position { get; set; }

        public string UniversalTestId { get; set; }

        public string UniversalTestName { get; set; }

        public string UniversalTestIdType { get; set; }

        public string ManufacturerDefinedTestCode { get; set; }

        public string AutoDilutionFactor { get; set; }

        public DateTime? BeginningRequestResultsDateTime { get; set; }

        public DateTime? EndingRequestResultsDateTime { get; set; }

        /// <summary>
        /// R is 0, so this initializer gives the same value as the type's default.
        /// </summary>
        public TimeLimitNature NatureOfRequestTimeLimits { get; set; } = TimeLimitNature.R;

        public enum TimeLimitNature
        {
            R = 0,

            S = 1
        }

        /// <summary>
        /// With no initializer, this starts at C, the value 0.
        /// </summary>
        public QueryStatusCodes StatusCode { get; set; }

        public enum QueryStatusCodes
        {
            C = 0,

            P = 1,

            F = 2,

            X = 3,

            I = 4,

            S = 5,

            M = 6,

            R = 7,

            A = 8,

            N = 9,

            O = 10,

            D = 11
        }

    }
}
