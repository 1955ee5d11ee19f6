using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Linq;

namespace FENRATRA.communication.messages.SysmexCA600.Output
{
    /// <summary>
    /// Represents the result outputted from the manufacturer.
    /// </summary>
    public class Result : OutputBase
    {
        #region Public Constructors

        /// <summary>
        /// Constructor method for the Result class.
        /// </summary>
        public Result() { }

        /// <summary>
        /// Copies shared fields only; the value, unit and completion time stay unset.
        /// </summary>
        public Result(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The universal Test Id for the test.
        /// </summary>
        public string ManufacturerDefinedTestCode { get; set; }

        // Field 4 - Data or Measurement Value
        public string ResultValue { get; set; }

        // Field 5 - Units of Measurement
        public string ResultMU { get; set; }

        // Result Range
        public string ReferenceLow { get; set; }
        /// <summary>
        /// Reference range and flags are never filled by ResultMessage.
        /// </summary>
        public string ReferenceHigh { get; set; }

        public string AbnormalFlags { get; set; }

        public DateTime ResultCompleted { get; set; }
        #endregion
    }
}
