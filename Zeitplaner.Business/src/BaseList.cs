using System;
using System.Collections.Generic;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Basis aller Datenlisten: Zugriffe sperren _lock, Änderungen melden DataListChanged
    /// </summary>
    public class BaseList<T> : List<T>, IBaseList<T> where T : BaseItem
    {
        protected object _lock = new object();

        public event EventHandler<BaseItemEventArgs<T>> DataListChanged;

        /// <summary>
        /// Version der Datei, aus der die Liste gelesen wurde
        /// </summary>
        public int FileVersion { get; set; }

        /// <summary>
        /// meldet die Änderung eines Eintrags (null: die ganze Liste)
        /// </summary>
        public void NotifyDataListChanged(T listItem)
        {
            EventHandler<BaseItemEventArgs<T>> handler = DataListChanged;
            if (handler != null)
                handler(this, new BaseItemEventArgs<T>(listItem));
        }

        public void NotifyDataListChanged()
        {
            NotifyDataListChanged(null);
        }

        public T GetItemById(string id)
        {
            lock (_lock)
            {
                return Find(x => x.ID == id);
            }
        }

        public int ThreadSafeCount
        {
            get
            {
                lock (_lock)
                {
                    return Count;
                }
            }
        }

        public List<T> CloneListForThreadSafeReadOperations()
        {
            lock (_lock)
            {
                return new List<T>(this);
            }
        }
    }
}
