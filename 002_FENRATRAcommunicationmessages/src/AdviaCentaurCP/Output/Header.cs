/*
 * Holds the fields of a header record. The OutputBase constructor copies only Sequence and
 * RecordTypeId; the string properties stay null and TimeOfMessage at its default until assigned.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using System;

namespace FENRATRA.communication.messages.AdviaCentaurCP.Output
{
    public class Header : OutputBase
  {
    public Header() { }

    public Header(OutputBase other)
    {
      this.Sequence = other.Sequence;
      this.RecordTypeId = other.RecordTypeId;
    }

    public string Delimiters { get; set; }
    public string InstrumentType { get; set; }
    public string InstrumentId { get; set; }
    public string SoftwareVersion { get; set; }
    public string ProcessingId { get; set; }

    public DateTime TimeOfMessage { get; set; }
  }
}
