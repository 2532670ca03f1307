/*
 * Starts the desktop application: it sets up logging and WinForms rendering, logs the
 * saved-licence check, passes the configured web API address to the data container, and loads
 * calendar data from the start-up folder. It then creates the main window, optionally opens the
 * last file in it, and runs the message loop.
 */
using System;
using System.IO;
using System.Windows.Forms;
using log4net;
using Zeitplaner.Data;

namespace Zeitplaner.WinApp
{
    static class Program
    {
        private static readonly ILog __logger = LogManager.GetLogger(typeof(Program));

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            log4net.Config.XmlConfigurator.Configure();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Ohne gültige Lizenz bleibt das Programm in dem Modus, den RegistrationInfo ergibt.
            __logger.InfoFormat("Lizenzprüfung: {0}", RegistrationInfo.CheckSavedLicence());
            DataContainer.Instance.ZplOnlineWebApiBaseAddress = Properties.Settings.Default.ZplOnlineApiBaseUrl;
            CalendarData.ReadAllCalendarData(Application.StartupPath);

            HauptFenster hauptFenster = new HauptFenster();
            string lastFile = Properties.Settings.Default.StartLastFileName;
            // The last file opens only when the setting is on and the path still exists; otherwise
            // that step is skipped without a message.
            if (Properties.Settings.Default.StartOpenLastFile && !string.IsNullOrEmpty(lastFile) && File.Exists(lastFile))
            {
                hauptFenster.OpenZplFile(lastFile);
            }
            Application.Run(hauptFenster);
        }
    }
}
