/*
 * Builds and reads Yumizen550EBi header records. The Header constructor writes the delimiters in
 * field 1, the instrument id in field 4, fixed values in fields 11 and 12 and the current local
 * time in field 13, the field TryParse reads as TimeOfMessage. TryParse lets MessageBase read
 * sequence and type first and returns null on any failure.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using FENRATRA.communication.messages.Yumizen550EBi.Output;

namespace FENRATRA.communication.messages.Yumizen550EBi
{
    public class HeaderMessage : MessageBase<Header>
	{
        /// <summary>
        /// Hides the inherited constant of the same value, so the builder and TryParse both use
        /// this pattern.
        /// </summary>
        public const string DateFormatPattern = "yyyyMMddHHmmss";

		public HeaderMessage()
		{
		}

		public HeaderMessage(string rawMessage)
			: base(rawMessage)
		{
		}

		public HeaderMessage(MessageBase<OutputBase> other)
			: base(other)
		{
		}

		public HeaderMessage(Header header)
		{
			// Fields 11 and 12 are fixed "P" and "LIS2-A2"; the timestamp is DateTime.Now in
			// yyyyMMddHHmmss.
			Message = string.Format("{0}H|{1}|||{2}|||||||P|LIS2-A2|{3}", header.Sequence, header.Delimiters, header.InstrumentId, DateTime.Now.ToString(DateFormatPattern));
		}

		#region Methods

        public override Header TryParse()
		{
			try
			{
				var messageParts = Message.Split('|');

				var output = base.TryParse();
				if (output == null || output.RecordTypeId != "H") throw new System.ArgumentException("RecordTypeId not matching interpreter!");

				output.Delimiters = messageParts[1];

				var instrumentType = messageParts[4];
				// A non-empty field 4 needs at least three '^' parts; a bare value makes index 1
				// throw, and the catch returns null for the whole header.
				if (!string.IsNullOrEmpty(instrumentType))
				{
					var instrumentParameters = instrumentType.Split('^');
					output.InstrumentType = instrumentParameters[0];
					output.InstrumentId = instrumentParameters[1];
					output.SoftwareVersion = instrumentParameters[2];
				}

				// H|2&XH3 27L0000SYS||^^^|||||||P|||
				output.ProcessingId = messageParts[11];
                // hack: prevent error where timestamp is fine but suffixed with +TIME
			    if (messageParts.Length > 13 &&
			        !string.IsNullOrWhiteSpace(messageParts[13]) && DateTime.TryParseExact(messageParts[13], DateFormatPattern, null, DateTimeStyles.None, out var timeOfMessage)) output.TimeOfMessage = timeOfMessage;

				return output;
			}
			catch (System.Exception e)
			{
				Debug.Print(e.Message);
				return null;
			}
		} 

		#endregion
	}
}
