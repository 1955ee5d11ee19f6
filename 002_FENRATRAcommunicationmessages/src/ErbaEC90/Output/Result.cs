using FENRATRA.communication.messages.protocols.ASTM;
using System;

namespace FENRATRA.communication.messages.ErbaEC90.Output
{
   

    /// <summary>
    /// ErbaEC90 result record. ResultMessage.TryParse fills the test code, value and unit from
    /// fields 4 to 6; the reference range, flags and completion time stay unset there.
    /// </summary>
    public class Result : OutputBase
    {
        public Result() : base() { }
        public Result(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }
      

        public string ManufacturerDefinedTestCode { get; set; }

        public string ResultValue { get; set; }

        public string ResultMU { get; set; }
      

        public string ReferenceLow { get; set; }

        public string ReferenceHigh { get; set; }
        public string AbnormalFlags { get; set; }

      
        public DateTime ResultCompleted { get; set; }


    }
}
