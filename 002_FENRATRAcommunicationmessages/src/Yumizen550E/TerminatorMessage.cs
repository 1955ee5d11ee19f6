/*
 * Builds and reads Yumizen550E terminator records; the Sequence constructor writes code N in field
 * 2, which TryParse maps back onto Terminator.TerminationCodes.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.Yumizen550E.Output;

namespace FENRATRA.communication.messages.Yumizen550E
{
	public class TerminatorMessage : MessageBase<Terminator>
	{
		public TerminatorMessage()
		{
		}

		public TerminatorMessage(int Sequence)
		{
			Message = $"{Sequence}L|1|N";
		}

		public TerminatorMessage(string rawMessage)
			: base(rawMessage)
		{
		}

		public TerminatorMessage(MessageBase<OutputBase> other) : base(other) { }

		#region Methods

		public override Terminator TryParse()
		{
			try
			{
				var messageParts = Message.Split('|');

				var output = base.TryParse();
				if (output == null || output.RecordTypeId != "L") throw new ArgumentException("RecordTypeId not matching interpreter!");

                // Enum.TryParse is case-sensitive here; an unknown value leaves TerminationCode at
                // N, while a missing field 2 throws and yields null.
                if (Enum.TryParse(messageParts[2], out Terminator.TerminationCodes terminationCode)) 
				{ 
					output.TerminationCode = terminationCode;
				}

				return output;
			}
			catch (Exception e)
			{
				Debug.Print(e.Message);
				return null;
			}
		} 

		#endregion
	}
}
