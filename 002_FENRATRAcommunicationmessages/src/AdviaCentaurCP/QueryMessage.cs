/*
 * Parses incoming query records into Query objects. TryParse takes a Query from the base TryParse,
 * requires RecordTypeId "Q", then reads the sample range from field 2, the test identifier from
 * field 4, the time-limit nature from field 5, begin and end dates from fields 6 and 7 and the
 * status code from field 12. Missing or blank parts keep the Query's own defaults, and an
 * exception anywhere returns null.
 */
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

        public override Query TryParse()
        {
            try
            {
                var variableParts = Message.Split('|');
                var query = base.TryParse();

                // A null or non-Q record is turned into an exception so the catch returns null.
                if (query == null || query.RecordTypeId != "Q") throw new ArgumentException("RecordTypeId not matching interpreter!");

                /// analyse specific
                var startingRangeSampleId = variableParts[2];
                // The '^' components of field 2 map to SampleId, PatientId, Segment and Position
                // in that order; blank ones are skipped, so ^P7 keeps SampleId "ALL" and sets
                // PatientId P7.
                if (!string.IsNullOrEmpty(startingRangeSampleId))
                {
                    var startingRangeSampleIdParts = startingRangeSampleId.Split('^');
                    if (!string.IsNullOrWhiteSpace(startingRangeSampleIdParts[0]))
                        query.SampleId = startingRangeSampleIdParts[0];
                    if (startingRangeSampleIdParts.Length > 1 && !string.IsNullOrWhiteSpace(startingRangeSampleIdParts[1]))
                        query.PatientId = startingRangeSampleIdParts[1];
                    if (startingRangeSampleIdParts.Length > 2 && !string.IsNullOrWhiteSpace(startingRangeSampleIdParts[2]))
                        query.Segment = startingRangeSampleIdParts[2];
                    if (startingRangeSampleIdParts.Length > 3 && !string.IsNullOrWhiteSpace(startingRangeSampleIdParts[3]))
                        query.Position = startingRangeSampleIdParts[3];
                }
				// Fields 2 and 4 are read without length checks, so a record with fewer than five
				// fields throws and returns null; from field 5 on, each index is checked first.
				var universaltestid = variableParts[4];
                if (!string.IsNullOrEmpty(universaltestid))
                {
                    // Missing '^' components of field 4 are left unset.
                    var universaltestidParts = universaltestid.Split('^');
                    // Components map to test id, name, id type, manufacturer code and dilution
                    // factor; ^^^T^2 sets only the code T and the factor 2.
                    if (!string.IsNullOrWhiteSpace(universaltestidParts[0]))
                        query.UniversalTestId = universaltestidParts[0];
                    if (universaltestidParts.Length > 1 && !string.IsNullOrWhiteSpace(universaltestidParts[1]))
                        query.UniversalTestName = universaltestidParts[1];
                    if (universaltestidParts.Length > 2 && !string.IsNullOrWhiteSpace(universaltestidParts[2]))
                        query.UniversalTestIdType = universaltestidParts[2];
                    if (universaltestidParts.Length > 3 && !string.IsNullOrWhiteSpace(universaltestidParts[3]))
                        query.ManufacturerDefinedTestCode = universaltestidParts[3];
                    if (universaltestidParts.Length > 4 && !string.IsNullOrWhiteSpace(universaltestidParts[4]))
                        query.AutoDilutionFactor = universaltestidParts[4];
                }

                // Enum.TryParse is case-sensitive and accepts R, S and any integer string; other
                // text keeps the default R.
                if (variableParts.Length > 5 && !string.IsNullOrWhiteSpace(variableParts[5]) && 
                    Enum.TryParse(variableParts[5], out Query.TimeLimitNature timel1)) 
                    query.NatureOfRequestTimeLimits = timel1;

                if (variableParts.Length > 6 && !string.IsNullOrWhiteSpace(variableParts[6]))
                {
                    // The value must match DateFormatPattern exactly, with a null format provider
                    // meaning the current culture; otherwise the property stays null.
                    if (DateTime.TryParseExact(variableParts[6], DateFormatPattern, null, System.Globalization.DateTimeStyles.None, out var date)) 
                        query.BeginningRequestResultsDateTime = date;
                }

                // Parsed on its own, with no comparison against the begin date.
                if (variableParts.Length > 7 && !string.IsNullOrWhiteSpace(variableParts[7]))
                {
                    if (DateTime.TryParseExact(variableParts[7], DateFormatPattern, null, System.Globalization.DateTimeStyles.None, out var date)) 
                        query.EndingRequestResultsDateTime = date;
                }

                // A query record with trailing fields left off leaves those values unset.
                if (variableParts.Length > 12 && !string.IsNullOrWhiteSpace(variableParts[12]) &&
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
