/*
 * Builds the acknowledgement that answers a result message, and parses received acknowledgements
 * through the shared MessageBase parse. The constructor that takes an Acknowledge composes the
 * whole framed text from its control id and the current local time; the parameterless one leaves
 * Message for the caller to set.
 */
using FENRATRA.communication.messages.YhloiFlash1200.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.YhloiFlash1200
{
    public class AcknowledgeMessage : MessageBase<Acknowledge>
    {
        /// <summary>
        /// "HH" is the 24-hour hour, so the timestamp distinguishes morning from afternoon.
        /// </summary>
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public AcknowledgeMessage() : base()
        {
        }

        public AcknowledgeMessage(Acknowledge acknowledge)
        {
            // The text opens with the 0x0B start byte and closes with 0x1C plus a carriage return.
            // The incoming control id is echoed in both the MSH and the MSA segment, and AA marks
            // the message as accepted.
            this.Message = $"{(char)0x0B}" +
            $"MSH|" +
            $"^~\\&|" +
            $"Mindray|" +
            $"Fenratra|" +
            "||" +
            $"{DateTime.Now.ToString(DateFormatPattern)}" +
            $"|" +
            $"|" +
            $"ACK^R01|" +
            $"{acknowledge.MessageControlId}|" +
            $"P|2.3.1||||0||ASCII|||" +
            $"\r" +
            $"MSA|" +
            $"AA|" +
            $"{acknowledge.MessageControlId}|" +
            $"Message accepted|" +
            $"||" +
            $"0|" +
            $"\r" +
            $"{(char)0x1C}" +
            $"\r";
        }

        /// <summary>
        /// Parsing is left to the base class; any exception is printed to debug output and null is
        /// returned.
        /// </summary>
        public override Acknowledge TryParse()
        {
            try
            {
                var msh = this.Message.Split('|');

                var r = base.TryParse();

                return r;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
