/*
 * Reads a Yumizen550E patient record: after MessageBase yields the sequence and type, anything but
 * "P" is rejected and field 2 becomes Id, so "1P|1|A" gives Id "A". Any exception, including too
 * few fields, is printed to debug output and returns null.
 */
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.Yumizen550E.Output
{
	public class PatientMessage : MessageBase<Patient>
	{
		public PatientMessage()
		{
		}

		public PatientMessage(string rawMessage)
			: base(rawMessage)
		{
		}

		public PatientMessage(MessageBase<OutputBase> other) : base(other) { }

		public PatientMessage(PatientData patient, int sequence)
		{
			Message = null;
		}

		#region Methods

		public override Patient TryParse()
		{
			try
			{
				var messageParts = Message.Split('|');
				var output = base.TryParse();
				if (output == null || output.RecordTypeId != "P") throw new System.ArgumentException("RecordTypeId not matching interpreter!");
				output.Id = messageParts[2];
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
