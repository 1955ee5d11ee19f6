namespace FENRATRA.Commons.Raports.emailSendingData
{
    /// <summary>
    /// The outgoing mail settings of the company (address, sender name, SMTP server and login).
    /// </summary>
    public class EmailData
    {
        public string emailAddress { get; set; }
        public string from { get; set; }
        public string emailPort { get; set; }
        public string host { get; set; }
        public bool enableSsl { get; set; }
        public string userName { get; set; }
        public string password { get; set; }
    }

    /// <summary>
    /// A single process-wide slot that is null until LoadSendingEmaiData.ReadEmailData fills it.
    /// </summary>
    public static class EmailManager
    {
        public static EmailData CurrentEmailData { get; set; }
    }
}
