/*
 * Loads one XML list file into application data through subclass hooks, and raises FileChanged
 * when that file is rewritten on disk. The constructor picks the path, preferring an existing copy
 * in an app-data folder, and starts a FileSystemWatcher on it. Read then clears the subclass's
 * data, takes culture and version from the root element, and hands each matching child element to
 * ReadDataElement. When the app-data copy has a version below the required one, Read switches to
 * the path it was given and reads again. FileCulture is set during Read and is the format provider
 * subclasses parse numbers with.
 */
using System;
using System.IO;
using System.Xml;
using System.Globalization;
using log4net;

namespace Zeitplaner.Data {
    public abstract class BaseFileReader {
        string _fileName;
        string _fileNameAppPath;
        string _xmlStartElement;
        string _xmlElement;
        int _fileVersion = 10;

        private static readonly ILog __logger = LogManager.GetLogger(typeof(BaseFileReader));

        /// <summary>
        /// Created on the first StartWatching call and kept afterwards, so StopWatching only pauses
        /// it and a later start reuses the same instance and handler.
        /// </summary>
        FileSystemWatcher watcher;

        #region Properties
        public event EventHandler FileChanged;

        string _changeFileName;

        public string ChangeFileName {
            get { return _changeFileName; }
            private set { _changeFileName = value; }
        }
        
        public string FileName {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public string FileNameAppPath {
            get { return _fileNameAppPath; }
        }
        
        public int FileVersion {
            get { return _fileVersion; }
        }
        
        public string XmlStartElement {
            get { return _xmlStartElement; }
            set { _xmlStartElement = value; }
        }

        public string XmlElement {
            get { return _xmlElement; }
            set { _xmlElement = value; }
        }

        #endregion


        /// <summary>
        /// Read replaces this on each run: it is invariant when the root's culture attribute is
        /// "invariant", and the current culture otherwise, including when the attribute is missing.
        /// </summary>
        protected IFormatProvider FileCulture = CultureInfo.InvariantCulture;


        /// <summary>
        /// Splits into folder and file name: "C:\Data\a.xml" gives path "C:\Data" and filter
        /// "a.xml". Reusing the watcher keeps a single Changed subscription.
        /// </summary>
        internal void StartWatching() {
            string file = Path.GetFileName(_fileName);
            string path = Path.GetDirectoryName(Path.GetFullPath(_fileName));

            if (watcher == null) {
                watcher = new FileSystemWatcher(path, file);
                watcher.Changed += new FileSystemEventHandler(watcher_Changed);
            }
            else {
                watcher.Path = path;
                watcher.Filter = file;
            }
            watcher.NotifyFilter = NotifyFilters.LastWrite;
            watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// One save usually raises several Changed events. Each event tries to open the file for
        /// shared reading and quietly drops itself if the writer still holds the file, relying on a
        /// later event once writing ends. An empty file, as seen right after truncation, is ignored
        /// too, so FileChanged fires only for a readable, non-empty file.
        /// </summary>
        private void watcher_Changed(object sender, FileSystemEventArgs e) {
            ChangeFileName = e.FullPath;

            // Waiting for file to finish writing
            try {
                using (FileStream inputStream = new FileStream(ChangeFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read)) {
                    // File is ready to be used
                }
            }
            catch {
                return;
            }

            FileInfo info = new FileInfo(e.FullPath);
            if (info.Length > 0) {
                // Mono raises one write's events on several threads at once; reloads run one by one.
                lock (this) {
                    NotifyFileChanged(ChangeFileName);
                }
            }
        }

        private void NotifyFileChanged(string path) {
            if (FileChanged != null) {
                FileChanged(this, EventArgs.Empty);
            }
        }
        internal void StopWatching() {
            if (watcher != null) {
                watcher.EnableRaisingEvents = false;
            }
        }

        /// <summary>
        /// _fileNameAppPath always keeps the path as given, while _fileName may be replaced by a
        /// copy in an app-data folder that reuses only the file-name part of the given path. When
        /// both flags are true, the user folder wins.
        /// </summary>
        protected BaseFileReader(string fileName, string xmlStartElement, string xmlElement, int fileVersion, bool readFromUserAppData, bool readFromAllUsersAppData) {
            _fileName = fileName;
            _fileNameAppPath = fileName;
            _xmlStartElement = xmlStartElement;
            _xmlElement = xmlElement;
            _fileVersion = fileVersion;

            _readFromAppData = readFromUserAppData ? true : readFromAllUsersAppData;
            if(_readFromAppData) {
                __logger.DebugFormat("Reading file '{0}' from appdata, building file path", _fileName);

                string appDataPath;
                if(readFromUserAppData)
                    appDataPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                else
                    appDataPath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                
                appDataPath = System.IO.Path.Combine(appDataPath, System.IO.Path.Combine("Lanrario-Software", "Zeitplaner4"));
                appDataPath = System.IO.Path.Combine(appDataPath, System.IO.Path.GetFileName(fileName));
                
                __logger.DebugFormat("Checking file path '{0}' exists", appDataPath);
                // The app-data path is taken only if the file already exists there; otherwise
                // reading and watching stay on the given path.
                if(File.Exists(appDataPath)) {
                    _fileName = appDataPath;
                }

                __logger.DebugFormat("New file path '{0}'", _fileName);
            }

            StartWatching();
        }

        /// <summary>
        /// A null or empty name returns false with only a debug entry; a name whose file is absent
        /// logs a warning before returning false.
        /// </summary>
        protected bool FileExists() {
            __logger.DebugFormat("Checking file '{0}' exists", _fileName);
            
            if (string.IsNullOrEmpty(_fileName)) {
                __logger.Debug("Filename is empty, return false");
                return false;
            }
            else if (File.Exists(_fileName)) {
                return true;
            }
            else {
                __logger.Warn(string.Format(CultureInfo.CurrentCulture, "Die Datei '{0}' existiert nicht", _fileName));
                return false;
            }
        }

        /// <summary>
        /// Every error is logged and swallowed, so callers never see an exception. A missing file
        /// returns before ClearExistingData, giving the list the required version so that its first
        /// save is not rejected as too old. After that point, a failure leaves the data cleared or
        /// only partly filled.
        /// </summary>
        public virtual void Read() {
            try {
                if (!FileExists()) { SaveFileVersion(); return; }

                __logger.DebugFormat("Reading file {0}", _fileName);
                
                ClearExistingData();
                XmlReaderSettings settings = new XmlReaderSettings();

                using (FileStream fs = File.OpenRead(_fileName)) {
                    using (XmlReader reader = XmlReader.Create(fs, settings)) {
                        try {
                            // When the start element is absent, ReadToFollowing returns false
                            // without throwing and the reader sits at the end. Both attributes
                            // below then read as null and ReadData finds no elements, so the list
                            // stays empty.
                            reader.ReadToFollowing(_xmlStartElement);
                        }
                        catch (XmlException ex) {
                            __logger.Error(string.Format(CultureInfo.CurrentCulture, "Fehler beim Lesen der {0}", _xmlStartElement), ex);
                            return;
                        }

                        string culture = reader.GetAttribute("culture");
                        if (culture == "invariant") FileCulture = CultureInfo.InvariantCulture;
                        else FileCulture = CultureInfo.CurrentCulture;

                        string ver = reader.GetAttribute("ver");
                        // Traced values: with no ver attribute this stays -1, "12" gives 12, and
                        // unparsable text such as "x" gives 0, because TryParse writes 0 when it
                        // fails.
                        int fileversion = -1;
                        if (!string.IsNullOrEmpty(ver)) {
                            __logger.DebugFormat("File has version information: '{0}'", ver);
                            Int32.TryParse(ver, out fileversion);
                        }

                        // The fallback needs all three conditions: an outdated version, a current
                        // path that differs from the given one (so an app-data copy is in use),
                        // and the app-data flag still set. Clearing that flag before the nested
                        // Read means the recursion happens at most once. With a required version
                        // of -1, as the location and MRU readers pass, a missing or unparsable ver
                        // (-1 or 0) never triggers it.
                        if (fileversion < _fileVersion && _fileName != _fileNameAppPath && _readFromAppData) {
                            // return own appdata file, because version is to old
                            __logger.DebugFormat("Reading file from app location path, because version is to old, setting new fileName to: {0}", _fileNameAppPath);
                            // The nested Read runs while this file's streams are still open and
                            // clears the data again. If no file exists at the given path, it saves
                            // the version and leaves the data cleared.
                            _fileName = _fileNameAppPath;
                            _readFromAppData = false;
                            Read();
                            return;
                        }

                        // if fileversion older -> save file (updating to new version)
                        

                        ReadData(reader);

                        SaveFileVersion();
                    }
                }

                __logger.DebugFormat("Read file {0} successfully.", _fileName);
            }
            catch (Exception ex) {
                __logger.Error(string.Format("Error reading file {0}", _fileName), ex);
            }
        }

        private bool _readFromAppData = false;

        /// <summary>
        /// ReadToDescendant finds the first element with the given name below the start element,
        /// and ReadToFollowing then finds each later one in document order, including deeper-nested
        /// ones. The loop continues from wherever ReadDataElement leaves the reader, so a hook that
        /// only reads attributes visits every element.
        /// </summary>
        protected virtual void ReadData(XmlReader reader) {
            if (reader.ReadToDescendant(_xmlElement)) {
                do {
                    ReadDataElement(reader);
                } while (reader.ReadToFollowing(_xmlElement));
            }
        }

        protected virtual void ReadDataElement(XmlReader reader) {
        }

        /// <summary>
        /// Runs before parsing on each Read of an existing file. The base does nothing, so a
        /// subclass that does not override it appends to what it already holds.
        /// </summary>
        protected virtual void ClearExistingData() {
        }

        protected virtual void SaveFileVersion() {
        }
    }
}
