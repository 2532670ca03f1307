/*
 * Writes one list to an XML file through the subclass's WriteData. The file goes either to the
 * given path or, by file name only, to an app-data folder that is created when missing. The
 * helpers format values with FileCulture, which stays invariant here, and skip values that mean
 * nothing is stored.
 */
using System;
using System.Text;
using System.Globalization;
using System.Xml;
using System.IO;
using log4net;

namespace Zeitplaner.Data {
    public abstract class BaseFileSaver {
        protected static readonly ILog __logger = LogManager.GetLogger(typeof(BaseFileSaver));


        string _fileName;

        public string FileName {
            get { return _fileName; }
        }

        /// <summary>
        /// The one-argument form saves to the all-users app-data folder.
        /// </summary>
        protected BaseFileSaver(string fileName) : this(fileName, false, true) {
        }

        protected IFormatProvider FileCulture = CultureInfo.InvariantCulture;

        protected BaseFileSaver(string fileName, bool saveInUserAppData, bool saveInAllUsersAppData) {
            bool saveInAppData = saveInUserAppData ? true : saveInAllUsersAppData;
            if (saveInAppData) {
                string appDataPath;
                
                if (saveInUserAppData)
                    appDataPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                else
                    appDataPath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                
                appDataPath = System.IO.Path.Combine(appDataPath, System.IO.Path.Combine("Lanrario-Software", "Zeitplaner4"));
                if (!Directory.Exists(appDataPath)) {
                    Directory.CreateDirectory(appDataPath);
                }
                // Only the file name is kept: "sub\list.xml" becomes list.xml inside the app-data
                // folder.
                _fileName = System.IO.Path.Combine(appDataPath, System.IO.Path.GetFileName(fileName));
            }
            else {
                _fileName = fileName;
            }
        }

        /// <summary>
        /// XmlWriter.Create replaces any existing file. Unlike the reader, this method lets errors
        /// from creating or writing the file propagate to the caller.
        /// </summary>
        public virtual void Save() {
            __logger.DebugFormat("Saving file {0}", _fileName);

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = "    ";
            settings.Encoding = Encoding.UTF8;

            using (XmlWriter writer = XmlWriter.Create(_fileName, settings)) {
                WriteData(writer);

                writer.Flush();
            }
            __logger.Debug("Saved file successfully");
        }

        protected abstract void WriteData(XmlWriter writer);

        protected void WriteAttribute(XmlWriter writer, string attributName, string value) {
            // A null or empty value leaves the attribute out, so a reader sees it as absent and
            // keeps its own default.
            if (!string.IsNullOrEmpty(value)) writer.WriteAttributeString(attributName, value);
        }
        protected void WriteAttribute(XmlWriter writer, string attributName, DateTime value, bool saveWithTime) {
            // A value that falls on the same day as DateTime.MaxValue counts as unset and is not
            // written.
            if (value.Date != DateTime.MaxValue.Date) {
                if (saveWithTime) {
                    writer.WriteAttributeString(attributName, value.ToString(FileCulture));
                }
                else {
                    writer.WriteAttributeString(attributName, value.ToString(FileCulture));
                }
            }
        }

        protected string ColorToString(System.Drawing.Color color) {
            // Alpha is dropped: a color with R 255, G 128 and B 0 becomes "255,128,0".
            return color.R.ToString(FileCulture) + "," + color.G.ToString(FileCulture) + "," + color.B.ToString(FileCulture);
        }

    }
}
