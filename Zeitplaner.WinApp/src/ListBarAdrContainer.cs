/*
 * Shows an address-book label above an address-group hierarchy and passes the user's choices on to
 * the owning form. Clicking the label raises ChangeAdressDataList and then highlights the label,
 * while SelectAddressDataList only changes the highlight. Group changes in the hierarchy are
 * forwarded through SelectedAddressGroupChanged, but only after Load has subscribed to the inner
 * event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zeitplaner.Business.Adressen;
using Zeitplaner.Business;

namespace Zeitplaner.WinApp
{
    public partial class ListBarAdrContainer : UserControl , IListBarContainer
    {
        public event EventHandler<BaseItemEventArgs<AddressGroup>> SelectedAddressGroupChanged;
        public event EventHandler<AdressContainerEventArgs> ChangeAdressDataList;

        
        public ListBarAdrContainer()
        {
            InitializeComponent();
        }

        #region properties        

        /// <summary>
        /// Hidden from designer serialization, so a selected group is never written into generated
        /// designer code.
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

        /// <summary>
        /// Hebt die Liste hervor wie ein Klick, ohne ChangeAdressDataList auszulösen; None hebt
        /// keine hervor.
        /// </summary>
        public void SelectAddressDataList(AddressDataListType listType)
        {
            // The highlight is cleared first, so any type other than AddressBook, including None,
            // leaves the label unhighlighted.
            DeselectCurrentDataList();
            if (listType == AddressDataListType.AddressBook)
            {
                _lblAddressBook.BorderStyle = BorderStyle.Fixed3D;
                _lblAddressBook.BackColor = Color.Gold;
            }
        }

        public void DeselectCurrentDataList()
        {
            _lblAddressBook.BorderStyle = BorderStyle.None;
            _lblAddressBook.BackColor = Color.LightGray;
        }

        #region Events
        private void _lblAddressBook_Click(object sender, EventArgs e)
        {
            // The event fires before the highlight changes, so handlers still see the label in its
            // previous state.
            if (this.ChangeAdressDataList != null) this.ChangeAdressDataList(this, new AdressContainerEventArgs(AddressDataListType.AddressBook));
            SelectAddressDataList(AddressDataListType.AddressBook);
        }

        private void ListBarAdrContainer_Load(object sender, EventArgs e)
        {
            // Wired in Load rather than the constructor, so group changes made before the control
            // loads are not forwarded.
            _addressGroupHierarchy.SelectedAddressGroupChanged += new EventHandler<BaseItemEventArgs<AddressGroup>>(_addressGroupHierarchy_SelectedAddressGroupChanged);
        }

        private void _addressGroupHierarchy_SelectedAddressGroupChanged(object sender, BaseItemEventArgs<AddressGroup> e)
        {
            // Forwards the hierarchy as sender and the original arguments unchanged.
            if (this.SelectedAddressGroupChanged != null) this.SelectedAddressGroupChanged(sender, e);
        }
        #endregion
    }
}
