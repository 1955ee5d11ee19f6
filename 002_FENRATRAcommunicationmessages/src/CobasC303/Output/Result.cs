/*
 * Output object for a parsed result frame: a list of per-test items plus the sample's patient id.
 */
using System.Collections.Generic;

namespace FENRATRA.communication.messages.CobasC303.Output
{
    public class Result : OutputBase
    {
        /// <summary>
        /// Initialised empty so that ResultMessage can add items directly.
        /// </summary>
        public List<ResultItem> Items { get; set; } = new List<ResultItem>();

        /// <summary>
        /// Stays "0" when the frame has no SPM segment.
        /// </summary>
        public string PatientId { get; set; } = "0";

        public Result() : base()
        {
            MessageType = MessageType.FullResult;
        }

        public Result(OutputBase other)
        {
            MessageControlId = other.MessageControlId;
            MessageType = MessageType.FullResult;
        }

        public Result(string messageControlId) : this()
        {
            MessageType = MessageType.FullResult;
            MessageControlId = messageControlId;
        }
    }
}
