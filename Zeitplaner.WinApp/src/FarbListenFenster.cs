/*
 * Shows the shared color list (DataContainer.Instance.Farben) in a read-only grid, filtered by the
 * search control and the date span chooser. Every trigger funnels into FarbListeAnzeigen: a list
 * change, a new search, a new date span, and the first Load. That method rebuilds all rows from
 * scratch and publishes the count as status text. The up/down control reorders the shared list
 * itself, and CheckSortedColumnForRowMoving enables it only while grid row indexes match list
 * indexes. Handlers attached in the constructor are detached in FormClosing, which also saves the
 * visible columns.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using Zeitplaner.Business;
using Zeitplaner.Business.SearchData;
using Zeitplaner.Data;
using Zeitplaner.WinApp.Properties;




namespace Zeitplaner.WinApp
{
    public class FarbListenFenster : ContentForm, IFullEditableDataList, IEditableDataList, IStatusTextSender, IPrintable, IHelpableForm
    {
        /// <summary>
        /// Read once when the type initializes, so matching uses the culture current at that
        /// moment, not later changes.
        /// </summary>
        private static readonly CultureInfo _currentCult = CultureInfo.CurrentCulture;
        private EventHandler<StatusEventArgs> _statusChanged;
        private string _statusText;

        /// <summary>
        /// Stays null until the search control raises its first event;
        /// CheckSortedColumnForRowMoving treats null like an empty search.
        /// </summary>
        private FarbSearchData _farbSearchArgs;
        /// <summary>
        /// Stays null until the chooser raises its first event; FarbeIsValidInDateSpan then lets
        /// every color through.
        /// </summary>
        private DateSpanValidEventArgs _dateSpanValidArgs;

        private IContainer components = null;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem _menuItemNewFarbe;
        private ToolStripMenuItem _menuItemEditFarbe;
        private ToolStripMenuItem _menuItemDeleteFarbe;
        private Panel _panelTop;
        private FarbListenSuche _farbListenSuche;
        private DataListDateSpanChooser _dataListDateSpanChooser;
        private Panel _panelCenter;
        private SplitContainer splitContainer1;
        private FarbHierarchie farbHierarchie1;
        private VerknuepfungUpDown _verknuepfungUpDown;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem datenToolStripMenuItem;
        private ToolStripMenuItem suchenToolStripMenuItem;
        private NumberedDataGridView dataGridView1;
        private DataGridViewTextBoxColumn _colNr;
        private DataGridViewTextBoxColumn _colName;
        private DataGridViewTextBoxColumn _colDescription;
        private DataGridViewTextBoxColumn _colFarbe;
        private DataGridViewTextBoxColumn _colHatch;
        private DataGridViewTextBoxColumn _colHatchColor;
        private DataGridViewTextBoxColumn _colInfinite;
        private DataGridViewTextBoxColumn _colStart;
        private DataGridViewTextBoxColumn _colEnd;



        public event EventHandler<StatusEventArgs> StatusChanged
        {
            add { _statusChanged += value; }
            remove { _statusChanged -= value; }
        }

        public string StatusText
        {
            get { return _statusText; }
        }

        public string HelpPath
        {
            get { return "daten/farbliste"; }
        }


        public FarbListenFenster()
        {
            InitializeComponent();
            WindowState = FormWindowState.Maximized;

            // The list lives in a singleton, so this subscription must be removed in FormClosing;
            // otherwise the singleton keeps a reference to the closed form and keeps calling it.
            DataContainer.Instance.Farben.DataListChanged += DatenlisteAktualisieren;
            _farbListenSuche.DoFarbSearch += _farbListenSuche_DoFarbSearch;
            _dataListDateSpanChooser.DateSpanValidChanged += _dataListDateSpanChooser_DateSpanValidChanged;
            _dataListDateSpanChooser.DataName = "Farben";

            ShowSearchPanel(Settings.Default.DLShowSearch);
        }



        /// <summary>
        /// Stores the new span first, because both calls below read it: a limited span disables
        /// reordering and filters the rows.
        /// </summary>
        private void _dataListDateSpanChooser_DateSpanValidChanged(object sender, DateSpanValidEventArgs e)
        {
            _dateSpanValidArgs = e;
            CheckSortedColumnForRowMoving();
            FarbListeAnzeigen();
        }

        /// <summary>
        /// Same order as the date span handler: store the criteria, recheck whether reordering is
        /// allowed, then rebuild.
        /// </summary>
        private void _farbListenSuche_DoFarbSearch(object sender, FarbSearchData e)
        {
            _farbSearchArgs = e;
            CheckSortedColumnForRowMoving();
            FarbListeAnzeigen();
        }

        private void FarbListenFenster_Load(object sender, EventArgs e)
        {
            // Localize
            Localize();

            FarbListeAnzeigen();

            _verknuepfungUpDown.OnUpDown += _verknuepfungUpDown_OnUpDown;

            dataGridView1.ShowHideColumns(Settings.Default.ColsFarben);
        }

        /// <summary>
        /// Moves the selected color by e.Count places within the shared list. Grid row index equals
        /// list index only because reordering is enabled just for the unfiltered, Nr-ascending
        /// view. Example with five colors: index 3 and Count -1 gives 2. The color is removed and
        /// reinserted there, the grid is rebuilt by the list event, and row 2 is selected. Index 4
        /// with +1 gives 5, which fails the range check, so nothing moves.
        /// </summary>
        private void _verknuepfungUpDown_OnUpDown(object sender, UpDownEventArgs e)
        {
            if ((e.Count != 0) && (!e.ShowInOrder) && (dataGridView1.SelectedRows.Count > 0))
            {
                if (CurrentZplFileUser.CanEditCurrentFile(this))
                {
                    Farbe farbe = (Farbe)dataGridView1.SelectedRows[0].Tag;
                    int index = DataContainer.Instance.Farben.IndexOf(farbe);
                    index += e.Count;
                    if ((index >= 0) && (index < DataContainer.Instance.Farben.Count))
                    {
                        DataContainer.Instance.Farben.Remove(farbe);
                        // After Remove the list is one shorter, so inserting at Count - 1 (allowed
                        // by the check above) appends at the end.
                        DataContainer.Instance.Farben.Insert(index, farbe);
                        DataContainer.Instance.Farben.NotifyDataListChanged(farbe);
                        DataContainer.Instance.NotifyDataChanged();
                        dataGridView1.Rows[index].Selected = true;
                    }
                }
            }
            else if (e.ShowInOrder)
            {
                dataGridView1.Sort(_colNr, ListSortDirection.Ascending);
                _farbListenSuche.ClearSearchData();
                CheckSortedColumnForRowMoving();
            }
        }

        private void Localize()
        {
        }

        private void DatenlisteAktualisieren(object source, EventArgs e)
        {
            FarbListeAnzeigen();
        }

        /// <summary>
        /// A color passes if either side is unlimited or the color's range covers the whole chosen
        /// span. With PartialValid, any overlap is also enough. Example: span 1.3–31.3 and color
        /// 1.1–31.12 passes as covering. A color of 15.3–15.4 passes only through overlap.
        /// </summary>
        private bool FarbeIsValidInDateSpan(DateSpanValidEventArgs e, Farbe f)
        {
            if (e == null) return true;
            return (e.IsValidInfinite || f.ValidInfinite ||
                (f.StartDate <= e.Start && f.EndDate >= e.Ende) || //Innerhalb
                (e.PartialValid && e.Start <= f.EndDate && e.Ende >= f.StartDate)); // Enthalten & ueberlappend
        }

        private void FarbListeAnzeigen()
        {
            // nummer counts every color, including filtered ones, so Nr shows the position in the
            // full list. shownData counts only displayed rows. Example: five colors with the 2nd
            // and 4th filtered out give rows 1, 3, 5 and status "3 Farben".
            int nummer = 0, shownData = 0;

            dataGridView1.Rows.Clear();
            foreach (Farbe f in DataContainer.Instance.Farben)
            {
                nummer++;
                if (f.ContainsSearchData(_farbSearchArgs, _currentCult) &&
                    FarbeIsValidInDateSpan(_dateSpanValidArgs, f))
                {
                    string valid, start, end, hatch;
                    if (f.ValidInfinite)
                    {
                        valid = "Ja";
                        start = "";
                        end = "";
                    }
                    else
                    {
                        valid = "";
                        start = f.StartDate.ToShortDateString();
                        end = f.EndDate.ToShortDateString();
                    }
                    if (f.WithHatch)
                        hatch = "Ja";
                    else
                        hatch = "";

                    // The values follow the column order built in InitializeComponent. The color
                    // cells (3 and 5) get empty text, and their color is shown as background
                    // below.
                    dataGridView1.Rows.Add(new object[] { nummer.ToString(CultureInfo.CurrentCulture), 
                            f.Name, f.Description, "", hatch, "", valid, start, end });
                    // Rows were cleared before the loop, so the last row is the one just added.
                    DataGridViewRow row = dataGridView1.Rows[dataGridView1.Rows.Count - 1];
                    row.Tag = f;
                    row.Cells[3].Style.BackColor = f.BackColor;
                    if (f.WithHatch)
                        row.Cells[5].Style.BackColor = f.ForeColor;
                    shownData++;
                }
            }
            // Runs after all rows are added, so the sort covers the whole rebuilt list.
            dataGridView1.SortByLastOrDefaultColumn(_colNr, ListSortDirection.Ascending);

            _statusText = string.Format(CultureInfo.CurrentCulture, "{0} Farben", shownData.ToString(CultureInfo.CurrentCulture));
            // Raised only when someone listens; the text stays readable through StatusText either
            // way.
            _statusChanged?.Invoke(this, new StatusEventArgs(_statusText));
        }

        private void FarbeAnlegen()
        {
            FarbDialog dlg = new FarbDialog();
            dlg.ShowDialog();
            // ShowDialog does not dispose the form on close, so it is disposed here.
            dlg.Dispose();
        }

        private void FarbeBearbeiten()
        {
            if (dataGridView1.SelectedRows.Count > 0)
            {
                Farbe f = (Farbe)dataGridView1.SelectedRows[0].Tag;

                FarbDialog dlg = new FarbDialog(f);
                dlg.ShowDialog();
                dlg.Dispose();

                // The grid may have been rebuilt while the dialog was open, so the edited color's
                // row is selected again by object.
                GridHelper.SelectRow(f, dataGridView1);
            }
        }

        private void FarbeLoeschen()
        {
            // The edit permission is checked before the selection is read, and nothing happens
            // without permission.
            if (CurrentZplFileUser.CanEditCurrentFile(this))
            {
                if (dataGridView1.SelectedRows.Count > 0)
                {
                    Farbe f = (Farbe)dataGridView1.SelectedRows[0].Tag;
                    DataHelper.DeleteFarbe(this, f);
                }
            }
        }

        private void NeueFarbeToolStripMenuItemClick(object sender, EventArgs e)
        {
            FarbeAnlegen();
        }

        private void FarbeBearbeitenToolStripMenuItemClick(object sender, EventArgs e)
        {
            FarbeBearbeiten();
        }

        private void farbeLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FarbeLoeschen();
        }

        private void FarbListenFenster_FormClosing(object sender, FormClosingEventArgs e)
        {
            DataContainer.Instance.Farben.DataListChanged -= DatenlisteAktualisieren;
            _farbListenSuche.DoFarbSearch -= _farbListenSuche_DoFarbSearch;
            _dataListDateSpanChooser.DateSpanValidChanged -= _dataListDateSpanChooser_DateSpanValidChanged;

            // The visible columns are compared with the stored value, so settings are saved only
            // when they changed.
            int shown = dataGridView1.GetShownColumns();
            if (shown != Settings.Default.ColsFarben)
            {
                Settings.Default.ColsFarben = shown;
                SettingsHelper.SaveSettingsSafe();
            }
        }
        private void suchenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool enabled = false;
            // Toggles the check mark by hand; a sender that is not a menu item leaves the panel
            // hidden.
            if (sender is ToolStripMenuItem item) { item.Checked = !item.Checked; enabled = item.Checked; }
            _panelTop.Visible = enabled;
        }
        private void ShowSearchPanel(bool show)
        {
            suchenToolStripMenuItem.Checked = show;
            _panelTop.Visible = show;
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Selects the row under the mouse first, so edit and delete act on the row that was
            // right-clicked.
            GridHelper.SelectGridRow(dataGridView1, MousePosition);
            bool enabled = false;
            if (dataGridView1.SelectedRows.Count > 0)
            {
                Farbe f = (Farbe)dataGridView1.SelectedRows[0].Tag;
                // Edit and delete stay disabled when no row is selected or the row has no color
                // attached.
                if (f != null) enabled = true;
            }
            EnableDisableContextMenu(enabled);
        }

        private void EnableDisableContextMenu(bool enable)
        {
            _menuItemEditFarbe.Enabled = enable;
            _menuItemDeleteFarbe.Enabled = enable;
        }

        private void dataGridView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The hit test limits editing to double-clicks on cells, not on headers or empty
            // space.
            DataGridView.HitTestInfo hit = dataGridView1.HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.Cell)
            {
                FarbeBearbeiten();
            }
        }

        /// <summary>
        /// Column 0 compares as integers, so "2" sorts before "10"; text that fails to parse counts
        /// as 0. Other columns compare as dates when both cells parse to a real date. Otherwise
        /// they fall back to culture-aware string comparison, which covers names and the empty
        /// Start/Ende cells of unlimited colors.
        /// </summary>
        private void dataGridView1_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            string s1 = "", s2 = "";
            if (e.CellValue1 != null) s1 = e.CellValue1.ToString();
            if (e.CellValue2 != null) s2 = e.CellValue2.ToString();

            if (e.Column.DisplayIndex == 0)
            {
                int i1 = 0, i2 = 0;
                int.TryParse(s1, out i1);
                int.TryParse(s2, out i2);
                if (i1 < i2) e.SortResult = -1;
                else if (i1 > i2) e.SortResult = 1;
                else e.SortResult = 0;

            }
            else
            {
                DateTime d1 = DateTime.MinValue, d2 = DateTime.MinValue;
                bool ok1 = DateTime.TryParse(s1, out d1);
                bool ok2 = DateTime.TryParse(s2, out d2);

                if ((ok1) && (ok2) && (d1.Date != DateTime.MinValue) && (d2.Date != DateTime.MinValue))
                {
                    e.SortResult = DateTime.Compare(d1, d2);
                }
                else
                {
                    e.SortResult = string.Compare(s1, s2, StringComparison.CurrentCulture);
                }
            }

            // Without Handled the grid would ignore SortResult and use its default comparison.
            e.Handled = true;
        }

        private void dataGridView1_Sorted(object sender, EventArgs e)
        {
            CheckSortedColumnForRowMoving();
        }

        private bool _isSortedForRowMoving = true;
        /// <summary>
        /// Reordering needs grid rows in list order, meaning unsorted or sorted ascending on column
        /// 0. It also needs every color shown: no date limit, and no name or description search.
        /// </summary>
        private void CheckSortedColumnForRowMoving()
        {
            if (dataGridView1.SortedColumn == null ||
                (dataGridView1.SortedColumn.DisplayIndex == 0 &&
                dataGridView1.SortOrder == SortOrder.Ascending))
            {
                _isSortedForRowMoving = true;
            }
            else
            {
                _isSortedForRowMoving = false;
            }

            bool enabled = ((_dateSpanValidArgs == null || _dateSpanValidArgs.IsValidInfinite) &&
                (_farbSearchArgs == null ||
                (string.IsNullOrEmpty(_farbSearchArgs.Description) && string.IsNullOrEmpty(_farbSearchArgs.Name))));

            _verknuepfungUpDown.SetUpDownEnabled(_isSortedForRowMoving && enabled);
        }

        #region Drucken

        public void Drucken(PrintDocument document)
        {
            new DataGridViewPrinter(dataGridView1, document, "Farben").Drucken();
        }

        public PrintPageEventHandler DruckVorschau(PrintDocument document)
        {
            return new DataGridViewPrinter(dataGridView1, document, "Farben").DruckVorschau();
        }
        #endregion

        #region IFullEditableDataList Members

        public void CreateNewData()
        {
            FarbeAnlegen();
        }

        public void DeleteSelectedData()
        {
            FarbeLoeschen();
        }

        public void EditSelectedData()
        {
            FarbeBearbeiten();
        }

        #endregion

        /// <summary>
        /// components holds the context menu, so disposing it here releases the menu along with the
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column order matters elsewhere: FarbListeAnzeigen adds values positionally and colors
        /// cells 3 and 5. The hidden menu strip only carries the Daten item; MatchOnly merges its
        /// search toggle into a matching item in a parent menu.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle nrStyle = new DataGridViewCellStyle();
            contextMenuStrip1 = new ContextMenuStrip(components);
            _menuItemNewFarbe = new ToolStripMenuItem();
            _menuItemEditFarbe = new ToolStripMenuItem();
            _menuItemDeleteFarbe = new ToolStripMenuItem();
            _panelTop = new Panel();
            _farbListenSuche = new FarbListenSuche();
            _dataListDateSpanChooser = new DataListDateSpanChooser();
            _panelCenter = new Panel();
            splitContainer1 = new SplitContainer();
            farbHierarchie1 = new FarbHierarchie();
            dataGridView1 = new NumberedDataGridView();
            _colNr = new DataGridViewTextBoxColumn();
            _colName = new DataGridViewTextBoxColumn();
            _colDescription = new DataGridViewTextBoxColumn();
            _colFarbe = new DataGridViewTextBoxColumn();
            _colHatch = new DataGridViewTextBoxColumn();
            _colHatchColor = new DataGridViewTextBoxColumn();
            _colInfinite = new DataGridViewTextBoxColumn();
            _colStart = new DataGridViewTextBoxColumn();
            _colEnd = new DataGridViewTextBoxColumn();
            _verknuepfungUpDown = new VerknuepfungUpDown();
            menuStrip1 = new MenuStrip();
            datenToolStripMenuItem = new ToolStripMenuItem();
            suchenToolStripMenuItem = new ToolStripMenuItem();
            contextMenuStrip1.SuspendLayout();
            _panelTop.SuspendLayout();
            _panelCenter.SuspendLayout();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((ISupportInitialize)dataGridView1).BeginInit();
            menuStrip1.SuspendLayout();
            SuspendLayout();

            // contextMenuStrip1
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                _menuItemNewFarbe,
                _menuItemEditFarbe,
                _menuItemDeleteFarbe });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new System.Drawing.Size(169, 70);
            contextMenuStrip1.Opening += contextMenuStrip1_Opening;

            // _menuItemNewFarbe
            _menuItemNewFarbe.Name = "_menuItemNewFarbe";
            _menuItemNewFarbe.Size = new System.Drawing.Size(168, 22);
            _menuItemNewFarbe.Text = "Neue Farbe";
            _menuItemNewFarbe.Click += NeueFarbeToolStripMenuItemClick;

            // _menuItemEditFarbe
            _menuItemEditFarbe.Name = "_menuItemEditFarbe";
            _menuItemEditFarbe.Size = new System.Drawing.Size(168, 22);
            _menuItemEditFarbe.Text = "Farbe bearbeiten";
            _menuItemEditFarbe.Click += FarbeBearbeitenToolStripMenuItemClick;

            // _menuItemDeleteFarbe
            _menuItemDeleteFarbe.Name = "_menuItemDeleteFarbe";
            _menuItemDeleteFarbe.Size = new System.Drawing.Size(168, 22);
            _menuItemDeleteFarbe.Text = "Farbe löschen";
            _menuItemDeleteFarbe.Click += farbeLöschenToolStripMenuItem_Click;

            // _panelTop
            _panelTop.Controls.Add(_farbListenSuche);
            _panelTop.Controls.Add(_dataListDateSpanChooser);
            _panelTop.Dock = DockStyle.Top;
            _panelTop.Location = new System.Drawing.Point(0, 0);
            _panelTop.Name = "_panelTop";
            _panelTop.Size = new System.Drawing.Size(631, 104);
            _panelTop.TabIndex = 4;

            // _farbListenSuche
            _farbListenSuche.BackColor = System.Drawing.Color.LightYellow;
            _farbListenSuche.Dock = DockStyle.Fill;
            _farbListenSuche.Location = new System.Drawing.Point(0, 51);
            _farbListenSuche.Name = "_farbListenSuche";
            _farbListenSuche.Size = new System.Drawing.Size(631, 53);
            _farbListenSuche.TabIndex = 5;

            // _dataListDateSpanChooser
            _dataListDateSpanChooser.BackColor = System.Drawing.Color.LightYellow;
            _dataListDateSpanChooser.Dock = DockStyle.Top;
            _dataListDateSpanChooser.Location = new System.Drawing.Point(0, 0);
            _dataListDateSpanChooser.Name = "_dataListDateSpanChooser";
            _dataListDateSpanChooser.Size = new System.Drawing.Size(631, 51);
            _dataListDateSpanChooser.TabIndex = 4;

            // _panelCenter
            _panelCenter.Controls.Add(splitContainer1);
            _panelCenter.Dock = DockStyle.Fill;
            _panelCenter.Location = new System.Drawing.Point(0, 104);
            _panelCenter.Name = "_panelCenter";
            _panelCenter.Size = new System.Drawing.Size(631, 340);
            _panelCenter.TabIndex = 5;

            // splitContainer1
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(farbHierarchie1);
            splitContainer1.Panel2.Controls.Add(dataGridView1);
            splitContainer1.Panel2.Controls.Add(_verknuepfungUpDown);
            splitContainer1.Size = new System.Drawing.Size(631, 340);
            splitContainer1.SplitterDistance = 210;
            splitContainer1.TabIndex = 2;

            // farbHierarchie1
            farbHierarchie1.Dock = DockStyle.Fill;
            farbHierarchie1.Location = new System.Drawing.Point(0, 0);
            farbHierarchie1.Name = "farbHierarchie1";
            farbHierarchie1.Size = new System.Drawing.Size(210, 340);
            farbHierarchie1.TabIndex = 0;

            // dataGridView1
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            alternatingStyle.BackColor = System.Drawing.Color.Snow;
            dataGridView1.AlternatingRowsDefaultCellStyle = alternatingStyle;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                _colNr,
                _colName,
                _colDescription,
                _colFarbe,
                _colHatch,
                _colHatchColor,
                _colInfinite,
                _colStart,
                _colEnd });
            dataGridView1.ContextMenuStrip = contextMenuStrip1;
            defaultStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            defaultStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            defaultStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultStyle.WrapMode = DataGridViewTriState.False;
            dataGridView1.DefaultCellStyle = defaultStyle;
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.Location = new System.Drawing.Point(0, 0);
            dataGridView1.MultiSelect = false;
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.Size = new System.Drawing.Size(368, 340);
            dataGridView1.TabIndex = 4;
            dataGridView1.SortCompare += dataGridView1_SortCompare;
            dataGridView1.Sorted += dataGridView1_Sorted;
            dataGridView1.MouseDoubleClick += dataGridView1_MouseDoubleClick;

            // _colNr
            nrStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            _colNr.DefaultCellStyle = nrStyle;
            _colNr.HeaderText = "Nr";
            _colNr.Name = "_colNr";
            _colNr.ReadOnly = true;
            _colNr.Width = 50;

            // _colName
            _colName.HeaderText = "Name";
            _colName.Name = "_colName";
            _colName.ReadOnly = true;
            _colName.Width = 150;

            // _colDescription
            _colDescription.HeaderText = "Beschreibung";
            _colDescription.Name = "_colDescription";
            _colDescription.ReadOnly = true;
            _colDescription.Width = 150;

            // _colFarbe
            _colFarbe.HeaderText = "Farbe";
            _colFarbe.Name = "_colFarbe";
            _colFarbe.ReadOnly = true;
            _colFarbe.SortMode = DataGridViewColumnSortMode.NotSortable;
            _colFarbe.Width = 60;

            // _colHatch
            _colHatch.HeaderText = "Muster";
            _colHatch.Name = "_colHatch";
            _colHatch.ReadOnly = true;
            _colHatch.Width = 60;

            // _colHatchColor
            _colHatchColor.HeaderText = "Musterfarbe";
            _colHatchColor.Name = "_colHatchColor";
            _colHatchColor.ReadOnly = true;
            _colHatchColor.SortMode = DataGridViewColumnSortMode.NotSortable;
            _colHatchColor.Width = 70;

            // _colInfinite
            _colInfinite.HeaderText = "Unbeschränkt gültig";
            _colInfinite.Name = "_colInfinite";
            _colInfinite.ReadOnly = true;
            _colInfinite.Width = 80;

            // _colStart
            _colStart.HeaderText = "Start";
            _colStart.Name = "_colStart";
            _colStart.ReadOnly = true;
            _colStart.Width = 80;

            // _colEnd
            _colEnd.HeaderText = "Ende";
            _colEnd.Name = "_colEnd";
            _colEnd.ReadOnly = true;
            _colEnd.Width = 80;

            // _verknuepfungUpDown
            _verknuepfungUpDown.Dock = DockStyle.Right;
            _verknuepfungUpDown.Location = new System.Drawing.Point(368, 0);
            _verknuepfungUpDown.Name = "_verknuepfungUpDown";
            _verknuepfungUpDown.Size = new System.Drawing.Size(49, 340);
            _verknuepfungUpDown.TabIndex = 3;

            // menuStrip1
            menuStrip1.Items.AddRange(new ToolStripItem[] {
                datenToolStripMenuItem });
            menuStrip1.Location = new System.Drawing.Point(0, 104);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new System.Drawing.Size(631, 24);
            menuStrip1.TabIndex = 6;
            menuStrip1.Text = "menuStrip1";
            menuStrip1.Visible = false;

            // datenToolStripMenuItem
            datenToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                suchenToolStripMenuItem });
            datenToolStripMenuItem.MergeAction = MergeAction.MatchOnly;
            datenToolStripMenuItem.Name = "datenToolStripMenuItem";
            datenToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            datenToolStripMenuItem.Text = "Da&ten";

            // suchenToolStripMenuItem
            suchenToolStripMenuItem.Checked = true;
            suchenToolStripMenuItem.CheckState = CheckState.Checked;
            suchenToolStripMenuItem.Name = "suchenToolStripMenuItem";
            suchenToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            suchenToolStripMenuItem.Text = "Suchbereich anzeigen";
            suchenToolStripMenuItem.Click += suchenToolStripMenuItem_Click;

            // FarbListenFenster
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(631, 444);
            Controls.Add(menuStrip1);
            Controls.Add(_panelCenter);
            Controls.Add(_panelTop);
            MainMenuStrip = menuStrip1;
            Name = "FarbListenFenster";
            Text = "Farben";
            Load += FarbListenFenster_Load;
            FormClosing += FarbListenFenster_FormClosing;
            contextMenuStrip1.ResumeLayout(false);
            _panelTop.ResumeLayout(false);
            _panelCenter.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)dataGridView1).EndInit();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
