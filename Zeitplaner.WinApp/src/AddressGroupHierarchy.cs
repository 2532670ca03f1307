/*
 * Adapts the generic GruppenHierarchie to address groups. It gives the base the AddressGroups from
 * DataContainer.Instance, a parent selector, a name selector and the root label, and re-exposes
 * the base's selection and selection event under address-group names.
 */
using System;
using System.ComponentModel;
using Zeitplaner.Business;
using Zeitplaner.Business.Adressen;
using Zeitplaner.Data;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Baum der Adressgruppen; die Wurzel steht für das ganze Adressbuch (keine Gruppe).
    /// </summary>
    public class AddressGroupHierarchy : GruppenHierarchie<AddressGroup>
    {
        public event EventHandler<BaseItemEventArgs<AddressGroup>> SelectedAddressGroupChanged
        {
            add { SelectedChanged += value; }
            remove { SelectedChanged -= value; }
        }

        /// <summary>
        /// The lambdas give the base each group's SuperItem as its parent and its Name as its
        /// label.
        /// </summary>
        public AddressGroupHierarchy()
            : base(DataContainer.Instance.AddressGroups, g => g.SuperItem, g => g.Name, strings.AddressGroupTreeRootName)
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AddressGroup SelectedAddressGroup
        {
            get { return Selected; }
            set { Selected = value; }
        }
    }
}
