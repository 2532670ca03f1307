/*
 * Fills the shared recently used list from the per-user app-data file, keeping the order of the
 * document.
 */
using System;
using System.Xml;
using Zeitplaner.Business;

namespace Zeitplaner.Data {
    public class MruFileReader : BaseFileReader {

        public MruFileReader(string fileName)
            : base(fileName, "MruFiles", "File", -1, true, false) {
        }

        /// <summary>
        /// Missing or empty names, and names already in the list, are skipped, so reading the same
        /// file twice adds nothing new.
        /// </summary>
        protected override void ReadDataElement(XmlReader reader) {
            string fileName = "";
            if (reader.GetAttribute("Name") != null) {
                fileName = reader.GetAttribute("Name");
                if (!string.IsNullOrEmpty(fileName)) {
                    if (!DataContainer.Instance.MruFiles.Contains(fileName)) {
                        DataContainer.Instance.MruFiles.Add(fileName);
                    }
                }
            }
        }
    }
}
