// Stands in for Outlook (Microsoft.Office.Interop.Outlook): a task of the tasks folder.
using System;

namespace Microsoft.Office.Interop.Outlook
{
    public class TaskItem
    {
        private readonly ItemDaten _daten = new ItemDaten(OlDefaultFolders.olFolderTasks);

        /// <summary>
        /// A new task has no dates (Outlook's 4501-01-01) and is not started.
        /// </summary>
        internal TaskItem()
        {
            StartDate = DueDate = ReminderTime = OutlookStore.KeinDatum;
            Subject = Body = Categories = ReminderSoundFile = string.Empty;
            Importance = OlImportance.olImportanceNormal;
            Status = OlTaskStatus.olTaskNotStarted;
        }

        public DateTime StartDate { get; set; }
        public DateTime DueDate { get; set; }
        public DateTime ReminderTime { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string Categories { get; set; }
        public string ReminderSoundFile { get; set; }
        public OlImportance Importance { get; set; }
        public bool ReminderSet { get; set; }
        public bool ReminderPlaySound { get; set; }
        public OlTaskStatus Status { get; set; }

        public string EntryID { get { return _daten.EntryID; } }
        public DateTime CreationTime { get { return _daten.CreationTime; } }
        public DateTime LastModificationTime { get { return _daten.LastModificationTime; } }

        /// <summary>
        /// Saves into the tasks folder (the first time) or updates the saved task.
        /// </summary>
        public void Save()
        {
            _daten.Save(this);
        }
    }
}
