/*
 * Bundles the options for reading a plan file: the path, whether invalid files are still read, the
 * credentials, whether to notify, and whether the read is a reload after an external change. This
 * is a plain holder with no validation.
 */
namespace Zeitplaner.Data {
    public class ZplFileReaderArguments {
        private string _fileName;
        public string FileName {
            get { return _fileName; }
            set { _fileName = value; }
        }

        private bool _readInvalidZplFiles;
        public bool ReadInvalidZplFiles {
            get { return _readInvalidZplFiles; }
            set { _readInvalidZplFiles = value; }
        }

        private string _login;
        public string Login {
            get { return _login; }
            set { _login = value; }
        }

        private string _pwd;
        public string Pwd {
            get { return _pwd; }
            set { _pwd = value; }
        }

        private bool _sendNotification;
        public bool SendNotification {
            get { return _sendNotification; }
            set { _sendNotification = value; }
        }

        private bool _isReloadByExternalFileChange;
        public bool IsReloadByExternalFileChange {
            get { return _isReloadByExternalFileChange; }
            set { _isReloadByExternalFileChange = value; }
        }

        public ZplFileReaderArguments(string fileName, bool readInvalidZplFiles, string login, string pwd, bool sendNotification, bool isReloadByExternalFileChange) {
            _fileName = fileName;
            _readInvalidZplFiles = readInvalidZplFiles;
            _login = login;
            _pwd = pwd;
            _sendNotification = sendNotification;
            this.IsReloadByExternalFileChange = isReloadByExternalFileChange;
        }

        /// <summary>
        /// The shorter form passes an empty login and takes the password last, unlike the full
        /// constructor's order: ("plan.zpl", false, true, false, "pw") equals the full form
        /// ("plan.zpl", false, "", "pw", true, false).
        /// </summary>
        public ZplFileReaderArguments(string fileName, bool readInvalidZplFiles, bool sendNotification, bool isReloadByExternalFileChange, string pwd)
            : this(fileName, readInvalidZplFiles, "", pwd, sendNotification, isReloadByExternalFileChange) {
        }

    }
}
