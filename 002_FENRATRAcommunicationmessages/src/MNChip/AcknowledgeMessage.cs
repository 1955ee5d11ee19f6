/*
 * Builds the outgoing acknowledgement for a received HL7 message: an MSH header stamped with the
 * local time and an MSA accept segment. Both echo the acknowledged message's control id, and the
 * whole reply is wrapped in the MLLP start byte 0x0B and the end bytes 0x1C and CR.
 */
using System;
using FENRATRA.communication.messages.MNChip.Output;

namespace FENRATRA.communication.messages.MNChip
{
    public class AcknowledgeMessage : MessageBase<Acknowledge>
    {
        /// <summary>
        /// "HH" is the 24-hour hour, so the timestamp distinguishes morning from afternoon.
        /// </summary>
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public AcknowledgeMessage()
        {
        }

        public AcknowledgeMessage(Acknowledge acknowledge)
        {
            Message = $"{(char)0x0B}MSH|^~\\&|Fenratra||1|PointcareM|{DateTime.Now.ToString(DateFormatPattern)}|2|ACK^R01|{acknowledge.MessageControlId}|p|2.3.1||||||ASCII|||\rMSA|AA|{acknowledge.MessageControlId}|Message accepted|||0|\rERR|0|\r{(char)0x1C}\r";
        }
    }
}
