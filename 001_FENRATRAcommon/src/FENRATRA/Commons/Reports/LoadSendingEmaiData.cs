using FENRATRA.Commons.Raports.emailSendingData;
using System;
using System.Data;
using System.Windows.Forms;

namespace FENRATRA.Commons.Reports
{
	/// <summary>
	/// Loads the outgoing mail settings from the company record into EmailManager.
	/// </summary>
	public static class LoadSendingEmaiData
	{
		/// <summary>
		/// Returns true only when every required field is present and the settings were stored. On
		/// false, EmailManager.CurrentEmailData is left as it was.
		/// </summary>
		public static bool ReadEmailData() {
			// Only the row with ID 1 is read. The SSL flag is selected but is not part of the
			// non-empty check.
			String selectString = @"SELECT `MAILADDRESS`, `SENDERNAME`, `SMTPSERVER`, `MAILU`, `MAILP`, `MAILPORT`, `USEMAILSSL` FROM `mycompany` WHERE `ID` = '1'";
			DataTable emailDataFromDB = common.DBModule.ExecuteQuery(selectString);
			// A missing row with ID 1 or a null or empty text field makes
			// the method return false.
			if (emailDataFromDB.Rows.Count > 0
				&& !String.IsNullOrEmpty(emailDataFromDB.Rows[0].Field<String>("MAILADDRESS"))
				&& !String.IsNullOrEmpty(emailDataFromDB.Rows[0].Field<String>("SENDERNAME"))
				&& !String.IsNullOrEmpty(emailDataFromDB.Rows[0].Field<String>("SMTPSERVER"))
				&& !String.IsNullOrEmpty(emailDataFromDB.Rows[0].Field<String>("MAILU"))
				&& !String.IsNullOrEmpty(emailDataFromDB.Rows[0].Field<String>("MAILP"))
				&& !String.IsNullOrEmpty(emailDataFromDB.Rows[0].Field<String>("MAILPORT")))
			{
				// A NULL USEMAILSSL in the database is read as false, because the check
				// above does not cover it.
				EmailManager.CurrentEmailData = new EmailData()
				{
					emailAddress = emailDataFromDB.Rows[0].Field<String>("MAILADDRESS"),
					from = emailDataFromDB.Rows[0].Field<String>("SENDERNAME"),
					emailPort = emailDataFromDB.Rows[0].Field<String>("MAILPORT"),
					host = emailDataFromDB.Rows[0].Field<String>("SMTPSERVER"),
					enableSsl = emailDataFromDB.Rows[0].Field<Boolean?>("USEMAILSSL") ?? false,
					userName = emailDataFromDB.Rows[0].Field<String>("MAILU"),
					password = emailDataFromDB.Rows[0].Field<String>("MAILP"),
				};
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
