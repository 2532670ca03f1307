using System.Collections.Generic;
using Zeitplaner.Business.Datacontainer;

namespace Zeitplaner.Business.DataLists
{

    /// <summary>
    /// kapselt eine liste von kategorien
    /// </summary>
    public class KategorieListe : BaseList<Kategorie>, IEnumerable<Kategorie>
    {

        private List<string> _deletedKategorieIds;
        /// <summary>
        /// use second lock for del ids instead of lock object from base class
        /// to minimize time in baslist lock 
        /// 
        /// -> better support for background thread working on this object, so desktop 
        /// doesnt freeze or that often
        /// </summary>
        private object _delIdsLock = new object();

        public KategorieListe()
        {
            _deletedKategorieIds = new List<string>();
        }

        public new void Add(Kategorie kategorie)
        {
            lock (_lock)
            {
                base.Add(kategorie);
            }
        }

        /// <summary>
        /// Lock order is _lock then _delIdsLock, the same as in Clear; taking them the other way
        /// round elsewhere could deadlock.
        /// </summary>
        public new void Remove(Kategorie kategorie)
        {
            lock (_lock)
            {
                lock (_delIdsLock)
                {
                    // The ID is recorded even if the category was not in the list, and only once,
                    // so the deleted-ID list stays free of duplicates.
                    if (!_deletedKategorieIds.Contains(kategorie.ID))
                    {
                        _deletedKategorieIds.Add(kategorie.ID);
                    }
                }
                base.Remove(kategorie);
            }
        }

        /// <summary>
        /// Clearing the list also forgets all recorded deletions, unlike Remove, which records
        /// them.
        /// </summary>
        public new void Clear()
        {
            lock (_lock)
            { 
                lock (_delIdsLock)
                {
                    _deletedKategorieIds.Clear();
                }
                base.Clear();
            }
        }

        /// <summary>
        /// liefert eine liste mit allen kategorien die zum angegebenen datum gültig sind
        /// </summary>
        /// <param name="datum">das zu prüfende datum</param>
        /// <returns>die liste mit gültigen kategorien</returns>
        public IList<Kategorie> GueltigeKategorien(System.DateTime datum)
        {
            IList<Kategorie> result = new List<Kategorie>();
            foreach (Kategorie k in this)
                if (k.IsValid(datum))
                    result.Add(k);
            return result;
        }

        /// <summary>
        /// liefert eine liste mit allen kategorien die zwischen dem angegebenen datum liegen
        /// </summary>
        /// <param name="ds">beginndatum des zeitraums</param>
        /// <param name="de">endedatum des zeitraums</param>
        /// <returns></returns>
        public IList<Kategorie> GueltigeKategorien(System.DateTime ds, System.DateTime de)
        {
            IList<Kategorie> result = new List<Kategorie>();
            foreach (Kategorie k in this)
                if (k.IsValid(ds, de))
                    result.Add(k);
            return result;
        }

        /// <summary>
        /// liefert alle unterkategorien/verknuepfungen der angegebenen kategorie
        /// </summary>
        /// <param name="kat">die zu prüfende kategorie</param>
        /// <returns>die subkategorien in der kategorie kat</returns>
        public IList<Verknuepfung> GetAllChildKategorien(Kategorie kat)
        {
            IList<Verknuepfung> retList = new List<Verknuepfung>();
            foreach (Kategorie z in this)
            {
                if (z.IsSubItem(kat))
                {
                    retList.Add(z);
                }
            }
            return retList;
        }

        /// <summary>
        /// prüft, ob es bereits eine kategorie unter dem abgefragten namen in der liste gibt.
        /// gibt es diese noch nicht, wird sie angelegt.
        /// egal ob die kategorie zum schluß schon existierte oder nicht, wird diese kategorie
        /// zurückgeliefert
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public Kategorie FindKategorieByNameOrCreateNew(string name)
        {
            foreach (Kategorie kat in this)
            {
                if (kat.Name == name)
                    return kat;
            }
            Kategorie newKat = new Kategorie(name);
            // Goes through the locking Add override. Check and add are separate steps, so two
            // threads can still both create a category with the same name.
            this.Add(newKat);
            return newKat;
        }

        /// <summary>
        /// prüft anhand des übergebenen namen, ob zu diesem bereits eine kategorie angelegt ist
        /// </summary>
        /// <param name="katName">der zu prüfende kategoriename</param>
        /// <param name="kat">wenn kat!=null und kat.name=katName dann keine prüfung, sonst prüfe kategorienamen</param>
        /// <returns></returns>
        public bool CheckForExistingName(string katName, Kategorie kat)
        {
            // Keeping a category's own current name is not a conflict. Otherwise any other
            // category with that name counts, and Equals keeps kat itself from matching.
            if (kat != null && kat.Name == katName)
                return false;
            else
            {
                foreach (Kategorie k in this)
                {
                    if (k.Name == katName && !k.Equals(kat))
                        return true;
                }
                return false;
            }
        }

        #region IEnumerable<Kategorie> Members

        /// <summary>
        /// we need a special clone for the enumeration because other threads might access this 
        /// object during enumeration (bg thread for reminder for example)
        /// </summary>
        /// <returns></returns>
        new public IEnumerator<Kategorie> GetEnumerator()
        {
            // Enumerates a copy, so a background thread changing the list cannot break a running
            // foreach; changes made after the copy are not seen.
            return CloneListForThreadSafeReadOperations().GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// The non-generic enumerator must also use the copy, otherwise untyped enumeration would
        /// bypass the snapshot.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return CloneListForThreadSafeReadOperations().GetEnumerator();
        }

        #endregion

        #region kategorien ids

        public string DeletedKategorieIdsAsString
        {
            get
            {
                lock (_delIdsLock)
                {
                    // Serialized as IDs separated by ";"; an empty list gives an empty string,
                    // which the setter ignores.
                    return string.Join(";", _deletedKategorieIds);
                }
            }
            set
            {
                // The setter merges rather than replaces: existing IDs stay and only new ones are
                // added. Empty pieces from ";;" are added as IDs too.
                if (!string.IsNullOrEmpty(value))
                {
                    string[] ids = value.Split(';');
                    lock (_delIdsLock)
                    {
                        foreach (string id in ids)
                        {
                            if (!_deletedKategorieIds.Contains(id))
                            {
                                _deletedKategorieIds.Add(id);
                            }
                        }
                    }
                }
            }
        }

        public IEnumerable<string> GetDeletedKategorieIds
        {
            get
            {
                // Returns a copy taken under the lock, so callers can iterate while deletions are
                // still being recorded.
                IList<string> ret = new List<string>();
                lock (_delIdsLock)
                {
                    foreach (string id in _deletedKategorieIds)
                    {
                        ret.Add(id);
                    }
                }
                return ret;
            }
        }

        public void ClearDeletedKategorieIds()
        {
            lock (_delIdsLock)
            {
                _deletedKategorieIds.Clear();
            }
        }

        public void RemoveDeletedKategorieId(string delId)
        {
            lock (_delIdsLock)
            {
                _deletedKategorieIds.Remove(delId);
            }
        }

        #endregion
    }
}
