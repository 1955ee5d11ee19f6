using FENRATRA.communication.messages.AdviaCentaurCP.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using FENRATRA.communication.messages.protocols.Text;
using System;

namespace FENRATRA.communication.messages.AdviaCentaurCP
{
    public class QueryMessage : MessageBase<Query>
    {
        public QueryMessage() { }

        public QueryMessage(string rawMessage) : base(rawMessage) { }

        public QueryMessage(MessageBase<OutputBase> other) : base(other) { }

        /// <summary>
        /// Returns null when the record is not a query or any expected field or component is
        /// absent.
        /// </summary>
        public override Query TryParse()
        {
            try
            {
                var variableParts = Message.Split('|');
                var query = base.TryParse();

                if (query == null || query.RecordTypeId != "Q") throw new ArgumentException("RecordTypeId not matching interpreter!");

                /// analyse specific
                var startingRangeSampleId = variableParts[2];
                if (!string.IsNullOrEmpty(startingRangeSampleId))
                {
                    var startingRangeSampleIdParts = startingRangeSampleId.Split('^');
                    // Blank components keep the defaults, so SampleId and PatientId stay "ALL".
                    if (!string.IsNullOrWhiteSpace(startingRangeSampleIdParts[0]))
                        query.SampleId = startingRangeSampleIdParts[0];
                    if (!string.IsNullOrWhiteSpace(startingRangeSampleIdParts[1]))
                        query.PatientId = startingRangeSampleIdParts[1];
                    if (!string.IsNullOrWhiteSpace(startingRangeSampleIdParts[2]))
                        query.Segment = startingRangeSampleIdParts[2];
                    if (!string.IsNullOrWhiteSpace(startingRangeSampleIdParts[3]))
                        query.Position = startingRangeSampleIdParts[3];
                }
				var universaltestid = variableParts[4];
                if (!string.IsNullOrEmpty(universaltestid))
                {
                    // Field 4 must have at least five '^' components, or the whole query parse
                    // fails.
                    var universaltestidParts = universaltestid.Split('^');
                    if (!string.IsNullOrWhiteSpace(universaltestidParts[0]))
                        query.UniversalTestId = universaltestidParts[0];
                    if (!string.IsNullOrWhiteSpace(universaltestidParts[1]))
                        query.UniversalTestName = universaltestidParts[1];
                    if (!string.IsNullOrWhiteSpace(universaltestidParts[2]))
                        query.UniversalTestIdType = universaltestidParts[2];
                    if (!string.IsNullOrWhiteSpace(universaltestidParts[3]))
                        query.ManufacturerDefinedTestCode = universaltestidParts[3];
                    if (!string.IsNullOrWhiteSpace(universaltestidParts[4]))
                        query.AutoDilutionFactor = universaltestidParts[4];
                }

                // An unknown time-limit code keeps the default R.
                if (!string.IsNullOrWhiteSpace(variableParts[5]) && 
                    Enum.TryParse(variableParts[5], out Query.TimeLimitNature timel1)) 
                    query.NatureOfRequestTimeLimits = timel1;

                if (!string.IsNullOrWhiteSpace(variableParts[6]))
                {
                    // Dates must match DateFormatPattern exactly; anything else leaves the value
                    // null.
                    if (DateTime.TryParseExact(variableParts[6], DateFormatPattern, null, System.Globalization.DateTimeStyles.None, out var date)) 
                        query.BeginningRequestResultsDateTime = date;
                }

                if (!string.IsNullOrWhiteSpace(variableParts[7]))
                {
                    if (DateTime.TryParseExact(variableParts[7], DateFormatPattern, null, System.Globalization.DateTimeStyles.None, out var date)) 
                        query.EndingRequestResultsDateTime = date;
                }

                // Field 12 must exist, so a query record with fewer than 13 fields returns null.
                if (!string.IsNullOrWhiteSpace(variableParts[12]) &&
                    Enum.TryParse(variableParts[12], out Query.QueryStatusCodes quest)) 
                    query.StatusCode = quest;

                return query;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
