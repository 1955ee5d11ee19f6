/*
 * Builds and parses HL7 ACK^R01 acknowledgements for received results. The constructor frames an
 * MSH and an MSA segment between the MLLP start byte 0x0B and the end byte 0x1C plus carriage
 * return, reusing the given Acknowledge's control id. TryParse hands all reading to the base
 * class.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.AbbottArhitectHL7.Output;

namespace FENRATRA.communication.messages.AbbottArhitectHL7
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
            // MSA code AA reports acceptance, and MSH-10 and MSA-2 carry the same control id so
            // the sender can match the reply to its message.
            Message =  $"{'\x0B'}MSH|^~\\&|Mindray|Fenratra|||{DateTime.Now.ToString(DateFormatPattern)}||ACK^R01|{acknowledge.MessageControlId}|P|2.3.1||||0||ASCII|||\r" +  
                $"MSA|AA|{acknowledge.MessageControlId}|Message accepted|||0|\r" +
                $"{'\x1C'}\r"; 
        }

        public override Acknowledge TryParse()
        {
            try
            {
                var fields = Message.Split('|');
                var parseOutput = base.TryParse();

                return parseOutput;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }

}
