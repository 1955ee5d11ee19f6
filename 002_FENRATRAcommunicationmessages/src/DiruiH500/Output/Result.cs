/*
 * One DiruiH500 test result; ReceptionProcessor.ExtractResults sets IsPathologic false, the test
 * code, both values and an empty ResultMU, and never sets ResultCompleted.
 */
using FENRATRA.communication.messages.protocols.Text;
using System;

namespace FENRATRA.communication.messages.DiruiH500.Output
{


    public class Result : OutputBase
    {
        public Result() : base() { }
        public Result(OutputBase other) : base() { }

        public bool IsPathologic { get; set; }

        public string ManufacturerDefinedTestCode { get; set; }
        public string ResultValue { get; set; }
        public string ResultQuantitativeValue { get; set; }
        public string ResultMU { get; set; }
        public DateTime ResultCompleted { get; set; }
    }
}
