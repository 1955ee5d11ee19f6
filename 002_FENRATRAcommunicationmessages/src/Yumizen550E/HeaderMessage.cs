/*
 * Builds and reads Yumizen550E header records. The Header constructor writes values at the same
 * '|' positions TryParse reads back: delimiters in field 1, instrument in field 4, processing id
 * in field 11. TryParse lets MessageBase read the sequence and type first, then fills the header
 * fields, and returns null on any failure.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using FENRATRA.communication.messages.Yumizen550E.Output;

namespace FENRATRA.communication.messages.Yumizen550E
{
	public class HeaderMessage : MessageBase<Header>
	{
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
			// For Sequence 1, Delimiters "D", InstrumentId "X" and ProcessingId "P" this gives
			// "1H|D|||X|||||||P"; three pipes after the delimiters and seven after the instrument
			// id place those values in fields 4 and 11.
			Message = string.Format("{0}H|{1}|||{2}|||||||{3}", header.Sequence, header.Delimiters, header.InstrumentId, header.ProcessingId.ToString());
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
				// A non-empty field 4 needs at least three '^' parts; a bare "X" makes index 1
				// throw, and the catch turns the whole header into null.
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
