using System;
using System.Collections.Generic;
using System.Linq;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Termine; die IDs entfernter Termine werden für die Synchronisation gemerkt
    /// </summary>
    public class TerminListe : BaseList<Termin>
    {
        private List<string> _deletedTerminIds = new List<string>();
        private object _delIdsLock = new object();

        public void NotifyTerminListeChanged(Termin termin)
        {
            NotifyDataListChanged(termin);
        }

        public void NotifyTerminListeChanged()
        {
            NotifyDataListChanged();
        }

        public new void Remove(Termin termin)
        {
            lock (_delIdsLock)
            {
                if (!_deletedTerminIds.Contains(termin.ID))
                    _deletedTerminIds.Add(termin.ID);
            }
            base.Remove(termin);
        }

        /// <summary>
        /// leert die Liste und vergisst die gemerkten IDs
        /// </summary>
        public new void Clear()
        {
            lock (_delIdsLock)
            {
                _deletedTerminIds.Clear();
            }
            base.Clear();
        }

        /// <summary>
        /// die gemerkten IDs mit ';' verbunden; beim Setzen werden sie ergänzt, nicht ersetzt
        /// </summary>
        public string DeletedTerminIdsAsString
        {
            get
            {
                lock (_delIdsLock)
                {
                    return string.Join(";", _deletedTerminIds);
                }
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    return;
                lock (_delIdsLock)
                {
                    foreach (string id in value.Split(';'))
                    {
                        if (!_deletedTerminIds.Contains(id))
                            _deletedTerminIds.Add(id);
                    }
                }
            }
        }

        /// <summary>
        /// Kopie der gemerkten IDs, darf während RemoveDeletedTerminId durchlaufen werden
        /// </summary>
        public IEnumerable<string> GetDeletedTerminIds
        {
            get
            {
                lock (_delIdsLock)
                {
                    return new List<string>(_deletedTerminIds);
                }
            }
        }

        public void RemoveDeletedTerminId(string id)
        {
            lock (_delIdsLock)
            {
                _deletedTerminIds.Remove(id);
            }
        }

        /// <summary>
        /// gibt Terminen ohne ID oder mit doppelter ID eine neue; true, wenn eine geändert wurde
        /// </summary>
        public bool CheckAndFixAllTerminIds()
        {
            bool changed = false;
            HashSet<string> ids = new HashSet<string>();
            foreach (Termin termin in CloneListForThreadSafeReadOperations())
            {
                if (string.IsNullOrEmpty(termin.ID) || ids.Contains(termin.ID))
                {
                    termin.RenewId();
                    changed = true;
                }
                ids.Add(termin.ID);
            }
            return changed;
        }
    }

    public class AufgabenListe : BaseList<Aufgabe>
    {
        public void NotifyAufgabenListeChanged(Aufgabe aufgabe)
        {
            NotifyDataListChanged(aufgabe);
        }

        public void NotifyAufgabenListeChanged()
        {
            NotifyDataListChanged();
        }
    }

    public class AktionsListe : BaseList<Aktion>
    {
    }

    public class ToDoListe : BaseList<ToDo>
    {
    }

    public class FortschreibungsListe : BaseList<Fortschreibung>
    {
        /// <summary>
        /// die Fortschreibungen, deren ParentId parentId ist
        /// </summary>
        public IEnumerable<Fortschreibung> GetChildFortschreibungenByParentId(string parentId)
        {
            return CloneListForThreadSafeReadOperations().Where(f => f.ParentId == parentId);
        }
    }

    public class MusikDateiListe : BaseList<MusicFile>
    {
        /// <summary>
        /// die Musikdatei mit diesem Dateinamen; gibt es keine, wird sie angelegt und hinzugefügt
        /// </summary>
        public MusicFile FindMusicFileOrCreateNew(string fileName)
        {
            MusicFile file = CloneListForThreadSafeReadOperations().Find(m => m.FileName == fileName);
            if (file == null)
            {
                file = new MusicFile(fileName);
                Add(file);
            }
            return file;
        }
    }

    public class WochenFortSchemaListe : BaseList<WochenfortSchema>
    {
    }
}
