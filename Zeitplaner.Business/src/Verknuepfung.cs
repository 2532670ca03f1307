using System;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Gemeinsame Basis von Farbe, Kategorie und Link: Name, Gültigkeit und Hierarchie
    /// </summary>
    public class Verknuepfung : VersionableBaseItem, IVerknuepfung
    {
        private Verknuepfung _superItem;

        /// <summary>
        /// Neue Objekte gelten unbeschränkt ab dem frühesten Datum, das die Eingabefelder kennen
        /// (ohne Lizenz liest die Datei keine Gültigkeit)
        /// </summary>
        public Verknuepfung()
        {
            StartDate = new DateTime(1753, 1, 1);
            EndDate = DateTime.Today;
            ValidInfinite = true;
        }

        public Verknuepfung(string name)
            : this()
        {
            Name = name;
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public bool ValidInfinite { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Das übergeordnete Objekt; wirft HierarchyCircularReferenceException bei einem Kreis
        /// und HierarchyDateSpanException, wenn die Gültigkeit außerhalb der des übergeordneten liegt
        /// </summary>
        public Verknuepfung SuperItem
        {
            get { return _superItem; }
            set
            {
                CheckHierarchy(this, value);
                _superItem = value;
            }
        }

        /// <summary>
        /// prüft, ob child unter parent gehängt werden darf
        /// </summary>
        protected static void CheckHierarchy(Verknuepfung child, Verknuepfung parent)
        {
            if (parent == null)
                return;
            if (parent == child || parent.IsSubItem(child))
                throw new HierarchyCircularReferenceException(child.Name);
            if (!parent.IsValid(child.StartDate, child.ValidInfinite ? DateTime.MaxValue : child.EndDate))
                throw new HierarchyDateSpanException(child.Name);
        }

        public bool IsValid(DateTime date)
        {
            return date.Date >= StartDate.Date && (ValidInfinite || date.Date <= EndDate.Date);
        }

        public bool IsValid(DateTime from, DateTime to)
        {
            return from.Date >= StartDate.Date && (ValidInfinite || to.Date <= EndDate.Date);
        }

        public bool IsPartialValid(DateTime from, DateTime to)
        {
            return to.Date >= StartDate.Date && (ValidInfinite || from.Date <= EndDate.Date);
        }

        /// <summary>
        /// true, wenn dieses Objekt (direkt oder tiefer) unter superItem hängt
        /// </summary>
        public bool IsSubItem(Verknuepfung superItem)
        {
            for (Verknuepfung v = _superItem; v != null; v = v._superItem)
            {
                if (v == superItem)
                    return true;
                if (v == this)
                    break;
            }
            return false;
        }

        /// <summary>
        /// true, wenn subItem (direkt oder tiefer) unter diesem Objekt hängt
        /// </summary>
        public bool HasSubItem(Verknuepfung subItem)
        {
            return subItem != null && subItem.IsSubItem(this);
        }

        public override string ToString()
        {
            return Name ?? string.Empty;
        }
    }

    /// <summary>
    /// Objekt, das mit einer Farbe, einer Kategorie und einem Link verknüpft sein kann
    /// </summary>
    public class VerknuepfungsItem : VersionableBaseItem
    {
        public Farbe Farbe { get; set; }
        public Kategorie Kategorie { get; set; }
        public Link Link { get; set; }
    }
}
