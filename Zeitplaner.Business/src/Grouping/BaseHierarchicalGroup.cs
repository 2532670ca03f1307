using System.Collections.Generic;

namespace Zeitplaner.Business.Grouping
{
    /// <summary>
    /// Gruppe von Objekten, die unter einer übergeordneten Gruppe (SuperItem) hängen kann
    /// </summary>
    public class BaseHierarchicalGroup<T> : VersionableBaseItem
    {
        private BaseHierarchicalGroup<T> _superItem;

        public BaseHierarchicalGroup()
        {
            Items = new List<T>();
        }

        public string Name { get; set; }

        public List<T> Items { get; private set; }

        /// <summary>
        /// Die Gruppe selbst oder eine ihrer Untergruppen als übergeordnete Gruppe wirft
        /// HierarchyCircularReferenceException; null löst die Gruppe aus der Hierarchie.
        /// </summary>
        public BaseHierarchicalGroup<T> SuperItem
        {
            get { return _superItem; }
            set
            {
                for (var group = value; group != null; group = group._superItem)
                {
                    if (group == this)
                        throw new HierarchyCircularReferenceException(Name);
                }

                _superItem = value;
            }
        }
    }
}
