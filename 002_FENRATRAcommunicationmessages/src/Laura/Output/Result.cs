/*
 * Holds one test result parsed from this instrument's text output: test code, value, quantitative
 * value, unit, a pathologic flag and a completion time. The constructor taking another output
 * copies nothing from it.
 */
using System;
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.Laura.Output
{
    public class Result : OutputBase
    {
        public Result()
        {
        }

        public Result(OutputBase other)
        {
        }

        public bool IsPathologic { get; set; }
        public string ManufacturerDefinedTestCode { get; set; }
        public string ResultValue { get; set; }
        public string ResultQuantitativeValue { get; set; }
        /// <summary>
        /// Holds the third whitespace-separated token of a result line when the line has one, and
        /// stays empty otherwise.
        /// </summary>
        public string ResultMU { get; set; }
        public DateTime ResultCompleted { get; set; }
    }
}
