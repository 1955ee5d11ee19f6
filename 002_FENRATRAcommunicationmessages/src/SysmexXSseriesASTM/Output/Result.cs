/*
 * Result record output. ReceptionProcessor copies its test code and value into each ResultItem;
 * the copy constructor takes only Sequence and RecordTypeId.
 */
namespace FENRATRA.communication.messages.SysmexXSseriesASTM.Output
{
    public class Result : OutputBase
    {
        public Result()
        {
        }

        public Result(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public string ManufacturerDefinedTestCode { get; set; }
        public string ResultValue { get; set; }
        public string ResultMU { get; set; }
        public System.DateTime ResultCompleted { get; set; }
    }
}
