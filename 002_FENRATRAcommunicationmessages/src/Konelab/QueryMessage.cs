/*
 * Parses query (Q) records into Query outputs. TryParse gets sequence and type from MessageBase
 * and rejects anything but Q. It then reads the starting range ID (field 2), universal test ID
 * (4), time limit nature (5), request start and end times (6, 7) and status (12). Fields 2 and 4
 * are required; each later field has a length check, so a short record keeps its defaults. Any
 * exception is printed and returns null.
 */
using FENRATRA.communication.messages.Konelab.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Diagnostics;
using System.Globalization;

namespace FENRATRA.communication.messages.Konelab
{
    public class QueryMessage : MessageBase<Query>
    {
        public QueryMessage()
        {
        }

        public QueryMessage(string rawMessage) : base(rawMessage)
        {
        }

        public QueryMessage(MessageBase<OutputBase> other) : base(other)
        {
        }

        public override Query TryParse()
        {
            try
            {
                var parts = Message.Split('|');

                var query = base.TryParse();

                if (query == null || query.RecordTypeId != "Q")
                    throw new ArgumentException("RecordTypeId not matching interpreter!");

                // Fields 2 and 4 are indexed directly, so a record with fewer than five fields
                // throws here and the query comes back null.
                var startingRangeId = parts[2];
                if (!string.IsNullOrEmpty(startingRangeId))
                {
                    // A range ID with fewer than four ^ components leaves the missing properties
                    // unset.
                    var startingRangeIdData = startingRangeId.Split('^');
                    // Empty or whitespace components are skipped as well, so S1^^A sets only
                    // SampleId and Segment.
                    if (!string.IsNullOrWhiteSpace(startingRangeIdData[0]))
                        query.SampleId = startingRangeIdData[0];
                    if (startingRangeIdData.Length > 1 && !string.IsNullOrWhiteSpace(startingRangeIdData[1]))
                        query.PatientId = startingRangeIdData[1];
                    if (startingRangeIdData.Length > 2 && !string.IsNullOrWhiteSpace(startingRangeIdData[2]))
                        query.Segment = startingRangeIdData[2];
                    if (startingRangeIdData.Length > 3 && !string.IsNullOrWhiteSpace(startingRangeIdData[3]))
                        query.Position = startingRangeIdData[3];
                }

                var universalTestId = parts[4];
                if (!string.IsNullOrEmpty(universalTestId))
                {
                    // The test ID has up to five ^ components: ID, name, type, manufacturer code and
                    // dilution factor. Missing ones are left unset.
                    var universalTestIdData = universalTestId.Split('^');
                    // Example: ^^^GLU sets only ManufacturerDefinedTestCode, to GLU.
                    if (!string.IsNullOrWhiteSpace(universalTestIdData[0]))
                        query.UniversalTestId = universalTestIdData[0];
                    if (universalTestIdData.Length > 1 && !string.IsNullOrWhiteSpace(universalTestIdData[1]))
                        query.UniversalTestName = universalTestIdData[1];
                    if (universalTestIdData.Length > 2 && !string.IsNullOrWhiteSpace(universalTestIdData[2]))
                        query.UniversalTestIdType = universalTestIdData[2];
                    if (universalTestIdData.Length > 3 && !string.IsNullOrWhiteSpace(universalTestIdData[3]))
                        query.ManufacturerDefinedTestCode = universalTestIdData[3];
                    if (universalTestIdData.Length > 4 && !string.IsNullOrWhiteSpace(universalTestIdData[4]))
                        query.AutoDilutionFactor = universalTestIdData[4];
                }

                // Text that matches no TimeLimitNature name leaves NatureOfRequestTimeLimits
                // unset; Enum.TryParse also accepts a numeric string.
                if (parts.Length > 5 && !string.IsNullOrWhiteSpace(parts[5]) &&
                    Enum.TryParse<Query.TimeLimitNature>(parts[5], out var timeLimit))
                    query.NatureOfRequestTimeLimits = timeLimit;

                // Times must be 14 digits in yyyyMMddHHmmss form; anything else leaves the
                // property at its default. The end time is parsed independently of the start.
                if (parts.Length > 6 && !string.IsNullOrWhiteSpace(parts[6]) && DateTime.TryParseExact(parts[6], DateFormatPattern, null,
                        DateTimeStyles.None, out var beginningRequestResultsDateTime))
                    query.BeginningRequestResultsDateTime = beginningRequestResultsDateTime;

                if (parts.Length > 7 && !string.IsNullOrWhiteSpace(parts[7]) && DateTime.TryParseExact(parts[7], DateFormatPattern, null,
                        DateTimeStyles.None, out var endingRequestResultsDateTime))
                    query.EndingRequestResultsDateTime = endingRequestResultsDateTime;

                // The status comes from field 12. A query with trailing fields left off leaves those
                // values unset.
                if (parts.Length > 12 && !string.IsNullOrWhiteSpace(parts[12]) &&
                    Enum.TryParse<Query.QueryStatusCodes>(parts[12], out var status))
                    query.StatusCode = status;

                // The returned Query is the new T made by MessageBase, so Sequence and
                // RecordTypeId come from field 0.
                return query;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
