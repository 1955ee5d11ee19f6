/*
 * Produces the acknowledgement text sent back for a received message, and reads an acknowledgement
 * back into an Acknowledge through the generic header parser in MessageBase.
 */
using FENRATRA.communication.messages.Urit80xx.Output;
using System;

namespace FENRATRA.communication.messages.Urit80xx
{
    /// <summary>
    /// Builds the HL7 ACK^R01 reply that echoes the control ID, with SB/FS framing.
    /// </summary>
    public class AcknowledgeMessage : MessageBase<Acknowledge>
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public AcknowledgeMessage()
        {
        }

        public AcknowledgeMessage(Acknowledge acknowledge)
        {
            // Both {2} and {3} take the same control ID, so it appears as the reply's own MSH-10
            // and as MSA-2; the timestamp is local time at construction.
            Message = string.Format(
                "{0}MSH|^~\\&|Urit|Fenratra|||{1}||ACK^R01|{2}|P|2.3.1||||0||ASCII|||\rMSA|AA|{3}|Message accepted|||0|\r{4}\r",
                (char)ControlChars.SB,
                DateTime.Now.ToString(DateFormatPattern),
                acknowledge.MessageControlId,
                acknowledge.MessageControlId,
                (char)ControlChars.FS);
        }

        public override Acknowledge TryParse()
        {
            try
            {
                string[] tokens = Message.Split("|".ToCharArray());
                var acknowledge = base.TryParse();
                return acknowledge;
            }
            catch (Exception e)
            {
                // A null Message makes the Split throw, and the caller gets null instead of an
                // exception.
                System.Diagnostics.Debug.Print(e.Message);
                return null;
            }
        }
    }
}
