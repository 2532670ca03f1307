using System;
using System.Collections.Generic;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Basis aller gespeicherten Objekte: eine eindeutige ID
    /// </summary>
    public class BaseItem : IBaseItem
    {
        public BaseItem()
        {
            ID = Guid.NewGuid().ToString("N");
        }

        public string ID { get; set; }

        /// <summary>
        /// vergibt eine neue ID (z.B. beim Import)
        /// </summary>
        public void RenewId()
        {
            ID = Guid.NewGuid().ToString("N");
        }
    }

    /// <summary>
    /// Objekt mit Erstellungs- und Änderungsstempel
    /// </summary>
    public class VersionableBaseItem : BaseItem, IVersionableBaseItem
    {
        public VersionableBaseItem()
        {
            Created = DateTime.Now;
            LastModified = Created;
            CreatedBy = CurrentUserName;
            LastModifiedBy = CreatedBy;
        }

        public DateTime Created { get; set; }
        public DateTime LastModified { get; set; }
        public string CreatedBy { get; set; }
        public string LastModifiedBy { get; set; }

        /// <summary>
        /// markiert das Objekt als geändert
        /// </summary>
        public void SetChanged()
        {
            LastModified = DateTime.Now;
            LastModifiedBy = CurrentUserName;
        }

        internal static string CurrentUserName
        {
            get { return Environment.UserDomainName + "\\" + Environment.UserName; }
        }
    }

    /// <summary>
    /// Ereignisdaten einer Listenänderung; Item ist null, wenn die ganze Liste neu geladen wurde
    /// </summary>
    public class BaseItemEventArgs<T> : EventArgs
    {
        public BaseItemEventArgs(T item)
        {
            Item = item;
        }

        public T Item { get; private set; }
    }

    /// <summary>
    /// Ereignisdaten: die Tage, deren Daten sich geändert haben
    /// </summary>
    public class DateListEventArgs : EventArgs
    {
        public DateListEventArgs(IEnumerable<DateTime> datesChanged)
        {
            DatesChanged = datesChanged;
        }

        public IEnumerable<DateTime> DatesChanged { get; private set; }
    }

    /// <summary>
    /// Beziehung Unterobjekt → übergeordnetes Objekt (IDs), wird nach dem Lesen aufgelöst
    /// </summary>
    public class HierarchyItem
    {
        public HierarchyItem(string subItem, string superItem)
        {
            SubItem = subItem;
            SuperItem = superItem;
        }

        public string SubItem { get; private set; }
        public string SuperItem { get; private set; }
    }

    public class HierarchyCircularReferenceException : Exception
    {
        public HierarchyCircularReferenceException() { }
        public HierarchyCircularReferenceException(string message) : base(message) { }
    }

    public class HierarchyDateSpanException : Exception
    {
        public HierarchyDateSpanException() { }
        public HierarchyDateSpanException(string message) : base(message) { }
    }

    public class UnknownClassException : Exception
    {
        public UnknownClassException(string message) : base(message) { }
    }

    public class UnpackDayDataException : Exception
    {
        public UnpackDayDataException(string message) : base(message) { }
    }
}
