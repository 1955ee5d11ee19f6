/*
 * Shared base of the AdviaCentaurCP record types; FromBase copies Sequence and RecordTypeId from
 * another record but leaves State untouched.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.AdviaCentaurCP.Output
{
    public class OutputBase : protocols.ASTM.IOutput
    {
        public int Sequence { get; set; }
        public string RecordTypeId { get; set; }

        public MessageState State { get; set; }

        public void FromBase(protocols.ASTM.IOutput other)
        {
            this.Sequence = other.Sequence;
            this.RecordTypeId = other.RecordTypeId;
        }
    }
}
