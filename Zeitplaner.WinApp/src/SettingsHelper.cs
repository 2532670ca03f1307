using System;
using System.Configuration;
using log4net;

namespace Zeitplaner.WinApp
{
    public static class SettingsHelper
    {
        private static readonly ILog __logger = LogManager.GetLogger(typeof(SettingsHelper));

        /// <summary>
        /// Speichert die Benutzereinstellungen. Ein Fehler (z.B. gesperrte oder beschädigte
        /// user.config) wird nur geloggt, damit das Schließen eines Fensters nicht scheitert.
        /// </summary>
        public static void SaveSettingsSafe()
        {
            try
            {
                // Monos Settings-Provider schreibt nicht gesetzte Eigenschaften leer in die user.config
                foreach (SettingsProperty p in Properties.Settings.Default.Properties)
                    Properties.Settings.Default[p.Name] = Properties.Settings.Default[p.Name];
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                __logger.Error("Fehler beim Speichern der Einstellungen", ex);
            }
        }
    }
}
