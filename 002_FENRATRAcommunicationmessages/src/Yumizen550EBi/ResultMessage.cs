/*
 * Parses Yumizen550EBi result records: MessageBase supplies sequence and type, only "R" passes,
 * and fields 2, 3, 4 and 12 fill the test code, value, ResultMU and completion time. Failures are
 * printed to debug output and return null.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.Yumizen550EBi.Output;
using System.Globalization;

namespace FENRATRA.communication.messages.Yumizen550EBi
{
	public class ResultMessage : MessageBase<Result>
	{
		public ResultMessage()
		{
		}

		public ResultMessage(string rawMessage)
			: base(rawMessage)
		{
		}

		public ResultMessage(MessageBase<OutputBase> other) : base(other) { }

		#region Methods

		public override Result TryParse()
		{
			try
			{
				var messageParts = Message.Split('|');

				var output = base.TryParse();
				if (output == null || output.RecordTypeId != "R") throw new System.ArgumentException("RecordTypeId not matching interpreter!");

				var manufacturerDefinedTestCode = messageParts[2];
				if (!string.IsNullOrEmpty(manufacturerDefinedTestCode))
				{
					var testCodeComponents = manufacturerDefinedTestCode.Split('^');
					// Takes the fourth '^' component, so "^^^T1" gives "T1"; fewer than four
					// components throws and the record becomes null.
					output.ManufacturerDefinedTestCode = testCodeComponents[3];

				}
				// Fields 3 and 4 are copied as raw strings, with no numeric parsing.
				output.ResultValue = messageParts[3];
				output.ResultMU = messageParts[4];
				// hack: prevent error where timestamp is fine but suffixed with +TIME
				if (messageParts.Length > 12 && !string.IsNullOrWhiteSpace(messageParts[12]) && DateTime.TryParseExact(messageParts[12], DateFormatPattern, null, DateTimeStyles.None, out var resultCompleted))
					output.ResultCompleted = resultCompleted;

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
