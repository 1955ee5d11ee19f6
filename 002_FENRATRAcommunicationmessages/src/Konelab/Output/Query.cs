/*
 * Query record for the Konelab link, naming the patient or sample and the range of results
 * requested. The copy constructor keeps only the sequence and record type. The field initializers
 * still run, so a copied query also starts with "ALL" for its patient and sample IDs.
 */
using System;

namespace FENRATRA.communication.messages.Konelab.Output
{
    public class Query:OutputBase
    {
        public const string ALL = "ALL";

        public Query() { }

        public Query(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public enum TimeLimitNature
        {
            R = 0,
            S = 1,
        }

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
            D = 11,
        }

        /// <summary>
        /// Defaults to ALL rather than null; the Konelab ReceptionProcessor passes this value on
        /// when it loads patient data for a reply.
        /// </summary>
        public string PatientId { get; set; } = Query.ALL;

        public string SampleId { get; set; } = Query.ALL;

        public TimeLimitNature NatureOfRequestTimeLimits { get; set; } = TimeLimitNature.R;

        public string Segment { get; set; }

        public string Position { get; set; }

        public string UniversalTestId { get; set; }

        public string UniversalTestName { get; set; }

        public string UniversalTestIdType { get; set; }

        public string ManufacturerDefinedTestCode { get; set; }

        public string AutoDilutionFactor { get; set; }

        /// <summary>
        /// Null when no begin or end time is given, unlike the non-nullable DateTime fields of the
        /// other records.
        /// </summary>
        public DateTime? BeginningRequestResultsDateTime { get; set; }

        public DateTime? EndingRequestResultsDateTime { get; set; }

        /// <summary>
        /// Unset, this reads C, the member with value 0.
        /// </summary>
        public QueryStatusCodes StatusCode { get; set; }
    }
}
