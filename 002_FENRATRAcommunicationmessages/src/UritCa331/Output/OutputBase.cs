/*
 * Common parsed-header data for this device's messages. FromBase copies only MessageControlId, so
 * MessageType, Sequence and RecordTypeId on the target keep their own values.
 */
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.UritCa331.Output
{
    public class OutputBase : IOutput
    {
        public OutputBase() { }

        public void FromBase(IOutput other)
        {
            MessageControlId = other.MessageControlId;
        }

        /// <summary>
        /// <para>ORU protocol Order Record</para>
        /// </summary>
        public int Sequence { get; set; }

        /// <summary>
        /// <para>Should be 'P'</para>
        /// </summary>
        public char RecordTypeId { get; set; }

        /// <summary>
        /// MSH-10 of the parsed message; replies echo it back.
        /// </summary>
        public string MessageControlId { get; set; }

        public MessageType MessageType {
            get; set; }
    }
}
