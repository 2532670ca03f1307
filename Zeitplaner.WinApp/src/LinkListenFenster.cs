/*
 * Shows the stored links in a grid, filtered by the search fields and the chosen date span, and
 * lets the user create, edit, delete, run, print and reorder them. Every refresh goes through
 * LinkListeAnzeigen, which the load handler, both filter events and the shared list's
 * DataListChanged event call. It rebuilds all rows and tags each row with its Link. The edit,
 * delete, run and move handlers read that Link back from the first selected row. The search
 * criteria, the date span and the grid's sort state together decide in
 * CheckSortedColumnForRowMoving whether rows may be moved. The handlers subscribed in the
 * constructor are removed again when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zeitplaner.Business;
using Zeitplaner.Business.SearchData;
using Zeitplaner.Data;
using Zeitplaner.WinApp.Properties;
using System.Globalization;
using System.Drawing.Printing;

namespace Zeitplaner.WinApp {

    /// <summary>
    /// A content form for links that serves its host through the interface members CreateNewData,
    /// DeleteSelectedData, EditSelectedData, Drucken, DruckVorschau, HelpPath and StatusChanged.
    /// </summary>
    public class LinkListenFenster : ContentForm, IFullEditableDataList, IStatusTextSender, IHelpableForm, IPrintable {

        /// <summary>
        /// The culture is captured once, so a later change of CurrentCulture is not followed by the
        /// search.
        /// </summary>
        private static readonly CultureInfo _currentCult = CultureInfo.CurrentCulture;

        /// <summary>
        /// Raised at the end of each LinkListeAnzeigen call with the new count text; only listeners
        /// attached at that moment receive it.
        /// </summary>
        public event EventHandler<StatusEventArgs> StatusChanged;

        /// <summary>
        /// Holds the text last built by LinkListeAnzeigen and stays null until the first refresh.
        /// </summary>
        private string _statusText;
        public string StatusText {
            get {return _statusText; }
        }

        public string HelpPath {
            get { return "daten/linkliste"; }
        }

        /// <summary>
        /// Holds the last criteria from the search control. Until the first search it is null,
        /// which LinkContainsSearchResult treats as match-all and CheckSortedColumnForRowMoving
        /// treats as no filter.
        /// </summary>
        LinkSearchData _linkSearchArgs;
        /// <summary>
        /// Holds the last span reported by the chooser. While it is null, every link passes the
        /// date check and moving is not blocked by a span.
        /// </summary>
        DateSpanValidEventArgs _dateSpanValidArgs;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem _menuItemNewLink;
        private ToolStripMenuItem _menuItemEditLink;
        private ToolStripMenuItem _menuItemDeleteLink;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem _menuItemExcecLink;
        private Panel _panelTop;
        private LinkListenSuche _linkSearch;
        private DataListDateSpanChooser _dataListDateSpanChooser;
        private Panel _panelCenter;
        private SplitContainer splitContainer1;
        private LinkHierarchie linkHierarchie1;
        private VerknuepfungUpDown _verknuepfungUpDown;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem datenToolStripMenuItem;
        private ToolStripMenuItem suchenToolStripMenuItem;
        private NumberedDataGridView dataGridView1;
        private DataGridViewTextBoxColumn _colNr;
        private DataGridViewTextBoxColumn _colName;
        private DataGridViewTextBoxColumn _colDescription;
        private DataGridViewTextBoxColumn _colLink;
        private DataGridViewTextBoxColumn _colInfinite;
        private DataGridViewTextBoxColumn _colStart;
        private DataGridViewTextBoxColumn _colEnd;
        private IContainer components = null;

        /// <summary>
        /// Subscribes to the shared link list and to both filter controls, but does not fill the
        /// grid; the first fill happens in LinkListenFenster_Load. The removals in
        /// LinkListenFenster_FormClosing must name the same handler methods.
        /// </summary>
        public LinkListenFenster() {

            InitializeComponent();
            this.WindowState = FormWindowState.Maximized;
            DataContainer.Instance.Links.DataListChanged += new EventHandler<BaseItemEventArgs<Link>>(DatenlisteAktualisieren);
            _linkSearch.DoLinkSearch+=new EventHandler<LinkSearchData>(_linkSearch_DoLinkSearch);
            _dataListDateSpanChooser.DateSpanValidChanged+=new EventHandler<DateSpanValidEventArgs>(_dataListDateSpanChooser_DateSpanValidChanged);
            _dataListDateSpanChooser.DataName = "Links";
            // Keeps the menu check mark and the panel visibility in step with the saved setting.
            ShowSearchPanel(Settings.Default.DLShowSearch);
        }

        /// <summary>
        /// The span is stored before the other two calls because both of them read
        /// _dateSpanValidArgs.
        /// </summary>
        private void _dataListDateSpanChooser_DateSpanValidChanged(object sender, DateSpanValidEventArgs e) {
            _dateSpanValidArgs = e;
            CheckSortedColumnForRowMoving();
            LinkListeAnzeigen();
        }

        /// <summary>
        /// Follows the same order as the date-span handler: store the criteria, re-evaluate whether
        /// moving is allowed, then rebuild the rows with the new filter.
        /// </summary>
        void _linkSearch_DoLinkSearch(object sender, LinkSearchData e) {
            _linkSearchArgs = e;
            CheckSortedColumnForRowMoving();
            LinkListeAnzeigen();
        }

        /// <summary>
        /// The grid stays empty until this handler fills it. The up/down control is wired here
        /// rather than in the constructor.
        /// </summary>
        private void LinkListenFenster_Load(object sender, EventArgs e) {
            Localize();
            LinkListeAnzeigen();
            _verknuepfungUpDown.OnUpDown += new EventHandler<UpDownEventArgs>(_verknuepfungUpDown_OnUpDown);

            // Restores the saved column visibility after the first fill.
            dataGridView1.ShowHideColumns(Settings.Default.ColsLinks);
        }


        /// <summary>
        /// e.Count is a signed offset in list positions. A nonzero count with ShowInOrder false
        /// moves the selected link, while ShowInOrder resets the view instead. A zero count without
        /// ShowInOrder, or no selected row, does nothing.
        /// </summary>
        private void _verknuepfungUpDown_OnUpDown(object sender, UpDownEventArgs e) {

            if (e.Count != 0 && !e.ShowInOrder && dataGridView1.SelectedRows.Count > 0) {
                // Moving changes the stored order, so it requires edit rights on the current file.
                if (CurrentZplFileUser.CanEditCurrentFile(this)) {
                    Link linkToMove = (Link)dataGridView1.SelectedRows[0].Tag;
                    // The position is looked up in the shared list, not taken from the grid row.
                    int index = DataContainer.Instance.Links.IndexOf(linkToMove);
                    index = index + e.Count;
                    // The index is checked after the offset is added, so a move past either end is
                    // silently ignored. With 5 links, moving the last one (index 4) by +1 gives 5
                    // and nothing happens.
                    if (index >= 0 && index < DataContainer.Instance.Links.Count) {
                        // Remove followed by Insert at the target index. For the list a, b, c, d,
                        // moving c by +1 gives index 3: removal leaves a, b, d, and insertion
                        // gives a, b, d, c. Moving c by -1 gives index 1 and the result a, c, b,
                        // d.
                        DataContainer.Instance.Links.Remove(linkToMove);
                        DataContainer.Instance.Links.Insert(index, linkToMove);
                        DataContainer.Instance.Links.NotifyDataListChanged(linkToMove);
                        DataContainer.Instance.NotifyDataChanged();
                        // Selecting by list index relies on grid row i showing list item i. That
                        // holds only while moving is enabled: sorted by the first column
                        // ascending, with no search text and no date span.
                        dataGridView1.Rows[index].Selected = true;
                    }
                }
            }
            else if (e.ShowInOrder) {
                // Restores list order and drops the search so that moving becomes possible again.
                dataGridView1.Sort(_colNr, ListSortDirection.Ascending);
                _linkSearch.ClearSearchData();
                // Called directly because the Sorted event raised by Sort ran while the search was
                // still set; this call re-evaluates after ClearSearchData.
                CheckSortedColumnForRowMoving();
            }
        }



        /// <summary>
        /// Called from the load handler. It has no body, so the captions set in InitializeComponent
        /// remain.
        /// </summary>
        private void Localize() {
        }

        /// <summary>
        /// Handles the shared list's DataListChanged event. The event argument is ignored and the
        /// whole grid is rebuilt.
        /// </summary>
        private void DatenlisteAktualisieren(object source, EventArgs e) {
            LinkListeAnzeigen();
        }

        /// <summary>
        /// Prüft ob ein Link den Suchkriterien entspricht
        /// </summary>
        /// <param name="e">Suchkriterien</param>
        /// <param name="l">Link</param>
        /// <returns>Wahr, wenn Link zur Suche passt</returns>
        private bool LinkContainsSearchResult(LinkSearchData e, Link l) {
            // Without search data every link matches.
            if (e == null)
                return true;
            // Starts at true so that criteria left empty do not narrow the result, and each
            // criterion that is set can only clear it. For example, the name criterion "ab"
            // matches a link named "Tabelle" whatever its description holds, as long as the
            // description criterion is empty.
            bool ret = true;
            // Criteria are combined with AND and matched as case-insensitive substrings in the
            // current culture. A link whose field is null fails any non-empty criterion for that
            // field.
            if (!String.IsNullOrEmpty(e.Name))
                ret &= l.Name != null && l.Name.ToUpper(_currentCult).Contains(e.Name.ToUpper(_currentCult));
            if (!String.IsNullOrEmpty(e.Description))
                ret &= l.Description != null && l.Description.ToUpper(_currentCult).Contains(e.Description.ToUpper(_currentCult));
            if (!String.IsNullOrEmpty(e.LinkValue))
                ret &= l.LinkValue != null && l.LinkValue.ToUpper(_currentCult).Contains(e.LinkValue.ToUpper(_currentCult));
            return ret;
        }

        /// <summary>
        /// Prüft, ob ein Link in der Zeitspanne enthalten ist
        /// </summary>
        /// <param name="e">Zeitspanne</param>
        /// <param name="l">Link</param>
        /// <returns>Wahr, wenn Link in Zeitspanne</returns>
        private bool LinkIsValidInDateSpan(DateSpanValidEventArgs e, Link l) {
            // A missing or infinite span shows everything, and unlimited links are always shown.
            // Otherwise the link must cover the whole span, bounds inclusive. With PartialValid
            // any overlap is enough. For a span of 1–31 March, a link valid 10 March–10 April is
            // shown only when PartialValid is set.
            if (e == null)
                return true;
            if (e.IsValidInfinite)
                return true;
            if (l.ValidInfinite)
                return true;
            if (l.StartDate <= e.Start && l.EndDate >= e.Ende)
                return true;
            // Enthält Teilbereich.
            if (e.PartialValid && e.Start <= l.EndDate && e.Ende >= l.StartDate)
                return true;
            return false;
        }

        private void LinkListeAnzeigen() {
            // Nr counts every stored link, including the ones the filter hides, so the Nr column
            // shows a link's position in DataContainer.Instance.Links rather than in the grid.
            // With five links where only the 2nd and 4th match, the rows read "2" and "4".
            int Nr = 0;
            int valid = 0;
            // The grid is rebuilt from scratch on every refresh, so the current selection is lost.
            dataGridView1.Rows.Clear();
            // Walks the shared list in its stored order, the same order that the moving handler
            // indexes into.
            foreach (Link l in DataContainer.Instance.Links) {
                Nr++;
                if (LinkContainsSearchResult(_linkSearchArgs, l) && LinkIsValidInDateSpan(_dateSpanValidArgs, l)) {
                    string sUnbeschraenkt = "";
                    string sStart = "";
                    string sEnde = "";
                    // Unlimited links show "Ja" and leave both date cells empty.
                    if (l.ValidInfinite) {
                        sUnbeschraenkt = "Ja";
                    }
                    else {
                        sUnbeschraenkt = "";
                        sStart = l.StartDate.ToShortDateString();
                        sEnde = l.EndDate.ToShortDateString();
                    }
                    // The cell order must match the column order set in InitializeComponent: Nr,
                    // Name, Beschreibung, Link, Unbeschränkt gültig, Start, Ende.
                    dataGridView1.Rows.Add(new object[] { Nr.ToString(CultureInfo.CurrentCulture),
                                                          l.Name,
                                                          l.Description,
                                                          l.LinkValue,
                                                          sUnbeschraenkt,
                                                          sStart,
                                                          sEnde 
                                                         });

                    // Rows.Add appends, so the row just added is the last one. The sort is applied
                    // only after the loop.
                    DataGridViewRow row = dataGridView1.Rows[dataGridView1.Rows.Count - 1];
                    // Every other handler casts the Tag of the selected row back to Link.
                    row.Tag = l;
                    valid++;
                }
            }

            // The grid is sorted once, after all rows are in, rather than after each added row.
            dataGridView1.SortByLastOrDefaultColumn(_colNr, ListSortDirection.Ascending);

            // The status counts only the rows shown, not all stored links.
            _statusText = string.Format(CultureInfo.CurrentCulture, "{0} Links", valid.ToString(CultureInfo.CurrentCulture));
            if (StatusChanged != null) {
                StatusChanged(this, new StatusEventArgs(_statusText));
            }
        }


        /// <summary>
        /// Opens a modal dialog with no link passed in and disposes it after it closes. This method
        /// does not refresh the grid itself.
        /// </summary>
        private void Link_Anlegen() {
            LinkDialog LD = new LinkDialog();
            LD.ShowDialog();
            LD.Dispose();
        }


        /// <summary>
        /// Only the first selected row counts. Because MultiSelect is off, at most one row is
        /// selected. Nothing happens without a selection.
        /// </summary>
        private void Link_Bearbeiten() {

            if (dataGridView1.SelectedRows.Count > 0) {
                Link l = (Link)dataGridView1.SelectedRows[0].Tag;

                LinkDialog LD = new LinkDialog(l);

                LD.ShowDialog();
                LD.Dispose();

                // The dialog may change the list and so rebuild the grid. The edited link is
                // looked up by object to select it again.
                GridHelper.SelectRow(l, dataGridView1);
            }
        }


        /// <summary>
        /// Edit rights are checked before the selection, so CanEditCurrentFile runs even when no
        /// row is selected. The deletion itself is left to DataHelper.DeleteLink.
        /// </summary>
        private void Link_Loeschen() {
            if (CurrentZplFileUser.CanEditCurrentFile(this)) {
                if (dataGridView1.SelectedRows.Count > 0) {
                    Link l = (Link)dataGridView1.SelectedRows[0].Tag;
                    DataHelper.DeleteLink(this, l);
                }
            }
        }


        /// <summary>
        /// Passes the Link of the selected row and this form to LinkHelper.ExecuteLink. Without a
        /// selection nothing runs, and no edit-rights check is made.
        /// </summary>
        private void Link_Ausfuehren() {
            if (dataGridView1.SelectedRows.Count > 0) {
                Link l = (Link)dataGridView1.SelectedRows[0].Tag;
                LinkHelper.ExecuteLink(this, l);
            }
        }


        private void neuerLinkToolStripMenuItem_Click(object sender, EventArgs e) {
            Link_Anlegen();
        }


        private void linkBearbeitenToolStripMenuItem_Click(object sender, EventArgs e) {
            Link_Bearbeiten();
        }


        private void linkLöschenToolStripMenuItem_Click(object sender, EventArgs e) {
            Link_Loeschen();
        }


        private void LinkListenFenster_FormClosing(object sender, FormClosingEventArgs e) {
            // Removing with a new delegate works because delegates compare equal by target and
            // method. Without this, the container keeps the closed form referenced and keeps
            // refreshing it.
            DataContainer.Instance.Links.DataListChanged -= new EventHandler<BaseItemEventArgs<Link>>(DatenlisteAktualisieren);
            _linkSearch.DoLinkSearch -= new EventHandler<LinkSearchData>(_linkSearch_DoLinkSearch);
            _dataListDateSpanChooser.DateSpanValidChanged -= new EventHandler<DateSpanValidEventArgs>(_dataListDateSpanChooser_DateSpanValidChanged);

            // The settings are written only when the column visibility has changed.
            int shownCols = dataGridView1.GetShownColumns();
            if (shownCols != Settings.Default.ColsLinks) {
                Settings.Default.ColsLinks = shownCols;
                SettingsHelper.SaveSettingsSafe();
            }
        }


        private void linkAusführenToolStripMenuItem_Click(object sender, EventArgs e) {
            Link_Ausfuehren();
        }

        /// <summary>
        /// Toggles the check mark of the clicked item and sets the panel visibility to match. If
        /// the sender is not a ToolStripMenuItem, show stays false and the panel is hidden.
        /// Settings.Default.DLShowSearch is not written here.
        /// </summary>
        private void suchenToolStripMenuItem_Click(object sender, EventArgs e) {
            bool show = false;
            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            if (menu != null) {
                menu.Checked = !menu.Checked;
                show = menu.Checked;
            }
            _panelTop.Visible = show;
        }

        /// <summary>
        /// Sets the check mark and the panel visibility from one value, so the two start out
        /// matching.
        /// </summary>
        private void ShowSearchPanel(bool show) {
            suchenToolStripMenuItem.Checked = show;
            _panelTop.Visible = show;
        }



        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e) {
            // ist eine Zeile selektiert
            GridHelper.SelectGridRow(dataGridView1, MousePosition);

            // Edit, delete and execute are enabled only when the selected row carries a Link.
            // "New" stays enabled.
            bool activ = false;
            if (dataGridView1.SelectedRows.Count > 0) {
                Link l = (Link)dataGridView1.SelectedRows[0].Tag;
                if (l != null) {
                    activ = true;
                }
            }
            EnableDisableContextMenu(activ);
        }


        private void EnableDisableContextMenu(bool enable) {
            _menuItemEditLink.Enabled = enable;
            _menuItemDeleteLink.Enabled = enable;
            _menuItemExcecLink.Enabled = enable;
        }

        private void dataGridView1_MouseDoubleClick(object sender, MouseEventArgs e) {

            DataGridView.HitTestInfo hit = dataGridView1.HitTest(e.X, e.Y);
            // A double-click on a header or on empty space does not open the editor.
            if (hit.Type == DataGridViewHitTestType.Cell) {
                Link_Bearbeiten();
            }
        }


        private void dataGridView1_SortCompare(object sender, DataGridViewSortCompareEventArgs e) {
            string val1 = "";
            string val2 = "";
            if (e.CellValue1 != null)
                val1 = e.CellValue1.ToString();
            if (e.CellValue2 != null)
                val2 = e.CellValue2.ToString();

            // The column is picked by display position, not by identity. Values here are compared
            // as integers so that "10" sorts after "9". A value that does not parse counts as 0.
            if (e.Column.DisplayIndex == 0) {
                // A cell that fails to parse keeps 0 as its value, so an empty Nr cell sorts
                // together with "0".
                int iVal1 = 0;
                int iVal2 = 0;
                int.TryParse(val1, out iVal1);
                int.TryParse(val2, out iVal2);

                if (iVal1 < iVal2)
                    e.SortResult = -1;
                else if (iVal1 > iVal2)
                    e.SortResult = 1;
                else
                    e.SortResult = 0;
            }
            else {
                // For Start or Ende cells, two dated links compare by date. The empty Start cell
                // of an unlimited link fails TryParse and falls back to a string comparison, where
                // the empty string sorts before any non-empty text.
                DateTime d1 = DateTime.MinValue;
                DateTime d2 = DateTime.MinValue;
                bool bV1 = DateTime.TryParse(val1, out d1);
                bool bV2 = DateTime.TryParse(val2, out d2);
                // Dates are compared only when both cells parse and neither is DateTime.MinValue.
                // Anything else, such as an empty Start cell of an unlimited link, falls back to a
                // culture string comparison. Name or description text that parses as a date is
                // also ordered by date.
                if (bV1 && bV2 && d1.Date != DateTime.MinValue && d2.Date != DateTime.MinValue) {
                    e.SortResult = DateTime.Compare(d1, d2);
                }
                else {
                    e.SortResult = String.Compare(val1, val2, StringComparison.CurrentCulture);
                }
            }
            // Without Handled the grid ignores SortResult and uses its default comparison.
            e.Handled = true;

        }


        /// <summary>
        /// True while the grid order can match the list order. Only CheckSortedColumnForRowMoving
        /// assigns it, and it starts true because a fresh grid has no sort.
        /// </summary>
        private bool _isSortedForRowMoving = true;
        /// <summary>
        /// Raised after sorts started by the user and after Sort calls in code, so the moving
        /// buttons follow every re-sort.
        /// </summary>
        private void dataGridView1_Sorted(object sender, EventArgs e) {
            CheckSortedColumnForRowMoving();
        }

        private void CheckSortedColumnForRowMoving() {

            // && binds tighter than ||, so this reads: no sort at all, or the column at display
            // position 0 sorted ascending.
            if (dataGridView1.SortedColumn == null ||
                dataGridView1.SortedColumn.DisplayIndex == 0 &&
                dataGridView1.SortOrder == SortOrder.Ascending)
            {
                _isSortedForRowMoving = true;
            }
            else {
                _isSortedForRowMoving = false;
            }

            // UpDown für moving wird auch nur bei nicht geänderten suchdaten und zeitspanne freigegeben
            bool noSearchOrFilterActive = ((_dateSpanValidArgs == null || _dateSpanValidArgs.IsValidInfinite) && (_linkSearchArgs == null || (String.IsNullOrEmpty(_linkSearchArgs.Description) &&
                                        String.IsNullOrEmpty(_linkSearchArgs.Name) && String.IsNullOrEmpty(_linkSearchArgs.LinkValue))));

            // Row moving is allowed only when grid order equals list order and every link is
            // shown. Otherwise the index arithmetic in _verknuepfungUpDown_OnUpDown would address
            // the wrong rows.
            _verknuepfungUpDown.SetUpDownEnabled(_isSortedForRowMoving && noSearchOrFilterActive);
        }

        /// <summary>
        /// Hands the grid and the document to a new DataGridViewPrinter together with the text
        /// "Links".
        /// </summary>
        public void Drucken(PrintDocument document) {
            new DataGridViewPrinter(dataGridView1, document, "Links").Drucken();
        }

        /// <summary>
        /// Returns the print-page handler produced by a new DataGridViewPrinter over the same grid
        /// and document.
        /// </summary>
        public PrintPageEventHandler DruckVorschau(PrintDocument document) {
            return new DataGridViewPrinter(dataGridView1, document, "Links").DruckVorschau();
        }

        /// <summary>
        /// This entry point and the two below lead into the same methods as the context menu items,
        /// so rights checks and selection rules are identical on both paths.
        /// </summary>
        public void CreateNewData() {
            Link_Anlegen();
        }

        public void DeleteSelectedData() {
            Link_Loeschen();
        }

        public void EditSelectedData() {
            Link_Bearbeiten();
        }

        /// <summary>
        /// Releasing components also disposes contextMenuStrip1, which was created with this
        /// container.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the search panel docked on top, then a split container with the link
        /// hierarchy on the left and the grid plus the up/down buttons on the right. The grid is
        /// read-only, uses full-row selection and allows only a single selection, which the
        /// handlers reading SelectedRows[0] rely on. The hidden menu strip carries the Daten item
        /// set to MatchOnly, holding the search toggle, for menu merging.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this._menuItemNewLink = new ToolStripMenuItem();
            this._menuItemEditLink = new ToolStripMenuItem();
            this._menuItemDeleteLink = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this._menuItemExcecLink = new ToolStripMenuItem();
            this._panelTop = new Panel();
            this._linkSearch = new LinkListenSuche();
            this._dataListDateSpanChooser = new DataListDateSpanChooser();
            this._panelCenter = new Panel();
            this.splitContainer1 = new SplitContainer();
            this.linkHierarchie1 = new LinkHierarchie();
            this.dataGridView1 = new NumberedDataGridView();
            this._colNr = new DataGridViewTextBoxColumn();
            this._colName = new DataGridViewTextBoxColumn();
            this._colDescription = new DataGridViewTextBoxColumn();
            this._colLink = new DataGridViewTextBoxColumn();
            this._colInfinite = new DataGridViewTextBoxColumn();
            this._colStart = new DataGridViewTextBoxColumn();
            this._colEnd = new DataGridViewTextBoxColumn();
            this._verknuepfungUpDown = new VerknuepfungUpDown();
            this.menuStrip1 = new MenuStrip();
            this.datenToolStripMenuItem = new ToolStripMenuItem();
            this.suchenToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this._panelTop.SuspendLayout();
            this._panelCenter.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this._menuItemNewLink,
                this._menuItemEditLink,
                this._menuItemDeleteLink,
                this.toolStripMenuItem1,
                this._menuItemExcecLink});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(159, 98);
            this.contextMenuStrip1.Opening += new CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // _menuItemNewLink
            // 
            this._menuItemNewLink.Name = "_menuItemNewLink";
            this._menuItemNewLink.Size = new Size(158, 22);
            this._menuItemNewLink.Text = "Neuer Link";
            this._menuItemNewLink.Click += new EventHandler(this.neuerLinkToolStripMenuItem_Click);
            // 
            // _menuItemEditLink
            // 
            this._menuItemEditLink.Name = "_menuItemEditLink";
            this._menuItemEditLink.Size = new Size(158, 22);
            this._menuItemEditLink.Text = "Link bearbeiten";
            this._menuItemEditLink.Click += new EventHandler(this.linkBearbeitenToolStripMenuItem_Click);
            // 
            // _menuItemDeleteLink
            // 
            this._menuItemDeleteLink.Name = "_menuItemDeleteLink";
            this._menuItemDeleteLink.Size = new Size(158, 22);
            this._menuItemDeleteLink.Text = "Link löschen";
            this._menuItemDeleteLink.Click += new EventHandler(this.linkLöschenToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(155, 6);
            // 
            // _menuItemExcecLink
            // 
            this._menuItemExcecLink.Name = "_menuItemExcecLink";
            this._menuItemExcecLink.Size = new Size(158, 22);
            this._menuItemExcecLink.Text = "Link ausführen";
            this._menuItemExcecLink.Click += new EventHandler(this.linkAusführenToolStripMenuItem_Click);
            // 
            // _panelTop
            // 
            this._panelTop.Controls.Add(this._linkSearch);
            this._panelTop.Controls.Add(this._dataListDateSpanChooser);
            this._panelTop.Dock = DockStyle.Top;
            this._panelTop.Location = new Point(0, 0);
            this._panelTop.Name = "_panelTop";
            this._panelTop.Size = new Size(508, 128);
            this._panelTop.TabIndex = 4;
            // 
            // _linkSearch
            // 
            this._linkSearch.BackColor = Color.LightYellow;
            this._linkSearch.Dock = DockStyle.Fill;
            this._linkSearch.Location = new Point(0, 51);
            this._linkSearch.Name = "_linkSearch";
            this._linkSearch.Size = new Size(508, 77);
            this._linkSearch.TabIndex = 5;
            // 
            // _dataListDateSpanChooser
            // 
            this._dataListDateSpanChooser.BackColor = Color.LightYellow;
            this._dataListDateSpanChooser.Dock = DockStyle.Top;
            this._dataListDateSpanChooser.Location = new Point(0, 0);
            this._dataListDateSpanChooser.Name = "_dataListDateSpanChooser";
            this._dataListDateSpanChooser.Size = new Size(508, 51);
            this._dataListDateSpanChooser.TabIndex = 4;
            // 
            // _panelCenter
            // 
            this._panelCenter.Controls.Add(this.splitContainer1);
            this._panelCenter.Dock = DockStyle.Fill;
            this._panelCenter.Location = new Point(0, 128);
            this._panelCenter.Name = "_panelCenter";
            this._panelCenter.Size = new Size(508, 305);
            this._panelCenter.TabIndex = 5;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.linkHierarchie1);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this._verknuepfungUpDown);
            this.splitContainer1.Size = new Size(508, 305);
            this.splitContainer1.SplitterDistance = 169;
            this.splitContainer1.TabIndex = 2;
            // 
            // linkHierarchie1
            // 
            this.linkHierarchie1.Dock = DockStyle.Fill;
            this.linkHierarchie1.Location = new Point(0, 0);
            this.linkHierarchie1.Name = "linkHierarchie1";
            this.linkHierarchie1.Size = new Size(169, 305);
            this.linkHierarchie1.TabIndex = 0;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = Color.Snow;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this._colNr,
                this._colName,
                this._colDescription,
                this._colLink,
                this._colInfinite,
                this._colStart,
                this._colEnd});
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.WhiteSmoke;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(280, 305);
            this.dataGridView1.TabIndex = 7;
            this.dataGridView1.SortCompare += new DataGridViewSortCompareEventHandler(this.dataGridView1_SortCompare);
            this.dataGridView1.Sorted += new EventHandler(this.dataGridView1_Sorted);
            this.dataGridView1.MouseDoubleClick += new MouseEventHandler(this.dataGridView1_MouseDoubleClick);
            // 
            // _colNr
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
            this._colNr.DefaultCellStyle = dataGridViewCellStyle3;
            this._colNr.HeaderText = "Nr";
            this._colNr.Name = "_colNr";
            this._colNr.ReadOnly = true;
            this._colNr.Width = 50;
            // 
            // _colName
            // 
            this._colName.HeaderText = "Name";
            this._colName.Name = "_colName";
            this._colName.ReadOnly = true;
            this._colName.Width = 150;
            // 
            // _colDescription
            // 
            this._colDescription.HeaderText = "Beschreibung";
            this._colDescription.Name = "_colDescription";
            this._colDescription.ReadOnly = true;
            this._colDescription.Width = 150;
            // 
            // _colLink
            // 
            this._colLink.HeaderText = "Link";
            this._colLink.Name = "_colLink";
            this._colLink.ReadOnly = true;
            this._colLink.Width = 300;
            // 
            // _colInfinite
            // 
            this._colInfinite.HeaderText = "Unbeschränkt gültig";
            this._colInfinite.Name = "_colInfinite";
            this._colInfinite.ReadOnly = true;
            this._colInfinite.Width = 80;
            // 
            // _colStart
            // 
            this._colStart.HeaderText = "Start";
            this._colStart.Name = "_colStart";
            this._colStart.ReadOnly = true;
            this._colStart.Width = 70;
            // 
            // _colEnd
            // 
            this._colEnd.HeaderText = "Ende";
            this._colEnd.Name = "_colEnd";
            this._colEnd.ReadOnly = true;
            this._colEnd.Width = 70;
            // 
            // _verknuepfungUpDown
            // 
            this._verknuepfungUpDown.Dock = DockStyle.Right;
            this._verknuepfungUpDown.Location = new Point(280, 0);
            this._verknuepfungUpDown.Name = "_verknuepfungUpDown";
            this._verknuepfungUpDown.Size = new Size(55, 305);
            this._verknuepfungUpDown.TabIndex = 6;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                this.datenToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 128);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(508, 24);
            this.menuStrip1.TabIndex = 6;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // datenToolStripMenuItem
            // 
            this.datenToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.suchenToolStripMenuItem});
            this.datenToolStripMenuItem.MergeAction = MergeAction.MatchOnly;
            this.datenToolStripMenuItem.Name = "datenToolStripMenuItem";
            this.datenToolStripMenuItem.Size = new Size(48, 20);
            this.datenToolStripMenuItem.Text = "Da&ten";
            // 
            // suchenToolStripMenuItem
            // 
            this.suchenToolStripMenuItem.Checked = true;
            this.suchenToolStripMenuItem.CheckState = CheckState.Checked;
            this.suchenToolStripMenuItem.Name = "suchenToolStripMenuItem";
            this.suchenToolStripMenuItem.Size = new Size(189, 22);
            this.suchenToolStripMenuItem.Text = "Suchbereich anzeigen";
            this.suchenToolStripMenuItem.Click += new EventHandler(this.suchenToolStripMenuItem_Click);
            // 
            // LinkListenFenster
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(508, 433);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this._panelCenter);
            this.Controls.Add(this._panelTop);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "LinkListenFenster";
            this.Text = "Links";
            this.Load += new EventHandler(this.LinkListenFenster_Load);
            this.FormClosing += new FormClosingEventHandler(this.LinkListenFenster_FormClosing);
            this.contextMenuStrip1.ResumeLayout(false);
            this._panelTop.ResumeLayout(false);
            this._panelCenter.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
