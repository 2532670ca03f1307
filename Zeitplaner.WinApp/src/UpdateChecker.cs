/*
 * Decides whether a published update is newer than the running application by fetching a version
 * string over HTTP and comparing it with the assembly's file version.
 * GetCurrentUpdateVersionNumber returns that text, or null on any failure, and CheckForUpdate maps
 * null or empty input to NoConnection.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

namespace Zeitplaner.WinApp
{
    public static class UpdateChecker
    {
        /// <summary>
        /// Checkt, ob es ein offizielles Update gibt
        /// </summary>
        /// <param name="updateVersion">Dateiversion des verfügbaren Updates</param>
        public static UpdateCheck CheckForUpdate(string updateVersion)
        {
            // Both versions must split into exactly four dot-separated parts, otherwise the result
            // is Error before any parsing happens.
            var applicationVersion = new AssemblyData().FileVersion;
            string[] appVersionNumberArray = applicationVersion.Split('.');

            // An empty or null update version, such as the null that a failed download produces,
            // is treated as an unreachable server rather than as an error.
            if (!string.IsNullOrEmpty(updateVersion))
            {
                string[] updateVersionNumberArray = updateVersion.Split('.');
                if (updateVersionNumberArray.Length != 4 || appVersionNumberArray.Length != 4)
                    return UpdateCheck.Error;

                for (int i = 0; i < 4; i++)
                {
                    int currentVersionNumber;
                    int appVersionNumber;
                    try
                    {
                        currentVersionNumber = int.Parse(updateVersionNumberArray[i], CultureInfo.CurrentCulture);
                        appVersionNumber = int.Parse(appVersionNumberArray[i], CultureInfo.CurrentCulture);
                    }
                    catch (FormatException ex)
                    {
                        __logger.Error("Error parsing version number", ex);
                        return UpdateCheck.Error;
                    }
                    if (appVersionNumber > currentVersionNumber)
                        //Anwendungsversion ist neuer als die veröffentlichte Version (Passiert bei Entwicklern)
                        return UpdateCheck.VersionIsUpToDate;

                    if (appVersionNumber < currentVersionNumber)
                        //Veröffentlichtes Update ist neuer als die Anwendung
                        return UpdateCheck.NewUpdate;
                }
                // All four parts are equal.
                return UpdateCheck.VersionIsUpToDate;

            }
            return UpdateCheck.NoConnection;
        }

        /// <summary>
        /// Holt die aktuelle Update-Versionsnummer von der konfigurierten Update-Adresse
        /// </summary>
        /// <returns>Inhalt der Versionsdatei</returns>
        internal static string GetCurrentUpdateVersionNumber()
        {
            var versionAddress = Properties.Settings.Default.UpdateUrl;
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            StreamReader reader = null;
            string content = null;

            // Any exception, including timeout, DNS or HTTP errors, is logged and swallowed, so
            // content stays null.
            try
            {
                request = (HttpWebRequest)WebRequest.Create(versionAddress);
                // The timeout is in milliseconds, so this allows ten seconds.
                request.Timeout = 10000;
                request.UserAgent = "Zeitplaner4 Versionsabfrage";
                response = (HttpWebResponse)request.GetResponse();
                reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(1252)); // Windows-1252
                content = reader.ReadToEnd();
            }
            catch (Exception exception)
            {
                __logger.Error("Error getting newest Zeitplaner version file from www.update.example to check for updates", exception);
            }
            finally
            {
                // Runs on success and failure alike, so the response and the reader are released
                // even if reading threw.
                if (response != null) response.Close();
                if (reader != null) reader.Close();
            }
            return content;
        }

        private static readonly log4net.ILog __logger = log4net.LogManager.GetLogger(typeof(Program));
    }
}
