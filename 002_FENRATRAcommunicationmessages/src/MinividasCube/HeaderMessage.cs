/*
 * Builds a header line of nine quoted, comma-separated column names, in the order OrderMessage
 * writes its fields, and ends it with the platform newline. TryParse always returns null.
 */
using System;

namespace FENRATRA.communication.messages.MinividasCube
{
    public class HeaderMessage : MessageBase<Output.Header>
    {
        public HeaderMessage() 
        {
            Message = $"\"senderName\",\"lastName\",\"Birthdate\",\"Sex\",\"location\",\"specimenIdentifier\",\"testIdentifier\",\"dilution\",\"source\"{Environment.NewLine}";
        }

        public override Output.Header TryParse()
        {
            return null;
        }
    }
}
