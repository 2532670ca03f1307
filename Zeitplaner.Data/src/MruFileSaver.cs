using System;
using System.Xml;
using Zeitplaner.Business;

namespace Zeitplaner.Data {
    public class MruFileSaver : BaseFileSaver {
        string _xmlStartElement = "MruFiles";
        string _xmlElement = "File";

        int _maxFiles;

        public MruFileSaver(string fileName, int maxFiles)
            : base(fileName, true, false) {
            _maxFiles = maxFiles;
        }

        protected override void WriteData(XmlWriter writer) {
            writer.WriteStartElement(_xmlStartElement);
            WriteAttribute(writer, "culture", "invariant");

            // Writes at most _maxFiles entries in list order. With 10 and 14 entries, the first 10
            // are written. With 0 or less, only the empty root is written.
            int i = 0;
            foreach (string s in DataContainer.Instance.MruFiles) {
                i++;
                if (i > _maxFiles) {
                    break;
                }
                writer.WriteStartElement(_xmlElement);
                WriteAttribute(writer, "Name", s);

                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// A named mutex is shared across processes. WaitOne(0) does not wait, so while another
        /// holder has it this save is skipped; it is released after the save. Any exception,
        /// including one from base.Save, is logged and not rethrown.
        /// </summary>
        public override void Save() {
            System.Threading.Mutex mutex = new System.Threading.Mutex(false, "ZeitplanerMruSaver40-0DxD0BF0-FyEB-49C0-AEF4-Az01E3EDA95D");
            try {
                if (mutex.WaitOne(0, false)) {
                    try {
                        base.Save();
                    }
                    finally {
                        mutex.ReleaseMutex();
                    }
                }
                else {
                    __logger.Warn("Mru file could not be saved because blocked by mutex.");
                }
            }
            catch (Exception ex) {
                __logger.Warn("Mru file could not be saved because error waiting for mutex.", ex);
            }
            finally {
                mutex.Close();
            }
        }
    }
}
