using System;
using System.ComponentModel;
using System.Windows.Forms;
using Zeitplaner.Business.Adressen;
using Zeitplaner.Business;

namespace Zeitplaner.WinApp
{
    public partial class ListBarAdrContainer : UserControl , IListBarContainer
    {
        public event EventHandler<BaseItemEventArgs<AddressGroup>> SelectedAddressGroupChanged;

        
        public ListBarAdrContainer()
        {
            InitializeComponent();
        }

        #region properties        

        /// <summary>
        /// Hidden so the designer never writes the selection into generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AddressGroup SelectedAddressGroup
        {
            get { return _addressGroupHierarchy.SelectedAddressGroup; }
            set
            {
                if (_addressGroupHierarchy != null)
                {
                    _addressGroupHierarchy.SelectedAddressGroup = value;
                }
            }
        }

       
        #endregion

        #region Events
        private void ListBarAdrContainer_Load(object sender, EventArgs e)
        {
            // Subscribed on Load rather than in the constructor, so selection changes made before
            // the control first loads are not passed on.
            _addressGroupHierarchy.SelectedAddressGroupChanged += new EventHandler<BaseItemEventArgs<AddressGroup>>(_addressGroupHierarchy_SelectedAddressGroupChanged);
        }

        private void _addressGroupHierarchy_SelectedAddressGroupChanged(object sender, BaseItemEventArgs<AddressGroup> e)
        {
            // Passes on the hierarchy's sender, not this container; with no subscribers nothing is
            // raised.
            if (this.SelectedAddressGroupChanged != null) this.SelectedAddressGroupChanged(sender, e);
        }
        #endregion
    }
}
