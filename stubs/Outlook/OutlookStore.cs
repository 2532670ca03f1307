// Stands in for Outlook (Microsoft.Office.Interop.Outlook): the mailbox. It keeps the items of the
// four default folders in memory for the life of the process, so what one sync saves the next one
// reads. Not part of Outlook's interface.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public static class OutlookStore
    {
        /// <summary>
        /// Outlook's value for "no date" (e.g. a task without due date).
        /// </summary>
        internal static readonly DateTime KeinDatum = new DateTime(4501, 1, 1);

        private static readonly Dictionary<OlDefaultFolders, MAPIFolder> __folders = new Dictionary<OlDefaultFolders, MAPIFolder>();

        /// <summary>
        /// Empties all folders, e.g. between tests.
        /// </summary>
        public static void Reset()
        {
            __folders.Clear();
        }

        internal static MAPIFolder Folder(OlDefaultFolders kind)
        {
            MAPIFolder folder;
            if (!__folders.TryGetValue(kind, out folder))
            {
                folder = new MAPIFolder();
                __folders.Add(kind, folder);
            }
            return folder;
        }
    }

    /// <summary>
    /// What every item gets from being saved: EntryID and creation time on the first Save (which
    /// puts the item into its folder), the modification time on every Save.
    /// </summary>
    internal sealed class ItemDaten
    {
        private readonly OlDefaultFolders _ordner;

        internal ItemDaten(OlDefaultFolders ordner)
        {
            _ordner = ordner;
            CreationTime = OutlookStore.KeinDatum;
            LastModificationTime = OutlookStore.KeinDatum;
        }

        internal string EntryID { get; private set; }
        internal DateTime CreationTime { get; private set; }
        internal DateTime LastModificationTime { get; private set; }

        internal void Save(object item)
        {
            DateTime jetzt = DateTime.Now;
            if (EntryID == null)
            {
                EntryID = Guid.NewGuid().ToString("N").ToUpperInvariant();
                CreationTime = jetzt;
                OutlookStore.Folder(_ordner).Items.Add(item);
            }
            LastModificationTime = jetzt;
        }

        /// <summary>
        /// An occurrence of a series shows the series' EntryID and times.
        /// </summary>
        internal void CopyFrom(ItemDaten serie)
        {
            EntryID = serie.EntryID;
            CreationTime = serie.CreationTime;
            LastModificationTime = serie.LastModificationTime;
        }

        internal void Touch()
        {
            LastModificationTime = DateTime.Now;
        }
    }
}
