/*
 * Outlook sync settings on top of the base sync data, linked to an address group by its ID.
 */
using System;
using Zeitplaner.Business;
using Zeitplaner.Business.Adressen;

namespace Zeitplaner.Data {
    [Serializable()]
    public class OutlookSyncData : BaseSyncData {
        public string AdrGroupId;

        /// <summary>
        /// Resolved on each access by scanning the shared AddressGroups for the first ID match; the
        /// result is null when the ID is empty or no group matches. XmlIgnore keeps it out of XML,
        /// so only AdrGroupId is stored.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public AddressGroup AddressGroup {
            get {
                if (!string.IsNullOrEmpty(this.AdrGroupId)) {
                    foreach (AddressGroup addressGroup in DataContainer.Instance.AddressGroups) {
                        if (addressGroup.ID == this.AdrGroupId) {
                            return addressGroup;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// True only when all ten import and export switches are off.
        /// </summary>
        public bool IsEmptyData {
            get {
                return
                    (!ImportTermine &&
                    !ImportAufgaben &&
                    !ImportNotes &&
                    !ImportContacts &&
                    !ExportTermine &&
                    !ExportAufgaben &&
                    !ExportTodos &&
                    !ExportNotes &&
                    !ExportPersons &&
                    !ExportOrgs);
            }
        }

        public OutlookSyncData() {
            IgnoreList = new System.Collections.Generic.List<string>();
        }
    }
}
