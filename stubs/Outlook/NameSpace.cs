// Stands in for Outlook (Microsoft.Office.Interop.Outlook): the MAPI session with its default
// folders, a folder and its items.
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    public class NameSpace
    {
        private bool _angemeldet;

        internal NameSpace()
        {
        }

        /// <summary>
        /// The stand-in has one profile; logging on needs neither profile nor password.
        /// </summary>
        public void Logon(object Profile, object Password, object ShowDialog, object NewSession)
        {
            _angemeldet = true;
        }

        public void Logoff()
        {
            _angemeldet = false;
        }

        /// <summary>
        /// The folder of the process-wide store; only within a logon.
        /// </summary>
        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            if (!_angemeldet)
                throw new COMException("Keine Anmeldung an Outlook.");
            return OutlookStore.Folder(FolderType);
        }
    }

    public class MAPIFolder
    {
        internal MAPIFolder()
        {
            Items = new Items();
        }

        public Items Items { get; private set; }
    }

    /// <summary>
    /// The saved items of a folder in the order they were saved first.
    /// </summary>
    public class Items : IEnumerable
    {
        private readonly List<object> _items = new List<object>();

        internal Items()
        {
        }

        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// The first item, or null when the folder is empty.
        /// </summary>
        public object GetFirst()
        {
            return _items.Count > 0 ? _items[0] : null;
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        internal void Add(object item)
        {
            _items.Add(item);
        }
    }
}
