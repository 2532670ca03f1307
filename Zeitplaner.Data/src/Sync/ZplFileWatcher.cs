/*
 * Watches one file through a FileSystemWatcher and turns writes, size changes, creation and
 * renames of it into one argument-free ZplFileChanged event; SyncEventArgs separately carries the
 * outcome of an automatic synchronisation. Watch can be called again after FileName changes, since
 * it first drops any earlier watcher, and StopWatching disposes it.
 */
using System;
using System.IO;

namespace Zeitplaner.Data.Sync
{
    /// <summary>
    /// überwacht die geöffnete Zeitplaner-Datei und meldet Änderungen von außen
    /// </summary>
    public class ZplFileWatcher
    {
        private FileSystemWatcher _watcher;

        public event EventHandler ZplFileChanged;

        public ZplFileWatcher(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; set; }

        public void Watch()
        {
            // Without this, a repeated Watch would leave the previous watcher alive and raising
            // events.
            StopWatching();
            // GetFullPath makes a relative FileName usable, since the watcher needs a directory
            // and a file filter.
            string fullName = Path.GetFullPath(FileName);
            _watcher = new FileSystemWatcher(Path.GetDirectoryName(fullName), Path.GetFileName(fullName));
            _watcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.Size | NotifyFilters.FileName;
            _watcher.Changed += OnChanged;
            _watcher.Created += OnChanged;
            _watcher.Renamed += OnChanged;
            _watcher.EnableRaisingEvents = true;
        }

        public void StopWatching()
        {
            if (_watcher != null)
            {
                _watcher.EnableRaisingEvents = false;
                _watcher.Dispose();
                _watcher = null;
            }
        }

        private void OnChanged(object sender, FileSystemEventArgs e)
        {
            // Copying the delegate first avoids calling a handler list that was emptied between
            // the check and the call.
            EventHandler handler = ZplFileChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Ergebnis einer automatischen Synchronisierung
    /// </summary>
    public class SyncEventArgs : EventArgs
    {
        public SyncEventArgs(Zeitplaner.Business.CalendarSyncResultState result, bool idsChanged, bool saveAfterSync)
        {
            Result = result;
            IdsChanged = idsChanged;
            SaveAfterSync = saveAfterSync;
        }

        public Zeitplaner.Business.CalendarSyncResultState Result { get; private set; }
        public bool IdsChanged { get; private set; }
        public bool SaveAfterSync { get; private set; }
    }
}
