/*
 * Contracts for items identified by a string ID, for creation and modification metadata, and for
 * item lists that raise a change event and look items up by ID.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Zeitplaner.Business
{
    public interface IBaseItem
    {
        string ID { get; set; }
    }

    public interface IVersionableBaseItem
    {
        DateTime Created { get; set; }
        DateTime LastModified { get; set; }
        string CreatedBy { get; set; }
        string LastModifiedBy { get; set; }
        void SetChanged();
    }

    /// <summary>
    /// T must derive from the class BaseItem, not just IBaseItem. The list is both a generic and a
    /// non-generic IList.
    /// </summary>
    public interface IBaseList<T> : IList<T>, IList where T : BaseItem
    {
        event EventHandler<BaseItemEventArgs<T>> DataListChanged;
        void NotifyDataListChanged(T listItem);
        T GetItemById(string id);
        int ThreadSafeCount { get; }
        List<T> CloneListForThreadSafeReadOperations();
    }
}
