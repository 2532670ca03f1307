using Zeitplaner.Business.Sync;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Google-Kalender-Konto mit den Einstellungen der automatischen Synchronisation
    /// </summary>
    public class GoogleAccount : BaseSyncAccount
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public GoogleAccount()
        {
            // The same defaults as the sync dialog shows without an account; its NumericUpDowns
            // accept only 1..24 hours, 1..50 past and 1..99 coming months.
            SyncRepeatHours = 1;
            SyncPastMonths = 3;
            SyncNextMonths = 24;
            IanaTimeZoneName = "Europe/Berlin";
        }

        /// <summary>
        /// Kontoname (Teil des Dateinamens der gespeicherten Anmeldedaten)
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Flag, ob der Kalender nur gelesen wird
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Anzahl der vergangenen Monate, auf die die Synchronisation begrenzt wird
        /// </summary>
        public int SyncPastMonths { get; set; }

        /// <summary>
        /// Anzahl der kommenden Monate, auf die die Synchronisation begrenzt wird
        /// </summary>
        public int SyncNextMonths { get; set; }

        public bool SyncImportTermine { get; set; }
        public bool SyncImportUpdate { get; set; }
        public bool SyncImportRules { get; set; }
        public bool SyncImportUsedColors { get; set; }
        public bool SyncImportAllColors { get; set; }
        public bool SyncDeleteCancelledEvents { get; set; }

        public bool SyncExportTermine { get; set; }
        public bool SyncExportUpdate { get; set; }
        public bool SyncDeleteEventsInGoogle { get; set; }

        /// <summary>
        /// Flag, ob die Termindatei nach der automatischen Synchronisation gespeichert wird
        /// </summary>
        public bool SaveAfterSync { get; set; }

        /// <summary>
        /// IANA-Zeitzone der exportierten Termine, z.B. "Europe/Berlin"
        /// </summary>
        public string IanaTimeZoneName { get; set; }

        /// <summary>
        /// Name (Anzeige in der Kontenauswahl)
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
