// Stands in for Outlook (Microsoft.Office.Interop.Outlook): a note of the notes folder.
using System;

namespace Microsoft.Office.Interop.Outlook
{
    public class NoteItem
    {
        private readonly ItemDaten _daten = new ItemDaten(OlDefaultFolders.olFolderNotes);

        internal NoteItem()
        {
            Body = Categories = string.Empty;
        }

        public string Body { get; set; }
        public string Categories { get; set; }
        public int Top { get; set; }
        public int Left { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        /// <summary>
        /// As in Outlook, the first line of the body.
        /// </summary>
        public string Subject
        {
            get
            {
                if (Body == null)
                    return string.Empty;
                int ende = Body.IndexOfAny(new[] { '\r', '\n' });
                return ende < 0 ? Body : Body.Substring(0, ende);
            }
        }

        public string EntryID { get { return _daten.EntryID; } }
        public DateTime CreationTime { get { return _daten.CreationTime; } }
        public DateTime LastModificationTime { get { return _daten.LastModificationTime; } }

        /// <summary>
        /// Saves into the notes folder (the first time) or updates the saved note.
        /// </summary>
        public void Save()
        {
            _daten.Save(this);
        }
    }
}
