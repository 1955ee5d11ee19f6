/*
 * Parses result records on top of the shared prefix parser. It turns the caret-split test field
 * into a test code and takes the value field as text. Any exception, including a record type other
 * than R, yields null.
 */
using FENRATRA.communication.messages.BioRadD10.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.BioRadD10
{
    public class ResultMessage : MessageBase<Result>
    {
        public ResultMessage() { }

        public ResultMessage(string rawMessage) : base(rawMessage) { }

        public ResultMessage(MessageBase<OutputBase> other) : base(other) { }

        public override Result TryParse()
        {
            try
            {
                string[] parts = this.Message.Split('|');
                Result baseMessage = base.TryParse();
                if (baseMessage == null || baseMessage.RecordTypeId != "R") throw new ArgumentException($"RecordTypeId not matching interpreter!");

                string measurePart = parts[2];
                if (!string.IsNullOrEmpty(measurePart))
                {
                    string[] measureMentParts = measurePart.Split('^');
                    // The test code joins the fourth and fifth caret components with a hyphen,
                    // e.g. ^^^a^b becomes a-b; fewer than five components throw and null is
                    // returned.
                    baseMessage.ManufacturerDefinedTestCode = $"{measureMentParts[3]}-{measureMentParts[4]}";
                }
                // Field 3 is stored unconverted, so parsing of numbers and units is left to
                // whoever consumes the ResultItem.
                baseMessage.ResultValue = parts[3];

                return baseMessage;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                
            }
            return null;
        }
    }
}
