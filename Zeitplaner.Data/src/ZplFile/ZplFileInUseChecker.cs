/*
 * Marks a plan file as being edited by keeping a sibling file open, named after the plan file plus
 * ".tmp", with the editor's domain and user name inside. CreateFileForZplInUse takes the mark,
 * CloseFileForZplInUse gives it up, and CheckFileIsInUse asks whether someone else holds it. The
 * open stream in _fs is what separates holding the mark from merely seeing it. A leftover .tmp
 * file that no process keeps open is deleted before it is read, so only a live holder counts.
 */
using System;
using System.IO;
using log4net;
using Zeitplaner.Business;

namespace Zeitplaner.Data.ZplFile {
    public class ZplFileInUseChecker {
        private static readonly ILog __logger = LogManager.GetLogger(typeof(ZplFileInUseChecker));
        #region Variables
        /// <summary>
        /// Non-null exactly while this instance holds the mark. Shared read access lets others read
        /// the editor's name, but their exclusive open, and with it their TryDeleteTmpFile, fails.
        /// </summary>
        private Stream _fs;
        #endregion

        #region Properties
        private string _fileName;
        public string FileName {
            get { return _fileName; }
            set { _fileName = value; }
        }

        private string _currentEditor;
        public string CurrentEditor {
            get { return _currentEditor; }
            private set { _currentEditor = value; }
        }
        #endregion



        public ZplFileInUseChecker(string fileName) {
            this.FileName = fileName;
        }

        public bool CreateFileForZplInUse() {
            if(this._fs != null) {
                //nur einmal Lock bedienen
                return false;
            }
            string currentEditor;

            if(CheckFileIsInUse()) {
                currentEditor = this.CurrentEditor;
                throw new ZplFileIsInUseException(
                    string.Format("Diese Datei wird zur Zeit von {0} bearbeitet. \nSie können momentan keine Änderungen vornehmen. Ihre Datei wird automatisch aktualisiert, wenn {0} seine Änderungen speichert.\nDanach können Sie diese Datei wieder bearbeiten.", currentEditor));
            }
            CloseFileForZplInUse();

            string tmpFileName = FileName + ".tmp";
            if(File.Exists(tmpFileName)) {
                try {
                    File.Delete(tmpFileName);
                } catch(Exception e0) {
                    __logger.Error("Error deleting tmp file", e0);
                    return false;
                }
            }

            try {
                _fs = new FileStream(tmpFileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write, System.IO.FileShare.Read);
                // The writer is not disposed, because disposing it would close _fs and end the
                // mark.
                StreamWriter w = new StreamWriter(_fs);
                w.Write(GetCurrentUserName());
                w.Flush();
            } catch(Exception e) {
                __logger.Error("Error writing tmp file", e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the delete even when nothing was held, which clears a stale mark file that no
        /// process keeps open.
        /// </summary>
        public void CloseFileForZplInUse() {
            if(this._fs != null) {
                try {
                    this._fs.Close();
                    this._fs = null;
                } catch(Exception e) {
                    __logger.Error("Error closing tmp file", e);
                    this._fs = null;
                }
            }
            TryDeleteTmpFile();
        }

        private bool TryDeleteTmpFile() {
            string tmpFileName = FileName + ".tmp";
            try {
                // Mono also deletes a file another holder keeps open; opening it exclusively first
                // fails there as on Windows while the lock is held.
                if(File.Exists(tmpFileName)) using(new FileStream(tmpFileName, FileMode.Open, FileAccess.Read, FileShare.None)) { }
                File.Delete(tmpFileName);
                return true;
            } catch(Exception e) {
                __logger.Error("Error deleting tmp file", e);
            }
            return false;
        }


        public string ReadZplFileInUse() {
            TryDeleteTmpFile();

            string readFileName = FileName + ".tmp";
            string returnValue = "";
            if(!File.Exists(readFileName)) {
                return "";
            }
            try {
                using(Stream f = new FileStream(readFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite)) {
                    using(StreamReader r = new StreamReader(f)) {
                        returnValue = r.ReadToEnd();
                    }
                }
                return returnValue;
            } catch(Exception e) {
                __logger.Error("Error reading tmp file", e);
                // A file that exists but cannot be read returns "...", which CheckFileIsInUse
                // counts as in use.
                return "...";
            }
        }

        public bool CheckFileIsInUse() {
            if(this._fs != null) {
                //Wenn ich selber angemeldet bin, brauch ich nicht zu testen
                return false;
            }

            string p = ReadZplFileInUse();
            CurrentEditor = p;
            return p != "";
        }

        public static string GetCurrentUserName() {
            return Environment.UserDomainName + @"\" + Environment.UserName;
        }

    }
}
