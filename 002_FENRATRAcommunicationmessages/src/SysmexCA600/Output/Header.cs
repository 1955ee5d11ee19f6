/*
 * Holds the header record's instrument and timing fields.
 */
using System;

namespace FENRATRA.communication.messages.SysmexCA600.Output
{
    public class Header : OutputBase
    {
        #region Public Properties
        public string Delimiters { get; set; }
        public string InstrumentType { get; set; }
        public string InstrumentId { get; set; }
        public string SoftwareVersion { get; set; }
        public string ProcessingId { get; set; }
        public DateTime TimeOfMessage { get; set; }
        #endregion

        #region Public Constructors
        /// <summary>
        /// Constructor method for the Header class.
        /// </summary>
        public Header() { }

        /// <summary>
        /// Copies only Sequence and RecordTypeId, as FromBase does; the instrument, version and
        /// time fields keep their defaults until assigned.
        /// </summary>
        public Header(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }
        #endregion
    }
}
