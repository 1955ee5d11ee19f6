/*
 * Holds one result row: patient, test, numeric and qualitative result, and whether the probe type
 * matters for that result.
 */
namespace FENRATRA.communication
{
    public class ResultSaveItems
    {
        public ResultSaveItems()
        {

        }
        public ResultSaveItems(string patientId, string testId, string result, string resultQali, bool probeTypeIsRelevant)
        {
            PatientId = patientId;
            TestId = testId;
            Result = result;
            ResultQali = resultQali;
            ProbeTypeIsRelevant = probeTypeIsRelevant;
        }

        //Property
        public string PatientId { get; set; }
        
        public string TestId { get; set; }

        public string Result { get; set; }

        public string ResultQali { get; set; }

        public bool ProbeTypeIsRelevant { get; set; }
    }
}
