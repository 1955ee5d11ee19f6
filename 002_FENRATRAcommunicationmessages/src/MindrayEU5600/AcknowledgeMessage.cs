/*
 * Builds and reads HL7 acknowledgements for one analyser. The constructor taking an Acknowledge
 * writes a full ACK reply that echoes the incoming control id. TryParse reads a received message
 * back into an Acknowledge through the shared MessageBase parser.
 */
using FENRATRA.communication.messages.MindrayEU5600.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.MindrayEU5600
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
            // The reply is framed by the vertical-tab and file-separator characters of an MLLP
            // block. The same control id goes into MSH-10 and into MSA-2 with code AA, so the
            // reply names the message it accepts.
            this.Message = $"{(char)(11)}MSH|^~\\&|Fenratra|LabLinkSystems|||{DateTime.Now.ToString(DateFormatPattern)}||ACK^R01|{acknowledge.MessageControlId}|P|2.3.1||||0||UNICODE|||\rMSA|AA|{acknowledge.MessageControlId}\r{(char)(28)}\r";
        }

        public override Acknowledge TryParse()
        {
            try
            {
                var result = base.TryParse();

                return result;
            }
            catch (Exception exception)
            {
                // Any failure is only printed to the debug output, and the caller gets null.
                Debug.Print(exception.Message);
                return default(Acknowledge);
            }
        }
    }
}
