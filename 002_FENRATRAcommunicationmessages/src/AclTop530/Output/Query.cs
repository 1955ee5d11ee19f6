using System;

namespace FENRATRA.communication.messages.AclTop530.Output
{
    public class Query : OutputBase
    {        
        #region "Narmal"
        /// <summary>
        /// The default for both patient and sample id, meaning the query is not narrowed to one id.
        /// </summary>
        public const string ALL = "ALL";

        /// <summary>
        /// Gets or sets the patient i d.
        /// </summary>
        /// <value>
        /// The patient i d.
        /// </value>
        public string PatientId { get; set; } = ALL;

        /// <summary>
        /// Gets or sets the sample i d.
        /// </summary>
        /// <value>
        /// The sample i d.
        /// </value>
        public string SampleId { get; set; } = ALL;

        /// <summary>
        /// Gets or sets the nature of request time limits.
        /// </summary>
        /// <value>
        /// The nature of request time limits.
        /// </value>
        public TimeLimitNature NatureOfRequestTimeLimits { get; set; } = TimeLimitNature.R;

        public Query()
        {
        }

        /// <summary>
        /// Only the sequence and record type are copied; the query-specific fields keep their
        /// defaults.
        /// </summary>
        public Query(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public string Segment { get; set; }

        public string Position { get; set; }

        public string UniversalTestId { get; set; }

        public string UniversalTestName { get; set; }

        public string UniversalTestIdType { get; set; }

        public string ManufacturerDefinedTestCode { get; set; } //TestId

        public string AutoDilutionFactor { get; set; }
        #endregion
        public string AppName { get; set; }
        public string DeviceName { get; set; }

        public DateTime? BeginningRequestResultsDateTime { get; set; } //From

        public DateTime? EndingRequestResultsDateTime { get; set; } //To

        /// <summary>
        /// Gets or sets the request information status codes.
        /// </summary>
        /// <value>
        /// The request information status codes.
        /// </value>
        public QueryStatusCodes StatusCode { get; set; }

        /// <summary>
        /// The numeric values are fixed per code letter; comparisons and stored values depend on
        /// them, so do not renumber.
        /// </summary>
        public enum QueryStatusCodes
        {
            C = 0,  // Has been cancelled by LIMS
            P = 1,  // Has been requested by LIMS, but Mindray which external system has not yet processed it
            F = 2,  // Has been fetched by external system(current), but the system of Mindray Server has not yet received result of the request
            X = 3,  // External system has rejected the request
            I = 4,  // The system of Mindray Server has received the requested result
            S = 5,  // External System is sending the result to the system of Mindray Server
            M = 6,  // Identify the SPECIMEN id has been successfully verified and match patient information
            R = 7,  // Identify the SPECIMEN id has been successfully verified, but does not exist in the system of Mindray Server (possibly the specimen is eluted quantitative)
            A = 8,  // Has been accepted by one opend system, but another system has rejected dist request
            N = 9,  // Specified STAT time limit expired, and can only be run as regular
            O = 10, // Diskette has uploaded the order request but the LIS Server has not confirmed
            D = 11  // Diskette has downloaded the order request
        }

        /// <summary>
        /// R is the default value for every new query.
        /// </summary>
        public enum TimeLimitNature
        {
            R,
            S
        }
    }
}
