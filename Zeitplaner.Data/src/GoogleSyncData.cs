/*
 * Holds the settings for one Google calendar sync run. Create copies them from a GoogleAccount and
 * turns its month counts into concrete import and export windows around the current time.
 */
using System;
using Zeitplaner.Business;

namespace Zeitplaner.Data {

    [Serializable()]
    public class GoogleSyncData : BaseSyncData {
        /// <summary>
        /// These values apply when an instance is built directly; Create also keeps CalendarId and
        /// ResultsPerPage at them, because it never sets those two.
        /// </summary>
        public GoogleSyncData() {
            CalendarId = "primary";
            ResultsPerPage = -1;
            IanaTimeZoneName = "Europe/Berlin";
        }


        #region Variables
        private string _calendarId;
        #endregion

        #region Properties
        public string CalendarId {
            get { return _calendarId; }
            set { _calendarId = value; }
        }

        private string _googleAccountName;
        public string GoogleAccountName {
            get { return _googleAccountName; }
            set { _googleAccountName = value; }
        }

        private int _resultsPerPage;
        public int ResultsPerPage {
            get { return _resultsPerPage; }
            set { _resultsPerPage = value; }
        }

        private bool _readOnly;
        public bool ReadOnly {
            get { return _readOnly; }
            set { _readOnly = value; }
        }

        private bool _importUsedColors;
        public bool ImportUsedColors {
            get { return _importUsedColors; }
            set { _importUsedColors = value; }
        }

        private bool _importAllColors;
        public bool ImportAllColors {
            get { return _importAllColors; }
            set { _importAllColors = value; }
        }

        private bool _saveAfterSync;
        public bool SaveAfterSync {
            get { return _saveAfterSync; }
            set { _saveAfterSync = value; }
        }

        private string _ianaTimeZoneName;
        public string IanaTimeZoneName {
            get { return _ianaTimeZoneName; }
            set { _ianaTimeZoneName = value; }
        }
        #endregion


        /// <summary>
        /// Both windows run from SyncPastMonths before now to SyncNextMonths after now, in local
        /// time; with 3 and 6, the start lies three months before the call and the end six months
        /// after. Each bound reads DateTime.Now separately, so the import and export bounds can
        /// differ by a few ticks.
        /// </summary>
        public static GoogleSyncData Create(GoogleAccount account) {
            var data = new GoogleSyncData();
            data.GoogleAccountName = account.Name;
            data.ReadOnly = account.ReadOnly;

            #region Import
            data.ImportTermine = account.SyncImportTermine;
            data.ImportAllTermine = false;
            // AddMonths keeps the day of month where it can and otherwise takes the target month's
            // last day, so from the 31st the result may land on the 30th or earlier.
            data.ImportTerminStart = DateTime.Now.AddMonths(-account.SyncPastMonths);
            data.ImportTerminEnd = DateTime.Now.AddMonths(account.SyncNextMonths);
            data.ImportSync = account.SyncImportUpdate;

            data.ExecImportRules = account.SyncImportRules;
            data.ImportUsedColors = account.SyncImportUsedColors;
            data.ImportAllColors = account.SyncImportAllColors;
            data.DeleteCancelledEvents = account.SyncDeleteCancelledEvents;
            #endregion

            #region Export
            data.ExportTermine = account.SyncExportTermine;
            data.ExportAllTermine = false;
            data.ExportTerminStart = DateTime.Now.AddMonths(-account.SyncPastMonths);
            data.ExportTerminEnd = DateTime.Now.AddMonths(account.SyncNextMonths);
            data.DeleteGoogleEvents = account.SyncDeleteEventsInGoogle;
            data.ExportSync = account.SyncExportUpdate;
            data.DeleteGoogleEvents = account.SyncDeleteEventsInGoogle;
            #endregion

            data.SaveAfterSync = account.SaveAfterSync;
            data.IanaTimeZoneName = account.IanaTimeZoneName;

            return data;
        }
    }
}
