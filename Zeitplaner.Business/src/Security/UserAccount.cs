using System;

namespace Zeitplaner.Business.Security
{
    /// <summary>
    /// Benutzerkonto der Datei (Anmeldename und Passwort)
    /// </summary>
    public class UserAccount : BaseItem
    {
        /// <summary>
        /// isAdmin: the data file does not store it (the reader always passes false)
        /// </summary>
        public UserAccount(string login, string password, bool isAdmin)
        {
            Login = login;
            Password = password;
        }

        public string Login { get; private set; }
        public string Password { get; private set; }

        internal bool Accepts(string login, string password)
        {
            return string.Equals(Login, login, StringComparison.OrdinalIgnoreCase) && Password == password;
        }
    }

    /// <summary>
    /// Benutzerkonten der Datei; ohne Konten darf jeder die Datei öffnen
    /// </summary>
    public class UserAccountList : BaseList<UserAccount>
    {
        /// <summary>
        /// Wirft eine UnauthorizedAccessException, wenn die Datei Benutzerkonten hat und keines
        /// zu Anmeldename und Passwort passt
        /// </summary>
        public void CheckUserRights(string login, string password)
        {
            lock (_lock)
            {
                if (Count == 0 || Exists(u => u.Accepts(login, password)))
                    return;
            }
            throw new UnauthorizedAccessException("Anmeldename oder Passwort ist falsch. Sie besitzen keine Berechtigung, diese Datei zu öffnen.");
        }
    }
}
