using System.Collections.Generic;

namespace FENRATRA.communication.messages.RaytoRAC050.Output
{
    /// <summary>
    /// Parsed result: the patient id and one item per OBX line.
    /// </summary>
    public class Result : OutputBase
    {
        public List<ResultItem> Items { get; set; } = new List<ResultItem>();

        public string PatientId { get; set; }
    }

    /// <summary>
    /// One OBX line, kept as raw strings.
    /// </summary>
    public class ResultItem
    {
        public string ManufacturerDefinedTestCode { get; set; }

        public string ResultValue { get; set; }

        public string ResultMU { get; set; }
    }
}
