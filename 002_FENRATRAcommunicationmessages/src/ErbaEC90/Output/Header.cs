/*
 * Fields of an ErbaEC90 header record. The copy constructor takes only Sequence and RecordTypeId
 * from another output.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using System;

namespace FENRATRA.communication.messages.ErbaEC90.Output
{
  
    public class Header : OutputBase
    {
        public Header() : base() { }
        public Header(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        /// <summary>
        /// ErbaEC90Reception seeds this with \^&amp;, and GetHostHeader copies it from the received
        /// header.
        /// </summary>
        public string Delimiters { get; set; }

        public string InstrumentType { get; set; }
        public string InstrumentId { get; set; }
        public string SoftwareVersion { get; set; }


        public string ProcessingId { get; set; } //S for standard

        public DateTime TimeOfMessage { get; set; }

    }
}
