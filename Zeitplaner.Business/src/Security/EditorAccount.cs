namespace Zeitplaner.Business.Security
{
    /// <summary>
    /// Bearbeiter der Datei (Windows-Anmeldung DOMAIN\Benutzer) mit seinen Rechten
    /// </summary>
    public class EditorAccount : BaseItem
    {
        public EditorAccount(string login, bool admin, bool write)
        {
            Login = login;
            IsAdmin = admin;
            WriteEnabled = write;
        }

        public string Login { get; private set; }
        public bool IsAdmin { get; private set; }
        public bool WriteEnabled { get; private set; }
    }

    /// <summary>
    /// Bearbeiterliste; nur wenn Enabled gesetzt ist, wird sie geprüft
    /// </summary>
    public class EditorAccountList : BaseList<EditorAccount>
    {
        public bool Enabled { get; set; }

        /// <summary>
        /// 0 = nur aufgeführte Bearbeiter dürfen die Datei lesen, 1 = nur aufgeführte Bearbeiter
        /// mit Admin- oder Schreibrecht dürfen schreiben, ab 2 darf jeder schreiben
        /// </summary>
        public int Options { get; set; }
    }
}
