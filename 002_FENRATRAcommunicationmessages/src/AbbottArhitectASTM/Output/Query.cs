/*
 * Data for a host query record. QueryMessage.TryParse fills only PatientId, and the other fields
 * keep their defaults. ReceptionProcessor reads PatientId to load the patient and tests it sends
 * back.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using System;

namespace FENRATRA.communication.messages.AbbottArhitectASTM.Output
{
    public class Query : OutputBase
    {
        public const string ALL = "ALL";

        /// <summary>
        /// PatientId and SampleId start as "ALL", the same text as the ALL constant. PatientId
        /// keeps it when the query's field 2 is empty.
        /// </summary>
        public string PatientId { get; set; } = "ALL";

        public string SampleId { get; set; } = "ALL";

        public string Segment { get; set; }

        public string Position { get; set; }

        public string UniversalTestId { get; set; }

        public string UniversalTestName { get; set; }

        public string UniversalTestIdType { get; set; }

        public string ManufacturerDefinedTestCode { get; set; }

        public TimeLimitNature NatureOfRequestTimeLimits { get; set; } = TimeLimitNature.R;

        public string AutoDilutionFactor { get; set; }

        /// <summary>
        /// Nullable, so an unset range reads as null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? BeginningRequestResultsDateTime { get; set; }

        public DateTime? EndingRequestResultsDateTime { get; set; }

        public QueryStatusCodes StatusCode { get; set; }

        public enum TimeLimitNature
        {
            R,
            S
        }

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

        public Query() : base()
        {
        }

        public Query(OutputBase other) : base()
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
    }
}
