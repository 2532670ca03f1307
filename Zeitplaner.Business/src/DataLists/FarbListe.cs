/*
 * Keeps two lists of calendar entries with date queries. FarbListe guards its entries with _lock
 * and records the IDs of removed entries in a separate list under _delIdsLock. Those IDs can be
 * written out as one semicolon-separated string and merged back in. Remove and Clear take _lock
 * before _delIdsLock, and no member takes them in the reverse order. Every foreach over a
 * FarbListe goes through its overridden GetEnumerator, which enumerates the result of
 * CloneListForThreadSafeReadOperations. FeiertagsListe holds holidays, sorts them by name and
 * answers per-date questions without any locking.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using log4net;

namespace Zeitplaner.Business.DataLists
{
    public class FarbListe : BaseList<Farbe>, IEnumerable<Farbe>, System.Collections.IEnumerable
    {
        /// <summary>
        /// Holds each removed entry's ID at most once, since every add checks Contains first; only
        /// _delIdsLock guards it, never _lock alone.
        /// </summary>
        private List<string> _deletedFarbIds;
        private object _delIdsLock = new object();

        public FarbListe()
        {
            _deletedFarbIds = new List<string>();
        }
        public void Add(Farbe farbe)
        {
            lock (_lock)
            {
                base.Add(farbe);
            }
        }
        /// <summary>
        /// The ID is recorded whether or not the entry was actually in the list, because the result
        /// of base.Remove is not checked.
        /// </summary>
        public void Remove(Farbe farbe)
        {
            lock (_lock)
            {
                lock (_delIdsLock)
                {
                    if (!_deletedFarbIds.Contains(farbe.ID))
                    {
                        _deletedFarbIds.Add(farbe.ID);
                    }
                }
                base.Remove(farbe);
            }
        }
        /// <summary>
        /// Unlike ClearDeletedFarbIds, this also forgets the recorded deletions, so a full reset
        /// leaves nothing to report.
        /// </summary>
        public void Clear()
        {
            lock (_lock)
            {
                lock (_delIdsLock)
                {
                    _deletedFarbIds.Clear();
                }
                base.Clear();
            }
        }
        public IList<Farbe> GueltigeFarben(DateTime datum)
        {
            lock (_lock)
            {
                IList<Farbe> listEntries = new List<Farbe>();
                foreach (Farbe f in this)
                    if (f.IsValid(datum))
                        listEntries.Add(f);
                return listEntries;
            }
        }
        /// <summary>
        /// Selects by the entry's own IsValid(ds, de); TeilGueltigeFarben below uses IsPartialValid
        /// for the looser test.
        /// </summary>
        public IList<Farbe> GueltigeFarben(DateTime ds, DateTime de)
        {
            lock (_lock)
            {
                IList<Farbe> listEntries = new List<Farbe>();
                foreach (Farbe f in this)
                    if (f.IsValid(ds, de))
                        listEntries.Add(f);
                return listEntries;
            }
        }
        public IList<Farbe> TeilGueltigeFarben(DateTime ds, DateTime de)
        {
            lock (_lock)
            {
                IList<Farbe> listEntries = new List<Farbe>();
                foreach (Farbe f in this)
                    if (f.IsPartialValid(ds, de))
                        listEntries.Add(f);
                return listEntries;
            }
        }
        /// <summary>
        /// Results are typed as Verknuepfung, so Farbe must be assignable to it; only the direct
        /// IsSubItem test is applied, with no recursion over grandchildren.
        /// </summary>
        public IList<Verknuepfung> GetAllChildFarben(Farbe farbe)
        {
            lock (_lock)
            {
                IList<Verknuepfung> listEntries = new List<Verknuepfung>();

                foreach (Farbe f in this)
                {
                    if (f.IsSubItem(farbe))
                    {
                        listEntries.Add(f);
                    }
                }

                return listEntries;
            }
        }
        public bool CheckForExistingName(string farbName, Farbe farbe)
        {
            // Keeping its current name is never a conflict, so for an entry already named "Rot" a
            // query for "Rot" returns false without scanning, even if another entry shares the
            // name.
            if (farbe != null && farbe.Name == farbName) return false;

            lock (_lock)
            {
                foreach (Farbe f in this)
                {
                    // With farbe null, any entry carrying the name counts as a conflict.
                    if (f.Name == farbName && !f.Equals(farbe))
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        public Farbe GetFarbeByGoogleId(string googleFarbId)
        {
            lock (_lock)
            {
                foreach (Farbe f in this)
                {
                    // The first match in list order wins; null is returned when nothing matches.
                    if (f.GoogleId == googleFarbId) return f;
                }

                return null;
            }
        }

        #region IEnumerable implementation
        // MS-Collections doch nicht thread-save
        public new IEnumerator<Farbe> GetEnumerator()
        {
            // The foreach loops in this class's query methods reach this method, so they enumerate
            // what CloneListForThreadSafeReadOperations returns rather than the base enumerator.
            return CloneListForThreadSafeReadOperations().GetEnumerator();
        }

        // MS-Collections doch nicht thread-save
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return CloneListForThreadSafeReadOperations().GetEnumerator();
        }
        #endregion

        public string DeletedFarbIdsAsString
        {
            get
            {
                lock (_delIdsLock)
                {
                    // An empty list yields "", which the setter ignores, so a round trip of no
                    // deletions stays empty.
                    return String.Join(";", _deletedFarbIds);
                }
            }
            set
            {
                // Merges rather than replaces: with {"a"} stored, setting "a;b" leaves {"a","b"};
                // null or empty input changes nothing.
                if (!String.IsNullOrEmpty(value))
                {
                    string[] deletedFarbIds = value.Split(';');
                    lock (_delIdsLock)
                    {
                        foreach (string delId in deletedFarbIds)
                        {
                            if (!_deletedFarbIds.Contains(delId))
                            {
                                _deletedFarbIds.Add(delId);
                            }
                        }
                    }
                }
            }
        }
        public IEnumerable<string> GetDeletedFarbIds
        {
            get
            {
                // Copies under the lock so callers can iterate after it is released.
                IList<string> farbids = new List<string>();
                lock (_delIdsLock)
                {
                    foreach (string farbid in _deletedFarbIds)
                    {
                        farbids.Add(farbid);
                    }
                }
                return farbids;
            }
        }
        public void ClearDeletedFarbIds()
        {
            lock (_delIdsLock)
            {
                _deletedFarbIds.Clear();
            }
        }
        public void RemoveDeletedFarbId(string delId)
        {
            lock (_delIdsLock)
            {
                // Removes the single stored occurrence, because the list never holds duplicates;
                // an unknown ID is ignored.
                _deletedFarbIds.Remove(delId);
            }
        }
    }

    /// <summary>
    /// Has no locks of its own and enumerates through the base class directly.
    /// </summary>
    public class FeiertagsListe : BaseList<Feiertag>
    {
        public void Sortieren()
        {
            this.Sort(this.FeiertagsVergleicher);
        }

        int FeiertagsVergleicher(Feiertag a, Feiertag b)
        {
            // Uses string.CompareTo, a culture-sensitive comparison of the names.
            return a.Name.CompareTo(b.Name);
        }

        public bool IsFeierTag(DateTime datum)
        {
            foreach (Feiertag f in this)
            {
                if (f.IsFeiertag(datum)) return true;
            }
            return false;
        }
        /// <summary>
        /// Matches only holidays on the date that are not marked Arbeitsfrei;
        /// IsArbeitsfreierFeierTag below is the complement filter.
        /// </summary>
        public bool IsWorkingFeierTag(DateTime datum)
        {
            foreach (Feiertag f in this)
            {
                if (!f.Arbeitsfrei && f.IsFeiertag(datum)) return true;
            }
            return false;
        }
        public bool IsArbeitsfreierFeierTag(DateTime datum)
        {
            foreach (Feiertag f in this)
            {
                if (f.Arbeitsfrei && f.IsFeiertag(datum)) return true;
            }
            return false;
        }
        public bool IsAnzeigeFeierTag(DateTime datum)
        {
            foreach (Feiertag f in this)
            {
                if (f.IsAnzeigeFeiertag(datum)) return true;
            }
            return false;
        }
        public Color AnzeigeFeierFarbe(DateTime datum)
        {
            foreach (Feiertag f in this)
            {
                // When several display holidays fall on the date, the first in list order supplies
                // the colour; White is returned when none do.
                if (f.IsAnzeigeFeiertag(datum)) return f.BackColor;
            }
            return Color.White;
        }
        public string FeiertagsNamen(DateTime datum)
        {
            string s = "";
            foreach (Feiertag f in this)
            {
                if (f.IsAnzeigeFeiertag(datum)) s += f.Name + ", ";
            }
            // Drops the trailing separator, so "A, B, " becomes "A, B"; with no match s stays
            // empty and "" is returned.
            if (!String.IsNullOrEmpty(s)) return s.Substring(0, s.Length - 2);
            else return "";
        }
    }
}
