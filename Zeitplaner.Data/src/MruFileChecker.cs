/*
 * Removes recently used file entries whose files no longer exist. The disk checks run on a
 * BackgroundWorker, and DataContainer is told once afterwards if anything was removed. Local paths
 * and UNC paths starting with two backslashes can be checked separately.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using log4net;

namespace Zeitplaner.Data {
    public static class MruFileChecker {
        private static readonly ILog __logger = LogManager.GetLogger(typeof(MruFileChecker));

        #region public methods
        /// <summary>
        /// These are static, so the worker reads the options set by the most recent call; a new
        /// call can change them while an earlier worker still runs.
        /// </summary>
        static bool _delLocalFiles = false;
        static bool _delRemoteFiles = false;
        public static void CheckExistingMruFiles(bool delLocalFiles, bool delRemoteFiles) {
            __logger.Debug("Checking mru file if exits");

            _delLocalFiles = delLocalFiles;
            _delRemoteFiles = delRemoteFiles;

            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += CheckExistingMruFilesInBackground;
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);

            bw.RunWorkerAsync();
        }

        private static void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if (e.Error != null) {
                __logger.Error("Fehler beim Löschen nicht vorhandener Mru-Dateiverweise.", e.Error);
                return;
            }
            // Result is read only when Error is null, because reading it after a failed worker
            // throws.
            bool notify = (bool)e.Result;
            if (notify) {
                DataContainer.Instance.NotifyMruFilesChanged();
            }

            __logger.Debug("Checking mru files finished");
        }

        private static void CheckExistingMruFilesInBackground(object sender, DoWorkEventArgs e) {
            bool notify = false;

            // The loop works on a copy, so removing entries during it does not disturb the
            // enumeration.
            string[] files = DataContainer.Instance.MruFiles.ToArray();
            foreach (string s in files) {
                __logger.DebugFormat("Checking if file {0} exists", s);

                // Example with local removal on and remote removal off: a missing "C:\a.zpl" is
                // removed, while a missing UNC path is kept.
                if ((_delLocalFiles && IsLocalFile(s) && !File.Exists(s)) ||
                    (_delRemoteFiles && IsRemoteFile(s) && !File.Exists(s))) {
                    __logger.DebugFormat("Removing file {0} from mru list.", s);
                    DataContainer.Instance.MruFiles.Remove(s);
                    notify = true;
                }
            }
            e.Result = notify;
        }
        #endregion


        private static bool IsLocalFile(string s) {
            return !IsRemoteFile(s);
        }

        private static bool IsRemoteFile(string s) {

            return s.StartsWith(@"\\", StringComparison.OrdinalIgnoreCase);
        }
    }
}
