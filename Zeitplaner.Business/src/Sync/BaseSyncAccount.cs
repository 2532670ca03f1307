using System;
using System.Timers;

namespace Zeitplaner.Business.Sync
{
    /// <summary>
    /// Basis der Synchronisationskonten. Jedes Konto hat einen eigenen Timer, der alle
    /// SyncRepeatHours Stunden SyncTimerElapsed auslöst, solange AutoSync gesetzt ist und die
    /// Kontenliste den Timer eingeschaltet hat (das Konto also in der Liste steht).
    /// </summary>
    public class BaseSyncAccount : VersionableBaseItem
    {
        private readonly Timer _syncTimer = new Timer();
        private bool _autoSync;
        private int _syncRepeatHours;
        private bool _syncTimerEnabled;

        public BaseSyncAccount()
        {
            _syncTimer.Elapsed += SyncTimer_Elapsed;
        }

        /// <summary>
        /// wird bei jedem Ablauf des Timers ausgelöst, Sender ist das Konto
        /// </summary>
        internal event EventHandler SyncTimerElapsed;

        /// <summary>
        /// Flag, ob automatisch synchronisiert werden soll
        /// </summary>
        public bool AutoSync
        {
            get { return _autoSync; }
            set
            {
                _autoSync = value;
                UpdateSyncTimer();
            }
        }

        /// <summary>
        /// Abstand der automatischen Synchronisation in Stunden; 0 oder weniger schaltet sie ab
        /// </summary>
        public int SyncRepeatHours
        {
            get { return _syncRepeatHours; }
            set
            {
                _syncRepeatHours = value;
                UpdateSyncTimer();
            }
        }

        /// <summary>
        /// wird von der Kontenliste beim Hinzufügen gesetzt und beim Entfernen zurückgesetzt
        /// </summary>
        internal bool SyncTimerEnabled
        {
            get { return _syncTimerEnabled; }
            set
            {
                _syncTimerEnabled = value;
                UpdateSyncTimer();
            }
        }

        private void UpdateSyncTimer()
        {
            // Setting the interval restarts a running timer, so every change of the settings
            // starts a new full period.
            if (_syncTimerEnabled && _autoSync && _syncRepeatHours > 0)
            {
                _syncTimer.Interval = TimeSpan.FromHours(_syncRepeatHours).TotalMilliseconds;
                _syncTimer.Start();
            }
            else
            {
                _syncTimer.Stop();
            }
        }

        private void SyncTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            EventHandler handler = SyncTimerElapsed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
