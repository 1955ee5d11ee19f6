/*
 * Builds and reads HL7 acknowledgements for this analyser. The Acknowledge constructor writes a
 * complete ACK reply that echoes the incoming control id. TryParse reads a received message into
 * an Acknowledge through the MessageBase parser of this namespace.
 */
using FENRATRA.communication.messages.MindrayH1600.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.MindrayH1600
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
            // The vertical-tab and file-separator characters frame the block as MLLP. The control
            // id appears in both MSH-10 and MSA-2, with MSA-1 set to AA.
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
                // Errors are only written to the debug output, and null is returned.
                Debug.Print(exception.Message);
                return default(Acknowledge);
            }
        }
    }
}
