/*
 * Holds the program's licence state in static fields and decides whether stored licence keys are
 * valid. CheckSavedLicence reads a main key and a second Wp key, from lic.xml in the startup
 * folder or, when that yields nothing, from a per-version registry key, then runs CheckWpLicence
 * and CheckLicence. Both checks decrypt with Encryptor and unpack digits or semicolon fields into
 * a version level and expiry dates. They store these in the static fields and, once the range
 * checks pass, in DataContainer.Instance, then map the outcome to a RegistrationCode. The
 * Is...Version properties and VersionInfoText read the fields afterwards, so they reflect the last
 * check that ran.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Zeitplaner.Data;
using log4net;
using System.IO;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Lizenzinformationen
    /// </summary>
    internal static class RegistrationInfo
    {
        #region Fields

        /// <summary>
        /// Logging
        /// </summary>
        private static readonly ILog __logger = LogManager.GetLogger(typeof(RegistrationInfo));
        /// <summary>
        /// Gültig bis Datum
        /// </summary>
        internal static DateTime ValidUntil = DateTime.MinValue;
        /// <summary>
        /// Kostenlose updates bis Datum
        /// </summary>
        internal static DateTime UpdatesUntil = DateTime.MinValue;
        /// <summary>
        /// Set by CheckWpLicence as soon as the date field parses, even when the key is then
        /// rejected.
        /// </summary>
        internal static DateTime ValidUntilWp = DateTime.MinValue;
        internal static DateTime UpdatesUntilWp = DateTime.MinValue;
        /// <summary>
        /// VersionInfo aus Lizenz
        /// Freeware = 0
        /// Standard = 1
        /// Spezial = 2
        /// Extra = 3
        /// Extra mit Google Sync = 4
        /// Standard Business = 5
        /// Extra Business = 6 
        /// Beta = 7
        /// Entwicklerversion = 8
        /// </summary>
        internal static int VersionInfo = -1;
        /// <summary>
        /// Stays -1 until CheckWpLicence parses the version field; like VersionInfo, it is written
        /// before the range check, so a rejected key can leave its value here.
        /// </summary>
        internal static int VersionInfoWp = -1;

        /// <summary>
        /// RegistryKeyPath
        /// </summary>
        private static string regKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Lanrario-Software\Zeitplaner\{0}";

        #endregion Fields

        #region Methods

        /// <summary>
        /// Gibt die Version entsprechend der Lizenzdaten zurück
        /// </summary>
        /// <returns></returns>
        internal static string VersionInfoText()
        {
            // Before any check has run, VersionInfo is -1, which yields "???".
            if (RegistrationInfo.VersionInfo == 0)
                return "Freeware Version";
            else if (RegistrationInfo.VersionInfo == 1)
                return "Standard Vollversion";
            else if (RegistrationInfo.VersionInfo == 2)
                return "Spezialversion";
            else if (RegistrationInfo.VersionInfo == 3)
                return "Extraversion";
            else if (RegistrationInfo.VersionInfo == 4)
                return "Extra mit Google Sync";
            else if (RegistrationInfo.VersionInfo == 5)
                return "Standard Business";
            else if (RegistrationInfo.VersionInfo == 6)
                return "Extraversion Business";
            else if (RegistrationInfo.VersionInfo == 7)
                return "Beta Tester - kein Produktiveinsatz!";
            else if (RegistrationInfo.VersionInfo == 8)
                return "Entwicklerversion - kein Produktiveinsatz!";
            else
                return "???";

        }

        /// <summary>
        /// These levels are cumulative thresholds: VersionInfo 5 makes every property up to
        /// IsBusinessStandardVersion true but IsBusinessExtraVersion false, and 7 or 8 satisfy all
        /// of them.
        /// </summary>
        internal static bool IsStandardVersion
        {
            get
            {
                return RegistrationInfo.VersionInfo >= 1;
            }
        }

        internal static bool IsSpecialVersion
        {
            get
            {
                return RegistrationInfo.VersionInfo >= 2;
            }
        }
        internal static bool IsExtraVersion
        {
            get
            {
                return RegistrationInfo.VersionInfo >= 3;
            }
        }
        internal static bool IsExtraGoogleSyncVersion
        {
            get
            {
                return RegistrationInfo.VersionInfo >= 4;
            }
        }
        internal static bool IsBusinessStandardVersion
        {
            get
            {
                return RegistrationInfo.VersionInfo >= 5;
            }
        }
        internal static bool IsBusinessExtraVersion
        {
            get
            {
                return RegistrationInfo.VersionInfo >= 6;
            }
        }

        /// <summary>
        /// Depends only on the second licence, never on VersionInfo.
        /// </summary>
        internal static bool IsWartungsplanerEnabled
        {
            get
            {
                return RegistrationInfo.VersionInfoWp >= 1;
            }
        }

        /// <summary>
        /// Gibt die Kurzversion der Version zurück
        /// </summary>
        /// <returns></returns>
        internal static string ShortAssemblyVersion()
        {
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            version = version.Remove(3);

            return version;
        }

        /// <summary>
        /// Gibt die Zahl der Version zurück
        /// </summary>
        /// <returns></returns>
        internal static int VersionNumber()
        {
            string version = RegistrationInfo.ShortAssemblyVersion();

            version = version.Replace(".", "");

            int result = 0;
            // When parsing fails, TryParse leaves result at 0, so "4.2" gives 42 and unparsable
            // input gives 0.
            int.TryParse(version, out result);

            return result;
        }

        /// <summary>
        /// Gibt die Version der Datei als Int zurück
        /// </summary>
        /// <returns>Produktversion als int</returns>
        internal static int FileVersion()
        {
            AssemblyData data = new AssemblyData();

            string fileVersion = data.ProductVersion;

            // "4.2.0" becomes "4.2" and then 42. A product version shorter than three characters
            // or with non-digits throws, and CheckLicence's catch turns that into InvalidLicence.
            fileVersion = fileVersion.Substring(0, 3);

            fileVersion = fileVersion.Replace(".", "");
            return int.Parse(fileVersion);
        }

        /// <summary>
        /// Gibt das Datum des Compiles der EXE zurück
        /// </summary>
        /// <returns>DateTime</returns>
        internal static DateTime ExeDate()
        {
            AssemblyData data = new AssemblyData();

            string exeDate = data.InternalTimestamp;
            DateTime result = DateTime.MinValue;


            // The timestamp is parsed with the current culture; on failure the result is
            // DateTime.MinValue, which makes the update check in CheckLicence accept any date
            // after it.
            DateTime.TryParse(exeDate, out result);
            return result.Date;
        }

        /// <summary>
        /// User Infos über das Registrierungsprogramm speichern
        /// </summary>
        /// <param name="name"></param>
        /// <param name="company"></param>
        /// <param name="licence"></param>
        /// <param name="wpLic"></param>
        /// <returns></returns>
        internal static bool SaveUserInfos(string name, string company, string licence, string wpLic)
        {
            try
            {
                //Aufruf des Programms
                Process process = Process.Start(Path.Combine(Application.StartupPath, "Zeitplaner4Registrierung.exe"), string.Format("{0} {1} {2} {3}", QuoteArgument(name), QuoteArgument(company), QuoteArgument(licence), QuoteArgument(wpLic)));
            }
            catch (Exception ex)
            {
                __logger.Error("Fehler beim Schreiben der Lizenzdaten", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Setzt einen Wert als einzelnes Kommandozeilenargument in Anführungszeichen
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // Follows the Windows argument-splitting rules: backslashes are literal unless they
            // precede a quote. Before a quote each is doubled and one more escapes the quote, e.g.
            // a\"b becomes "a\\\"b". Null is treated as empty and gives "".
            StringBuilder builder = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value ?? "")
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                builder.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                builder.Append(c);
                backslashes = 0;
            }
            // Trailing backslashes are doubled so the closing quote is not escaped, e.g. C:\dir\
            // becomes "C:\dir\\".
            builder.Append('\\', backslashes * 2);
            builder.Append('"');
            return builder.ToString();
        }

        /// <summary>
        /// Gibt die Lizenznummer aus den Benutzerinformationen zurück
        /// </summary>
        /// <returns></returns>
        internal static string GetSavedLicenceNumber()
        {
            string licence;
            try
            {
                // Each short version reads its own subkey under HKEY_LOCAL_MACHINE, so keys saved
                // for another major.minor are not found.
                string registryKeyPath = string.Format(CultureInfo.CurrentCulture, regKey, RegistrationInfo.ShortAssemblyVersion());
                __logger.Debug("trying to get licence from registry path: " + registryKeyPath);
                // Registry.GetValue returns null when the key path is missing and "" when only the
                // value is missing; a non-string value makes the cast throw, which yields "".
                licence = (string)Registry.GetValue(registryKeyPath, "SN", "");
                // Logs only whether a value exists, never the key itself.
                __logger.Debug("found sn key: " + (string.IsNullOrEmpty(licence) ? "<leer>" : "***"));
            }
            catch (Exception ex)
            {
                __logger.Warn("Fehler beim Auslesen der Benutzerinformationen 1", ex);
                return "";
            }
            return licence;
        }

        internal static string GetSavedWpLicenceNumber()
        {
            string licence;
            try
            {
                string registryKeyPath = string.Format(CultureInfo.CurrentCulture, regKey, RegistrationInfo.ShortAssemblyVersion());
                __logger.Debug("trying to get licence from registry path: " + registryKeyPath);
                // Reads the same "Wp" value as GetSavedWpLicence.
                licence = (string)Registry.GetValue(registryKeyPath, "Wp", "");
                __logger.Debug("found sn key: " + (string.IsNullOrEmpty(licence) ? "<leer>" : "***"));
            }
            catch (Exception ex)
            {
                __logger.Warn("Fehler beim Auslesen der Benutzerinformationen 1", ex);
                return "";
            }
            return licence;
        }

        internal static string GetSavedWpLicence()
        {
            string licence;
            try
            {
                string registryKeyPath = string.Format(CultureInfo.CurrentCulture, regKey, RegistrationInfo.ShortAssemblyVersion());
                __logger.Debug("trying to get wplicence from registry path: " + registryKeyPath);
                licence = (string)Registry.GetValue(registryKeyPath, "Wp", "");
                __logger.Debug("found wp key: " + (string.IsNullOrEmpty(licence) ? "<leer>" : "***"));
            }
            catch (Exception ex)
            {
                __logger.Warn("Fehler beim Auslesen der Benutzerinformationen wp", ex);
                return "";
            }
            return licence;
        }

        /// <summary>
        /// Gibt den Namen aus den Benutzerinformationen zurück
        /// </summary>
        /// <returns></returns>
        internal static string GetSavedName()
        {
            string name;
            try
            {
                name = (string)Registry.GetValue(string.Format(CultureInfo.CurrentCulture, regKey, RegistrationInfo.ShortAssemblyVersion()), "Name", "");
            }
            catch (Exception ex)
            {
                
                __logger.Warn("Fehler beim Auslesen der Benutzerinformationen 2", ex);
                return "";
            }
            return name;
        }

        /// <summary>
        /// Gibt die Firma aus den Benutzerinformationen zurück
        /// </summary>
        /// <returns></returns>
        internal static string GetSavedCompany()
        {
            string company;
            try
            {
                company = (string)Registry.GetValue(string.Format(CultureInfo.CurrentCulture, regKey, RegistrationInfo.ShortAssemblyVersion()), "Company", "");
            }
            catch (Exception ex)
            {
                __logger.Warn("Fehler beim Auslesen der Benutzerinformationen 3", ex);
                return "";
            }
            return company;
        }

       

        private static string GetLicenceFromFile()
        {
            // The file is read as plain text, not parsed as XML; any read error leaves the result
            // empty, which makes CheckSavedLicence fall back to the registry.
            string path = Path.Combine(Application.StartupPath, "lic.xml");
            string result = "";
            try
            {
                if (File.Exists(path))
                {
                    result = File.ReadAllText(path);
                }
            }
            catch (Exception)
            {
                //do nothing all other output happens with empty string
            }
            return result;
        }

        /// <summary>
        /// Prüft die gespeicherte Lizenz
        /// </summary>
        /// <returns>ValidLicence wenn valide Lizenz</returns>
        internal static RegistrationCode CheckSavedLicence()
        {
            __logger.Debug("Checking licence");
            string licenceNumber= GetLicenceFromFile();
            string licenceNumberWp = "";
            // File contents take precedence. The registry is consulted only when the file is
            // absent, unreadable or empty.
            if (string.IsNullOrEmpty(licenceNumber))
            {
                licenceNumber = GetSavedLicenceNumber();
                licenceNumberWp = GetSavedWpLicenceNumber();
            }
            else
            {
                // The file may hold "main;wp". Without a semicolon the whole text is the main key
                // and the Wp key stays empty, which CheckWpLicence rejects.
                if (licenceNumber.Contains(";"))
                {
                    string[] split = licenceNumber.Split(';');
                    if (split.Length > 0)
                    {
                        licenceNumber = split[0];
                    }
                    if (split.Length > 1)
                    {
                        licenceNumberWp= split[1];
                    }
                }

            }

            // Runs first to set VersionInfoWp and ValidUntilWp; only the main check's result is
            // returned.
            CheckWpLicence(licenceNumberWp, false);
            return CheckLicence(licenceNumber, false);

            
        }

        /// <summary>
        /// Lizenzschlüssel überprüfen
        /// </summary>
        /// <param name="licenceNumber">Der zu überprüfende Key</param>
        /// <returns>ValidLicence wenn Key korrekt</returns>
        internal static RegistrationCode CheckLicence(string licenceNumber, bool allowFreeVersion = false)
        {
            string decryptedKey;
            try
            {
                Encryptor encryptor = new Encryptor();
                decryptedKey = encryptor.Decrypt(licenceNumber);
            }
            catch (Exception ex)
            {
                __logger.Error("Fehler beim Entschlüsseln des Lizenzschlüssels", ex);
                return RegistrationCode.InvalidLicence;
            }
            if (string.IsNullOrEmpty(decryptedKey))
            {
                __logger.Error("Fehler. Kein Lizenzschlüssel vorhanden.");
                return RegistrationCode.InvalidLicence;
            }
            try
            {
                // The plaintext must be a decimal integer; anything else throws and yields
                // InvalidLicence.
                long fullKeyInt = long.Parse(decryptedKey, CultureInfo.InvariantCulture);

                long keyCheck = fullKeyInt % 1000;

                // Subtracts keyCheck × 1001001001, i.e. keyCheck from each of the four lowest
                // three-digit groups. The lowest group becomes 000 and the division below drops
                // it; e.g. keyCheck 5 subtracts 5005005005.
                fullKeyInt = fullKeyInt - keyCheck - keyCheck * 1000 - keyCheck * 1000 * 1000 - keyCheck * 1000 * 1000 * 1000;

                long datePart = (fullKeyInt / 1000);

                int vercheck = 0;
                // A 15-digit plaintext carries two extra digits read here. With vercheck 43 and
                // FileVersion 42 the key is rejected, so such a key only works from that file
                // version on.
                if (decryptedKey.Length == 15)
                {
                    vercheck = (int)(datePart % 100);
                    datePart /= 100;

                    //Wenn der Compile der Datei nach dem licencheck compiliert wurde
                    if (RegistrationInfo.FileVersion() < vercheck)
                    {
                        return RegistrationCode.InvalidLicence;
                    }
                }

                // The lowest remaining digit is the version level; it is stored before validation,
                // so the field changes even for keys rejected below.
                int versionInfo = (int)(datePart % 10);
                VersionInfo = versionInfo;
                if (decryptedKey.Length == 13)
                {
                    if (VersionInfo == 4)
                    {
                        VersionInfo = 5;
                    }
                }

                // The upper digits plus an offset give a day count for ValidUntil. The lower five
                // digits divided by 10, which drops the version digit, plus an offset and times 12
                // give the update day count; e.g. 12345 gives (1234 + 60000) × 12 = 734808.
                int datePartLicence = (int)(datePart / 100000) + 700000;
                int datePartFreeUpdates = ((int)(datePart % 100000) / 10 + 60000) * 12;

                // The day counts are measured from DateTime.MinValue; values past
                // DateTime.MaxValue throw and end in InvalidLicence.
                ValidUntil = new DateTime(datePartLicence * TimeSpan.TicksPerDay);
                UpdatesUntil = new DateTime(datePartFreeUpdates * TimeSpan.TicksPerDay);

                UpdatesUntil = UpdatesUntil.AddDays(20);

                // A ValidUntil equal exactly to this date is exempt from the clamp and the expiry
                // test below.
                DateTime specialDate = new DateTime(1992, 3, 17);

                // The update period is cut to the licence period, so the 20 added days never
                // extend past ValidUntil.
                if (UpdatesUntil > ValidUntil && ValidUntil != specialDate)
                    UpdatesUntil = ValidUntil;

                // && binds tighter than ||: the key fails when it has expired (unless it has the
                // exempt date) or when it runs more than 63 days beyond today.
                if (ValidUntil < DateTime.Today && ValidUntil != specialDate || ValidUntil > DateTime.Today.AddDays(63))
                    return RegistrationCode.InvalidTestingLicence;

                // Updates must reach at least the build date from ExeDate and at most ten years
                // ahead. A failure here is reported as InvalidUpdate, distinct from the expiry
                // result above.
                if (UpdatesUntil < ExeDate() || UpdatesUntil > DateTime.Today.AddYears(10))
                    return RegistrationCode.InvalidUpdate;

                // Accepts levels 1 to 7, or 0 only when allowFreeVersion is set; CheckSavedLicence
                // passes false, and level 8 is rejected.
                if (RegistrationInfo.VersionInfo < 0 || RegistrationInfo.VersionInfo < 1 && !allowFreeVersion || RegistrationInfo.VersionInfo > 7)
                    return RegistrationCode.InvalidLicence;

                // DataContainer is updated only once the range checks above have passed.
                DataContainer.Instance.VersionInfo = VersionInfo;

                // After a fixed cut-off date every otherwise valid key reports OutOfDate.
                if (System.DateTime.Now > new System.DateTime(2077, 6, 17))
                {
                    return RegistrationCode.OutOfDate;
                }

                // Success also needs a 13- or 15-digit plaintext and a 25-character entered key;
                // anything else falls through to the generic error below, with the fields already
                // set.
                if ((decryptedKey.Length == 13 || decryptedKey.Length == 15) && licenceNumber.Length == 25)
                {
                    return RegistrationCode.ValidLicence;
                }
            }
            catch (Exception ex)
            {
                __logger.Error("Fehler beim Auslesen der Lizenzinformationen", ex);
                return RegistrationCode.InvalidLicence;
            }
            __logger.Error("Sonstiger Fehler beim Auswerten des Lizenzschlüssels");
            return RegistrationCode.InvalidLicence;
        }

        internal static RegistrationCode CheckWpLicence(string licenceNumber, bool allowFreeVersion = false)
        {
            string decryptedKey;
            try
            {
                Encryptor encryptor = new Encryptor();
                decryptedKey = encryptor.Decrypt(licenceNumber);
            }
            catch (Exception ex)
            {
                __logger.Error("Fehler beim Entschlüsseln des Lizenzschlüssels", ex);
                return RegistrationCode.InvalidLicence;
            }
            if (string.IsNullOrEmpty(decryptedKey))
            {
                __logger.Error("Fehler. Kein Lizenzschlüssel vorhanden.");
                return RegistrationCode.InvalidLicence;
            }
            try
            {
                // The plaintext here is "Wpl;days;version;random". Fewer than four fields throw on
                // indexing and yield InvalidLicence.
                string[] components = decryptedKey.Split(';');
                string identifier = components[0];
                string validToString = components[1];
                // The day field plus 717000 is turned into a string and parsed back; e.g. "3000"
                // gives 720000 days from DateTime.MinValue.
                string validTo = int.Parse(validToString) + 717000+"";
                string vercheck = components[2];
                string random = components[3];

                VersionInfoWp = int.Parse(vercheck);
                int randomCheck = int.Parse(random);
                
                ValidUntilWp = new DateTime(int.Parse(validTo)* TimeSpan.TicksPerDay);
                
                // Checked after ValidUntilWp and VersionInfoWp are already written, so a wrong
                // identifier still changes those fields.
                if(identifier!="Wpl" || randomCheck<0 ||randomCheck>1000)
                {
                    return RegistrationCode.InvalidLicence;
                }
                
                DateTime specialDate = new DateTime(1997, 11, 23);

                // Same precedence as in CheckLicence: expired (unless it has this exempt date) or
                // more than 63 days ahead gives InvalidTestingLicence.
                if (ValidUntilWp < DateTime.Today && ValidUntilWp != specialDate || ValidUntilWp > DateTime.Today.AddDays(63))
                    return RegistrationCode.InvalidTestingLicence;

                if (VersionInfoWp < 0 || VersionInfoWp < 1 && !allowFreeVersion || VersionInfoWp > 7)
                    return RegistrationCode.InvalidLicence;

                DataContainer.Instance.VersionInfoWp= VersionInfoWp;

                if (System.DateTime.Now > new System.DateTime(2177, 6, 17))
                {
                    return RegistrationCode.OutOfDate;
                }

                // The plaintext must be exactly 15 characters, so "Wpl" and three semicolons leave
                // nine characters for the three numbers.
                if (decryptedKey.Length == 15 && licenceNumber.Length == 25)
                {
                    return RegistrationCode.ValidLicence;
                }
            }
            catch (Exception ex)
            {
                __logger.Error("Fehler beim Auslesen der Lizenzinformationen", ex);
                return RegistrationCode.InvalidLicence;
            }
            __logger.Error("Sonstiger Fehler beim Auswerten des Lizenzschlüssels");
            return RegistrationCode.InvalidLicence;
        }

        
        #endregion Methods
    }
}
