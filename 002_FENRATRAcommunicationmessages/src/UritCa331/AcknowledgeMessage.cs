/*
 * Builds the ACK^R01 reply that a result message receives, and parses acknowledgements back
 * through MessageBase; the reply is framed between ControlChars.SB and ControlChars.FS and ends in
 * a carriage return.
 */
using FENRATRA.communication.messages.UritCa331.Output;
using System;

namespace FENRATRA.communication.messages.UritCa331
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
            // The incoming control ID fills both MSH-10 and MSA-2, and MSA-1 is always AA, so this
            // reply only ever reports acceptance.
            Message = string.Format(
                "{0}MSH|^~\\&|Mindray|Fenratra|||{1}||ACK^R01|{2}|P|2.3.1||||0||ASCII|||\rMSA|AA|{3}|Message accepted|||0|\r{4}\r",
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
                // A null Message makes the Split throw, and this turns it into a null return.
                System.Diagnostics.Debug.Print(e.Message);
                return null;
            }
        }
    }
}
