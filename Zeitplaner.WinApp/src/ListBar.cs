/*
 * A side navigation bar with a column of section buttons at the bottom and a content panel above
 * them. Clicking a button, or calling SelectNavigationItem, checks only that button and fills the
 * content panel with the matching section container. If the right container is already shown, it
 * is reused; otherwise the panel is cleared and a new one is built and wired up. The fields
 * remember the last choice made in each section, either by a click or by an event from a
 * container, so coming back to a section restores it. Container events are passed on to this
 * control's listeners.
 */
namespace Zeitplaner.WinApp
{
    using System;
    using System.Windows.Forms;
    using Zeitplaner.Business.Adressen;
    using Zeitplaner.Business;

    public partial class ListBar : UserControl
    {
        /// <summary>
        /// These five events pass on changes made inside a shown container. The container, not this
        /// control, is given as the sender.
        /// </summary>
        public event EventHandler<AnsichtEventArgs> ChangeAnsicht;
        public event EventHandler<DataListTypeEventArgs> ChangeDataList;
        public event EventHandler<AdressContainerEventArgs> ChangeAddressDataList;
        public event EventHandler<BaseItemEventArgs<AddressGroup>> SelectedAddressGroupChanged;
        public event EventHandler<WartungsListTypeEventArgs> ChangeWartungsDataList;

        /// <summary>
        /// Raised only from the button Click handlers, with this control as sender and the
        /// section's remembered choice as the argument.
        /// </summary>
        public event EventHandler<AnsichtEventArgs> ViewSectionSelected;
        public event EventHandler<DataListTypeEventArgs> DataSectionSelected;
        public event EventHandler<BaseItemEventArgs<AddressGroup>> AdressSectionSelected;
        public event EventHandler EmailSectionSelected;
        public event EventHandler OtherSectionSelected;
        public event EventHandler<WartungsListTypeEventArgs> WartungSectionSelected;

        /// <summary>
        /// Last choices per section, used when a section button is clicked again. A null group
        /// means no group has been chosen yet.
        /// </summary>
        private Ansicht _lastAnsicht = Ansicht.JahresAnsicht;
        private DataListType _lastDataList = DataListType.Terminliste;
        private AddressGroup _lastAdrGroup = null;
        private AddressDataListType _lastAddressDataList = AddressDataListType.None;
        private WartungsListType _lastWartungsList = WartungsListType.Objects;

        public ListBar()
        {
            // InitBarHeights must run after InitializeComponent because it reads the button
            // visibility that the designer sets.
            this.InitializeComponent();

            this.InitBarHeights();
        }

        /// <summary>
        /// Makes each button strip match its button's visibility, then sizes the bottom panel to
        /// fit only the visible bars.
        /// </summary>
        private void InitBarHeights()
        {
            this.toolStrip1.Visible = this._toolStripBtnEmail.Visible;
            this.toolStrip2.Visible = this._toolStripBtnOther.Visible;
            this.toolStrip3.Visible = this._toolStripBtnAdr.Visible;
            this.toolStrip4.Visible = this._toolStripBtnData.Visible;
            this.toolStrip5.Visible = this._toolStripBtnView.Visible;

            // The Wartung button and its strip are shown or hidden by RegistrationInfo, not by the
            // designer setting, and this runs again on every UpdateLicence.
            this.toolStrip6.Visible = this._toolStripBtnWartung.Visible = RegistrationInfo.IsWartungsplanerEnabled;

            int bars = 0;
            if (this._toolStripBtnAdr.Visible) bars++;
            if (this._toolStripBtnData.Visible) bars++;
            if (this._toolStripBtnEmail.Visible) bars++;
            if (this._toolStripBtnOther.Visible) bars++;
            if (this._toolStripBtnView.Visible) bars++;
            if (this._toolStripBtnWartung.Visible) bars++;

            // Each visible bar adds one button height (33 in the designer) plus a fixed 10. For
            // example, View, Data, Adr and Wartung visible gives 4*33+10 = 142.
            this.panel2.Height = bars * _toolStripBtnView.Height + 10;
        }
        /// <summary>
        /// Shows the views container at first load. _lastAnsicht keeps its default, so a later View
        /// click selects JahresAnsicht.
        /// </summary>
        private void ListBar_Load(object sender, EventArgs e)
        {
            panel1.Controls.Clear();
            ListBarAnsichtContainer container = new ListBarAnsichtContainer();
            container.ChangeAnsicht += new EventHandler<AnsichtEventArgs>(container_ChangeAnsicht);
            panel1.Controls.Add(container);
            container.Dock = DockStyle.Fill;
            this._toolStripBtnView.Checked = true;
        }
        /// <summary>
        /// The same pattern as the other Select methods: remember the choice and check only this
        /// section's button. Then either update the container already shown or build a new one.
        /// </summary>
        private void SelectViews(Ansicht ansicht)
        {
            this._lastAnsicht = ansicht;

            // The buttons use CheckOnClick, so a click toggles Checked before the handler runs.
            // Setting every button here keeps exactly one checked, even when an already checked
            // button is clicked again.
            this._toolStripBtnView.Checked = true;
            this._toolStripBtnData.Checked = false;
            this._toolStripBtnAdr.Checked = false;
            this._toolStripBtnEmail.Checked = false;
            this._toolStripBtnOther.Checked = false;
            this._toolStripBtnWartung.Checked = false;

            // Reuse only applies when the panel holds a single container of this type. In that
            // case no new event subscription is made, because the one from creation is still
            // attached.
            if (this.panel1.Controls.Count == 1 && this.panel1.Controls[0] is ListBarAnsichtContainer)
            {
                ((ListBarAnsichtContainer)this.panel1.Controls[0]).SelectView(ansicht);
                ((ListBarAnsichtContainer)this.panel1.Controls[0]).Update();
            }
            else
            {
                this.panel1.BorderStyle = BorderStyle.Fixed3D;
                // Clearing the panel raises ControlRemoved for the old container.
                this.panel1.Controls.Clear();
                ListBarAnsichtContainer container = new ListBarAnsichtContainer();
                // The handler is attached before SelectView, so a ChangeAnsicht raised during
                // setup is passed on too.
                container.ChangeAnsicht += new EventHandler<AnsichtEventArgs>(container_ChangeAnsicht);
                container.SelectView(ansicht);
                this.panel1.Controls.Add(container);
                container.Dock = DockStyle.Fill;
                container.Update();
            }
        }
        private void SelectData(DataListType dataListType)
        {
            this._lastDataList = dataListType;

            this._toolStripBtnView.Checked = false;
            this._toolStripBtnData.Checked = true;
            this._toolStripBtnAdr.Checked = false;
            this._toolStripBtnEmail.Checked = false;
            this._toolStripBtnOther.Checked = false;
            this._toolStripBtnWartung.Checked = false;

            // Reuses an existing data container, or builds one with its ChangeDataList passed on
            // through container_ChangeDataList.
            if (this.panel1.Controls.Count == 1 && this.panel1.Controls[0] is ListBarDataContainer)
            {
                ((ListBarDataContainer)this.panel1.Controls[0]).SelectDataList(dataListType);
                ((ListBarDataContainer)this.panel1.Controls[0]).Update();
            }
            else
            {
                this.panel1.BorderStyle = BorderStyle.Fixed3D;
                this.panel1.Controls.Clear();
                ListBarDataContainer container = new ListBarDataContainer();
                container.ChangeDataList += new EventHandler<DataListTypeEventArgs>(container_ChangeDataList);
                container.SelectDataList(dataListType);
                this.panel1.Controls.Add(container);
                container.Dock = DockStyle.Fill;
                container.Update();
            }
        }
        /// <summary>
        /// Selects a list type and, if given, a group. A null group leaves the shown container's
        /// group as it is, or leaves a new container at its own default.
        /// </summary>
        private void SelectAdr(AddressDataListType listType, AddressGroup adrGroup)
        {
            this._lastAddressDataList = listType;
            this._lastAdrGroup = adrGroup;

            this._toolStripBtnView.Checked = false;
            this._toolStripBtnData.Checked = false;
            this._toolStripBtnAdr.Checked = true;
            this._toolStripBtnEmail.Checked = false;
            this._toolStripBtnOther.Checked = false;
            this._toolStripBtnWartung.Checked = false;

            if (this.panel1.Controls.Count == 1 && this.panel1.Controls[0] is ListBarAdrContainer)
            {
                ((ListBarAdrContainer)this.panel1.Controls[0]).SelectAddressDataList(listType);
                if (adrGroup != null)
                {
                    ((ListBarAdrContainer)this.panel1.Controls[0]).SelectedAddressGroup = adrGroup;
                }
                ((ListBarAdrContainer)this.panel1.Controls[0]).Update();
            }
            else
            {
                this.panel1.BorderStyle = BorderStyle.Fixed3D;
                this.panel1.Controls.Clear();
                ListBarAdrContainer container = new ListBarAdrContainer();
                container.SelectAddressDataList(listType);

                if (adrGroup != null)
                {
                    container.SelectedAddressGroup = adrGroup;
                }
                // Both handlers are attached after the list type and group are set. Any events
                // those two calls raise are therefore not passed on.
                container.SelectedAddressGroupChanged += new EventHandler<BaseItemEventArgs<AddressGroup>>(container_SelectedAddressGroupChanged);
                container.ChangeAdressDataList += new EventHandler<AdressContainerEventArgs>(container_ChangeAdressDataList);
                this.panel1.Controls.Add(container);
                container.Dock = DockStyle.Fill;
                container.Update();
            }
        }
        /// <summary>
        /// Acts only while the address container is shown; otherwise it does nothing.
        /// </summary>
        private void DeselectAddressDataList()
        {
            if (this.panel1.Controls.Count == 1 && this.panel1.Controls[0] is ListBarAdrContainer)
            {
                ((ListBarAdrContainer)this.panel1.Controls[0]).DeselectCurrentDataList();
            }
        }
        /// <summary>
        /// Unlike the other sections, Email always builds a new container, attaches no events and
        /// keeps no last choice.
        /// </summary>
        private void SelectEmails()
        {
            this._toolStripBtnView.Checked = false;
            this._toolStripBtnData.Checked = false;
            this._toolStripBtnAdr.Checked = false;
            this._toolStripBtnEmail.Checked = true;
            this._toolStripBtnOther.Checked = false;
            this._toolStripBtnWartung.Checked = false;

            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Clear();
            ListBarEmailContainer container = new ListBarEmailContainer();
            this.panel1.Controls.Add(container);
            container.Dock = DockStyle.Fill;
        }
        /// <summary>
        /// Works the same way as SelectEmails: always a fresh container, with no events and no
        /// remembered state.
        /// </summary>
        private void SelectOther()
        {
            this._toolStripBtnView.Checked = false;
            this._toolStripBtnData.Checked = false;
            this._toolStripBtnAdr.Checked = false;
            this._toolStripBtnEmail.Checked = false;
            this._toolStripBtnOther.Checked = true;
            this._toolStripBtnWartung.Checked = false;

            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Clear();
            ListBarOtherContainer container = new ListBarOtherContainer();
            this.panel1.Controls.Add(container);
            container.Dock = DockStyle.Fill;
        }
        /// <summary>
        /// Remembers the list and reuses or builds the Wartung container, passing its list changes
        /// on.
        /// </summary>
        private void SelectWartung(WartungsListType dataListType)
        {
            this._lastWartungsList = dataListType;

            this._toolStripBtnView.Checked = false;
            this._toolStripBtnData.Checked = false;
            this._toolStripBtnAdr.Checked = false;
            this._toolStripBtnEmail.Checked = false;
            this._toolStripBtnOther.Checked = false;
            this._toolStripBtnWartung.Checked = true;

            if (this.panel1.Controls.Count == 1 && this.panel1.Controls[0] is ListBarWartungContainer)
            {
                ((ListBarWartungContainer)this.panel1.Controls[0]).SelectWartungsList(dataListType);
                ((ListBarWartungContainer)this.panel1.Controls[0]).Update();
            }
            else
            {
                this.panel1.BorderStyle = BorderStyle.Fixed3D;
                this.panel1.Controls.Clear();
                ListBarWartungContainer container = new ListBarWartungContainer();
                container.ChangeWartungsDataList += new EventHandler<WartungsListTypeEventArgs>(container_ChangeWartungsDataList);
                container.SelectWartungsList(dataListType);
                this.panel1.Controls.Add(container);
                container.Dock = DockStyle.Fill;
                container.Update();
            }
        }
        private void _toolStripBtnView_Click(object sender, EventArgs e)
        {
            // _lastAnsicht can be None after SelectNavigationItem falls back to
            // SelectViews(Ansicht.None). A button click then shows JahresAnsicht instead.
            if (this._lastAnsicht == Ansicht.None) this._lastAnsicht = Ansicht.JahresAnsicht;
            this.SelectViews(this._lastAnsicht);
            if (this.ViewSectionSelected != null) this.ViewSectionSelected(this, new AnsichtEventArgs(this._lastAnsicht));
        }
        private void container_ChangeAnsicht(object sender, AnsichtEventArgs e)
        {
            // Storing the new view here means a later View click returns to it.
            this._lastAnsicht = e.Ansicht;
            if (this.ChangeAnsicht != null) this.ChangeAnsicht(sender, e);
        }
        private void _toolStripBtnData_Click(object sender, EventArgs e)
        {
            this.SelectData(this._lastDataList);
            if (this.DataSectionSelected != null) this.DataSectionSelected(this, new DataListTypeEventArgs(this._lastDataList));
        }
        private void container_ChangeDataList(object sender, DataListTypeEventArgs e)
        {
            // Remembered so that the Data button reopens the list last chosen in the container.
            this._lastDataList = e.DataListType;
            if (this.ChangeDataList != null) this.ChangeDataList(sender, e);
        }
        private void _toolStripBtnAdr_Click(object sender, EventArgs e)
        {
            // The list type is always AddressBook when the button is clicked; only the remembered
            // group is restored.
            this.SelectAdr(AddressDataListType.AddressBook, this._lastAdrGroup);
            if (this.AdressSectionSelected != null) this.AdressSectionSelected(this, new BaseItemEventArgs<AddressGroup>(this._lastAdrGroup));
        }
        private void container_ChangeAdressDataList(object sender, AdressContainerEventArgs e)
        {
            this._lastAddressDataList = e.AddressDataListType;
            if (this.ChangeAddressDataList != null) this.ChangeAddressDataList(sender, e);
        }
        /// <summary>
        /// A new group clears the current list selection in the container first, then becomes the
        /// group restored by the next Adr click.
        /// </summary>
        void container_SelectedAddressGroupChanged(object sender, BaseItemEventArgs<AddressGroup> e)
        {
            this.DeselectAddressDataList();
            this._lastAdrGroup = e.Item;
            if (this.SelectedAddressGroupChanged != null) this.SelectedAddressGroupChanged(sender, e);
        }

        void container_ChangeWartungsDataList(object sender, WartungsListTypeEventArgs e)
        {
            // Remembered for the next Wartung button click.
            this._lastWartungsList = e.DataListType;
            if (this.ChangeWartungsDataList != null) this.ChangeWartungsDataList(sender, e);
        }

        private void _toolStripBtnEmail_Click(object sender, EventArgs e)
        {
            this.SelectEmails();
            if (this.EmailSectionSelected != null) this.EmailSectionSelected(this, new EventArgs());
        }

        private void _toolStripBtnOther_Click(object sender, EventArgs e)
        {
            this.SelectOther();
            if (this.OtherSectionSelected != null) this.OtherSectionSelected(this, new EventArgs());
        }

        private void _toolStripBtnWartung_Click(object sender, EventArgs e)
        {
            this.SelectWartung(this._lastWartungsList);
            // Raised with the remembered list type and null for the other two arguments.
            if (this.WartungSectionSelected != null) this.WartungSectionSelected(this, new WartungsListTypeEventArgs(this._lastWartungsList, null, null));
        }

        /// <summary>
        /// Each selection of another section builds a new container, so the one taken out of
        /// the panel is released.
        /// </summary>
        private void panel1_ControlRemoved(object sender, ControlEventArgs e)
        {
            e.Control.Dispose();
        }

        private void ListBar_Resize(object sender, EventArgs e)
        {
            // Keeps each button one pixel narrower than the control, for example 177 wide gives
            // 176, which matches the designer size.
            this._toolStripBtnView.Width = this.Width - 1;
            this._toolStripBtnData.Width = this.Width - 1;
            this._toolStripBtnAdr.Width = this.Width - 1;
            this._toolStripBtnEmail.Width = this.Width - 1;
            this._toolStripBtnOther.Width = this.Width - 1;
            this._toolStripBtnWartung.Width = this.Width - 1;
        }

        /// <summary>
        /// Selects a section from code. Unlike the button clicks, this raises none of the
        /// SectionSelected events.
        /// </summary>
        public void SelectNavigationItem(NavigationItem navItem, int subItem)
        {
            if (navItem == NavigationItem.Views)
            {
                // subItem is cast straight to the section's enum, and the C# cast does not check
                // that the value is a defined member.
                this.SelectViews((Ansicht)subItem);
            }
            else if (navItem == NavigationItem.Data)
            {
                // Data, Address, Email and Other need IsStandardVersion; otherwise the views
                // section is shown with Ansicht.None. A navItem that matches no branch changes
                // nothing.
                if (RegistrationInfo.IsStandardVersion)
                    this.SelectData((DataListType)subItem);
                else
                    this.SelectViews(Ansicht.None);
            }
            else if (navItem == NavigationItem.Address)
            {
                if (RegistrationInfo.IsStandardVersion)
                    this.SelectAdr((AddressDataListType)subItem, null);
                else
                    this.SelectViews(Ansicht.None);
            }
            else if (navItem == NavigationItem.Email)
            {
                if (RegistrationInfo.IsStandardVersion)
                    this.SelectEmails();
                else
                    this.SelectViews(Ansicht.None);
            }
            else if (navItem == NavigationItem.Other)
            {
                if (RegistrationInfo.IsStandardVersion)
                    this.SelectOther();
                else
                    this.SelectViews(Ansicht.None);
            }
            else if (navItem == NavigationItem.Wartung)
            {
                // Wartung depends on IsWartungsplanerEnabled instead of IsStandardVersion.
                if (RegistrationInfo.IsWartungsplanerEnabled)
                    this.SelectWartung((WartungsListType)subItem);
                else
                    this.SelectViews(Ansicht.None);
            }
        }
        /// <summary>
        /// Opens the address book at a given group. Outside the standard version nothing happens;
        /// in it, any navItem other than Address throws.
        /// </summary>
        public void SelectNavigationItem(NavigationItem navItem, AddressGroup adrGroup)
        {
            if (RegistrationInfo.IsStandardVersion)
            {
                if (navItem == NavigationItem.Address)
                {
                    this.SelectAdr(AddressDataListType.AddressBook, adrGroup);
                }
                else
                {
                    throw new InvalidOperationException("Falscher Aufruf für die Listbar");
                }
            }
        }

        /// <summary>
        /// Animates pan's height in 5-pixel steps with a 1 ms pause between steps. The loop runs on
        /// the calling thread, which is blocked until it ends.
        /// </summary>
        public static void ShowMoveProgress(int start, int end, Panel pan)
        {
            // The panel shrinks when it is currently taller than start. The loop counts down from
            // end, for example end 20 and start 0 gives 20, 15, 10, 5, 0.
            if (pan.Height > start) //Verkleinern / Ausblenden
            {
                for (int i = end; i >= start; i = i - 5)
                {
                    pan.Height = i;
                    System.Threading.Thread.Sleep(1);
                }
                // Setting the height exactly after the loop covers a range that is not a multiple
                // of 5.
                pan.Height = start;
            }
            else //Vergrößern / Einblenden
            {
                // When growing, each step repaints through Update. For example, start 0 and end 12
                // gives 0, 5, 10, and the line after the loop then sets 12.
                for (int i = start; i <= end; i = i + 5)
                {
                    pan.Height = i;
                    pan.Update();
                    System.Threading.Thread.Sleep(1);
                }
                pan.Height = end;
            }
        }

        public void UpdateLicence()
        {
            // Only the views container receives the licence update, and only while it is shown.
            if (this.panel1.Controls.Count == 1 && this.panel1.Controls[0] is ListBarAnsichtContainer)
            {
                ((ListBarAnsichtContainer)this.panel1.Controls[0]).UpdateLicence();
            }

            // Runs again so that the Wartung bar and the bottom panel height follow the current
            // RegistrationInfo.
            this.InitBarHeights();
        }
    }
}
