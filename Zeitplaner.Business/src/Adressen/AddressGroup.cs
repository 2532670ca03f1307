using System.Collections.Generic;

namespace Zeitplaner.Business.Adressen
{
    /// <summary>
    /// Gruppe von Personen und Organisationen; Gruppen bilden über SuperItem eine Hierarchie
    /// </summary>
    public class AddressGroup : VersionableBaseItem
    {
        public AddressGroup()
        {
            Items = new List<BaseAddressBookItem>();
        }

        public string Name { get; set; }

        /// <summary>
        /// übergeordnete Gruppe, null auf oberster Ebene
        /// </summary>
        public AddressGroup SuperItem { get; set; }

        public List<BaseAddressBookItem> Items { get; private set; }
    }

    public class AddressGroupList : BaseList<AddressGroup>
    {
        /// <summary>
        /// meldet, dass ein Eintrag in die Gruppe oder aus ihr verschoben wurde
        /// </summary>
        public void NotifyAddressGroupItemMoved(AddressGroup group)
        {
            NotifyDataListChanged(group);
        }
    }
}
