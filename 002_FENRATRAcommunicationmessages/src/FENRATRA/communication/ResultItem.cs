/*
 * Carries one measured result: patient, test, numeric and qualitative result, measurement unit and
 * the source device id.
 */
namespace FENRATRA.communication
{
    public class ResultItem
    {
        public ResultItem()
        {

        }
        /// <summary>
        /// Leaves MeasuremenetUnit null; the six-argument constructor sets it.
        /// </summary>
        public ResultItem(string patientId, string testId, string result, string resultquali, int deviceId)
        {
            PatientId = patientId;
            TestId = testId;
            Result = result;
            ResultQuali = resultquali;
            DeviceId = deviceId;
        }

        public ResultItem(string patientId, string testId, string result, string resultquali, string measuremenetUnit, int deviceId)
        {
            PatientId = patientId;
            TestId = testId;
            Result = result;
            ResultQuali = resultquali;
            DeviceId = deviceId;
            MeasuremenetUnit = measuremenetUnit;
        }

        //Property
        public int DeviceId { get; set; }

        public string PatientId { get; set; }

        public string TestId { get; set; }

        public string Result { get; set; }

        public string ResultQuali { get; set; }
        
        public string MeasuremenetUnit { get; set; }
    }
}
