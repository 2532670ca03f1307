/*
 * Holds the settings of one SMTP account for sending mail, plus a list type for such accounts.
 * Both only carry data: identity comes from BaseItem and list handling from BaseList. Nothing here
 * sends mail or checks the values.
 */
namespace Zeitplaner.Business.Email
{
    /// <summary>
    /// SMTP-Konto zum Versenden von E-Mails
    /// </summary>
    public class EmailAccount : BaseItem
    {
        public string Name { get; set; }
        public string FromEmailAddress { get; set; }
        public string FromName { get; set; }
        public string ReplyToEmailAddress { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
        public bool UseSsl { get; set; }
        public int Timeout { get; set; }
        public bool UseCredentials { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool SendAcknowledgment { get; set; }
    }

    /// <summary>
    /// Liste der E-Mail-Konten
    /// </summary>
    public class EmailAccountList : BaseList<EmailAccount>
    {
    }
}
