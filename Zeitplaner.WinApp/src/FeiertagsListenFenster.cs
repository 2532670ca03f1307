/*
 * Shows either the holiday list or the special-days list from the shared DataContainer in a
 * read-only grid, with each entry's date computed for the year picked in the year chooser.
 * FeiertagsListeAnzeigen rebuilds every row when the form loads, when the year changes and when
 * the chosen list raises DataListChanged. It stores each Feiertag in its row's Tag so that
 * editing, deleting and reselection can read it back. None of the create, edit or delete paths
 * calls the rebuild itself, so updates after a dialog or deletion come only through
 * DataListChanged. HolidayTypeItem pairs a HolidayType with German display text. The form also
 * reports a row count as status text, prints the grid and saves column visibility when it closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;

using Zeitplaner.Business;
using Zeitplaner.Business.DataLists;
using Zeitplaner.Data;
using Zeitplaner.WinApp.Properties;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Pairs a HolidayType with a day word so that ToString yields a German label for the type,
    /// with the day word filled into the relative variants.
    /// </summary>
    public class HolidayTypeItem
    {
        /// <summary>
        /// The constructor always overwrites this initial value. The setter can change the type
        /// later, and the day word chosen at construction stays.
        /// </summary>
        HolidayType _holidayType = HolidayType.AbsoluteDate;
        public HolidayType HolidayType { get => _holidayType; set => _holidayType = value; }
        /// <summary>
        /// specialDay picks the word used in the relative descriptions, "Tag" or "Feiertag".
        /// </summary>
        public HolidayTypeItem(HolidayType holidayType, bool specialDay)
        {
            _holidayType = holidayType;
            if (specialDay)
                _dayText = "Tag";
            else
                _dayText = "Feiertag";
        }
        /// <summary>
        /// Equality and the hash code use only the holiday type. Two items that differ only in
        /// their day word count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            HolidayTypeItem item = obj as HolidayTypeItem;
            if (item == null)
                return false;
            return (item.HolidayType == this._holidayType);
        }
        public override int GetHashCode()
        {
            return _holidayType.GetHashCode();
        }
        public override string ToString()
        {
            if (_holidayType == HolidayType.Easter)
                return "Ostersonntag";
            if (_holidayType == HolidayType.AbsoluteDate)
                return "Festes Datum";
            if (_holidayType == HolidayType.DaysAfterDay)
                return string.Format(CultureInfo.CurrentCulture, "n Tage nach einem anderem {0}", _dayText);
            if (_holidayType == HolidayType.DaysBeforeDay)
                return string.Format(CultureInfo.CurrentCulture, "n Tage vor einem anderen {0}", _dayText);
            if (_holidayType == HolidayType.WeekdayOfMonth)
                return "Der n. Wochentag im Monat";
            if (_holidayType == HolidayType.WeekdayOfMonthBackwardCount)
                return "Der n. letzte Wochentag im Monat";
            if (_holidayType == HolidayType.WeekdayAfterDay)
                return string.Format(CultureInfo.CurrentCulture, "Der n. Wochentag nach einem anderen {0}", _dayText);
            if (_holidayType == HolidayType.WeekdayBeforeDay)
                return string.Format(CultureInfo.CurrentCulture, "Der n.Wochentag vor einem anderen {0}", _dayText);
            if (_holidayType == HolidayType.AstroSpring)
                return "Frühlingsanfang";
            if (_holidayType == HolidayType.AstroSummer)
                return "Sommeranfang";
            if (_holidayType == HolidayType.AstroAutumn)
                return "Herbstanfang";
            if (_holidayType == HolidayType.AstroWinter)
                return "Winteranfang";
            // Any type not listed above is shown as empty text.
            return "";
        }
        /// <summary>
        /// Set only in the constructor, and never null after it, because both branches assign a
        /// word.
        /// </summary>
        string _dayText;
    }
    public class FeiertagsListenFenster : ContentForm, IFullEditableDataList, IEditableDataList, IStatusTextSender, IPrintable, IHelpableForm
    {
        /// <summary>
        /// The year passed to FeiertagsDatum for every row. It is set in the constructor and
        /// replaced on each YearChanged.
        /// </summary>
        int _feierJahr;
        // true: die Liste der besonderen Tage statt der Feiertage
        readonly bool _specialDays;
        public bool SpecialDays { get { return _specialDays; } }
        /// <summary>
        /// Resolved from the singleton on every access instead of being cached. The constructor's
        /// subscription and FormClosing's removal both go through it.
        /// </summary>
        FeiertagsListe Liste { get { return _specialDays ? DataContainer.Instance.SpecialDays : DataContainer.Instance.Feiertage; } }

        #region IStatusTextSender implementation -----------------------------------
        /// <summary>
        /// Replaced at the end of each rebuild and sent to StatusChanged subscribers.
        /// </summary>
        string _statusText;
        public event EventHandler<StatusEventArgs> StatusChanged;
        public string StatusText
        {
            get { return _statusText; }
        }
        #endregion //IStatusTextSender implementation ------------------------------

        #region IHelpableForm implemantation ---------------------------------------

        public string HelpPath
        {
            // The same help path is returned in both holiday and special-days mode.
            get { return "daten/feiertagsliste"; }
        }
        #endregion //IHelpableForm implemantation ----------------------------------

        /// <summary>
        /// The parameterless form shows the holiday list, not the special days.
        /// </summary>
        public FeiertagsListenFenster() : this(false) { }

        public FeiertagsListenFenster(bool specialDays)
        {
            _specialDays = specialDays;
            // InitializeComponent sets Text to "Feiertage", so the special-days title must be
            // assigned after it or it would be overwritten.
            InitializeComponent();
            if (_specialDays)
                Text = "Besondere Tage";
            WindowState = FormWindowState.Maximized;
            // The window starts with dates computed for the current year.
            _feierJahr = DateTime.Now.Year;
            // These handlers stay attached until FormClosing removes them.
            Liste.DataListChanged += feiertage_Changed;
            _dataListYearChooser.YearChanged += _dataListYearChooser_YearChanged;
            // The menu items are disabled outside the extended edition. Feiertag_Anlegen and
            // Feiertag_Loeschen check again because they can also be reached through
            // IFullEditableDataList.
            neuerFeiertagToolStripMenuItem.Enabled = RegistrationInfo.IsExtraVersion;
            // Only creating and deleting are gated. Editing stays available in every edition.
            feiertagLöschenToolStripMenuItem.Enabled = RegistrationInfo.IsExtraVersion;
        }

        /// <summary>
        /// Only the computed dates change with the year. The set of rows stays the same, but the
        /// grid is rebuilt in full.
        /// </summary>
        private void _dataListYearChooser_YearChanged(object sender, YearEventArgs e)
        {
            _feierJahr = e.Year;
            FeiertagsListeAnzeigen();
        }

        private void FeiertagsListenFenster_Load(object sender, EventArgs e)
        {
            Localize();
            FeiertagsListeAnzeigen();
            // The header text is set after the first rebuild. The rows do not depend on it.
            _dataListYearChooser.HeaderText = "Datumswerte der Feiertage für folgendes Jahr berechnen";
            // Column visibility is restored from the stored setting, and FormClosing writes it
            // back.
            dataGridView1.ShowHideColumns(Settings.Default.ColsFeiertage);
        }

        private void Localize()
        {
        }
        /// <summary>
        /// Matches FeiertagsListeAnzeigen's parameterless void signature so it can be passed to
        /// Control.Invoke.
        /// </summary>
        private delegate void FileReloadDelegate();
        /// <summary>
        /// DataListChanged may be raised off the UI thread. Invoke moves the rebuild onto the
        /// thread that owns the grid.
        /// </summary>
        private void feiertage_Changed(object source, EventArgs e)
        {
            if (InvokeRequired)
            {
                // Invoke waits until the rebuild has finished on the UI thread before the event
                // handler returns.
                Invoke(new FileReloadDelegate(FeiertagsListeAnzeigen));
            }
            else
            {
               FeiertagsListeAnzeigen();
            }
        }
        /// <summary>
        /// Rebuilds the grid from Liste for _feierJahr, re-sorts by date and publishes the row
        /// count as status text.
        /// </summary>
        private void FeiertagsListeAnzeigen()
        {
            int count = 0;
            // The list is rebuilt from scratch on every call, and the count starts again at zero.
            dataGridView1.Rows.Clear();
            foreach (Feiertag feiertag in Liste)
            {
                string datTxt;
                // The date is recomputed on every call, because it depends on _feierJahr.
                DateTime date = feiertag.FeiertagsDatum(_feierJahr);
                // DateTime.MaxValue marks a holiday with no date in the chosen year, and it is
                // shown as "-".
                if (date != DateTime.MaxValue)
                    datTxt = date.ToShortDateString();
                else
                    datTxt = "-";
                string arbeitsfreiText;
                string anzeigenText;
                // Boolean flags are shown as strings.yes or as empty text, so in a text sort the
                // empty cells come first.
                if (feiertag.Arbeitsfrei)
                    arbeitsfreiText = strings.yes;
                else
                    arbeitsfreiText = "";
                if (feiertag.Anzeigen)
                    anzeigenText = strings.yes;
                else
                    anzeigenText = "";
                string unbegrenztText, jahrStart, jahrEnde;
                // An unlimited entry leaves both year cells empty. Otherwise both years are shown
                // as numbers in the current culture.
                if (feiertag.Unbegrenzt)
                {
                    unbegrenztText = strings.yes;
                    jahrStart = "";
                    jahrEnde = "";
                }
                else
                {
                    unbegrenztText = "";
                    jahrStart = feiertag.Startjahr.ToString(CultureInfo.CurrentCulture);
                    jahrEnde = feiertag.Endjahr.ToString(CultureInfo.CurrentCulture);
                }
                // The value order must match the column order: name, date, colour, work-free,
                // show, unlimited, start year, end year.
                dataGridView1.Rows.Add(
                    feiertag.Name, 
                    datTxt, 
                    "",
                    arbeitsfreiText,
                    anzeigenText,
                    unbegrenztText,
                    jahrStart,
                    jahrEnde);
                // The row just added is the last one only because sorting waits until after the
                // loop. Sorting inside the loop would break this index.
                DataGridViewRow row = dataGridView1.Rows[dataGridView1.Rows.Count - 1];
                // Editing, deleting and reselection all read the Feiertag back from Tag, so every
                // row must carry one.
                row.Tag = feiertag;
                // Index 2 must stay in step with the position of _colFarbe in the column list. The
                // cell is filled with empty text so only its background shows the holiday colour.
                row.Cells[2].Style.BackColor = feiertag.BackColor;
                count = count + 1;
            }
            // Runs only after every row has its Tag, so each row keeps its Feiertag wherever the
            // sort moves it.
            dataGridView1.SortByLastOrDefaultColumn(_colDatum, ListSortDirection.Ascending);
            // Counts every entry in Liste, including those shown with "-" as their date. For
            // example, 12 entries give "12 Feiertage", and the same word is used in special-days
            // mode.
            _statusText = string.Format(CultureInfo.CurrentCulture, "{0} Feiertage", count.ToString(CultureInfo.CurrentCulture));
            // The null-conditional call means that having no subscribers is not an error.
            StatusChanged?.Invoke(this, new StatusEventArgs(_statusText));
        }
        void Feiertag_Anlegen()
        {
            //nur in der ExtraVersion
            if (RegistrationInfo.IsExtraVersion)
            {
                // A new entry is opened with the mode flag, while editing passes the existing
                // Feiertag to the other constructor.
                FeiertagsDialog dlg = new FeiertagsDialog(_specialDays);
                dlg.ShowDialog();
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here.
                dlg.Dispose();
            }
        }
        void Feiertag_Bearbeiten()
        {
            // MultiSelect is off, so at most one row is selected and index 0 is that row.
            if (dataGridView1.SelectedRows.Count > 0)
            {
                // The cast relies on FeiertagsListeAnzeigen having set a Feiertag as the Tag of
                // every row.
                Feiertag feiertag = (Feiertag)(dataGridView1.SelectedRows[0].Tag);
                FeiertagsDialog dlg = new FeiertagsDialog(feiertag);
                dlg.ShowDialog();
                dlg.Dispose();
                // The grid can be rebuilt through DataListChanged while the dialog is open, which
                // clears the selection. This selects the edited holiday again.
                GridHelper.SelectRow(feiertag, dataGridView1);
            }
        }
        void Feiertag_Loeschen()
        {
            //nur in der ExtraVersion
            if (dataGridView1.SelectedRows.Count > 0 && RegistrationInfo.IsExtraVersion)
            {
                Feiertag feiertag = (Feiertag)(dataGridView1.SelectedRows[0].Tag);
                // The delete call is chosen by mode. The form itself is passed along, and the grid
                // changes only if the list then raises DataListChanged.
                if (_specialDays)
                    DataHelper.DeleteSpecialDay(this, feiertag);
                else
                    DataHelper.DeleteFeiertag(this, feiertag);
            }
        }
        #region IFullEditableDataList implementation -------------------------------------
        /// <summary>
        /// The interface methods route to the same private methods as the menu, so the edition
        /// checks in those methods apply here too.
        /// </summary>
        public void CreateNewData()
        {
            Feiertag_Anlegen();
        }
        public void DeleteSelectedData()
        {
            Feiertag_Loeschen();
        }
        public void EditSelectedData()
        {
            Feiertag_Bearbeiten();
        }
        #endregion //IFullEditableDataList implementation ---------------------------------

        #region contect menu ------------------------------------------------------------
        void neuerFeiertagToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Feiertag_Anlegen();
        }

        void feiertagBearbeitenToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Feiertag_Bearbeiten();
        }

        void feiertagLöschenToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Feiertag_Loeschen();
        }
        #endregion //contect menu -------------------------------------------------------

        #region IPrintable implementation -----------------------------------------------
        public void Drucken(PrintDocument document)
        {
            // Both print paths use the title "Feiertage", even in special-days mode.
            new DataGridViewPrinter(dataGridView1, document, "Feiertage").Drucken();
        }
        public PrintPageEventHandler DruckVorschau(PrintDocument document)
        {
            return new DataGridViewPrinter(dataGridView1, document, "Feiertage").DruckVorschau();
        }
        #endregion //IPrintable implementation ------------------------------------------

        #region event handlers ----------------------------------------------------------
        /// <summary>
        /// The form unsubscribes from the singleton's event so it is not refreshed, or kept alive,
        /// after it closes. The column choice is saved only when it differs from the stored value.
        /// </summary>
        private void FeiertagsListenFenster_FormClosing(object sender, FormClosingEventArgs e)
        {
            Liste.DataListChanged -= feiertage_Changed;
            _dataListYearChooser.YearChanged -= _dataListYearChooser_YearChanged;
            // Reads the current column visibility as an int, the same form that Load passes to
            // ShowHideColumns.
            int setWert = dataGridView1.GetShownColumns();
            if (setWert != Settings.Default.ColsFeiertage)
            {
                Settings.Default.ColsFeiertage = setWert;
                // Saving runs only when the value has changed, so closing without changes does not
                // write the settings.
                SettingsHelper.SaveSettingsSafe();
            }
        }
        private void dataGridView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // MouseEventArgs gives client coordinates, which is what HitTest expects.
            DataGridView.HitTestInfo info = dataGridView1.HitTest(e.X, e.Y);
            // Only a double-click on a cell opens the editor. Headers and empty space do nothing.
            if (info.Type == DataGridViewHitTestType.Cell)
            {
                Feiertag_Bearbeiten();
            }
        }
        /// <summary>
        /// Dates are parsed with the current culture, the same one ToShortDateString used to write
        /// them, so the date column sorts chronologically. Cells that do not parse, such as "-" or
        /// the text columns, fall back to a culture-aware string comparison. Null cells compare as
        /// empty text.
        /// </summary>
        private void dataGridView1_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            string cellValueString = "";
            string otherValueString = "";
            if (e.CellValue1 != null)
                cellValueString = e.CellValue1.ToString();
            if (e.CellValue2 != null)
                otherValueString = e.CellValue2.ToString();
            // TryParse sets these to the default value on failure, so the MinValue test below also
            // excludes failed parses.
            DateTime cellValueDate = DateTime.MinValue;
            DateTime otherValueDate = DateTime.MinValue;
            bool cellValueIsDate = DateTime.TryParse(cellValueString, out cellValueDate);
            bool otherValueIsDate = DateTime.TryParse(otherValueString, out otherValueDate);
            // Both cells must parse to a date past MinValue. A parsed value whose date equals
            // MinValue is compared as text, like a cell that did not parse.
            if (cellValueIsDate && otherValueIsDate
                && cellValueDate.Date != DateTime.MinValue
                && otherValueDate.Date != DateTime.MinValue)
            {
                e.SortResult = DateTime.Compare(cellValueDate, otherValueDate);
            }
            else
            {
                // This branch also handles a mixed pair, such as "-" against a real date, by
                // comparing the two texts.
                e.SortResult = String.Compare(cellValueString, otherValueString, StringComparison.CurrentCulture);
            }
            // Without this the grid ignores SortResult and applies its own default comparison.
            e.Handled = true;
        }
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // The row under the mouse is selected first, so the menu command acts on the row that
            // was right-clicked.
            GridHelper.SelectGridRow(dataGridView1, MousePosition);
        }
        #endregion //event handlers--------------------------------------------------------

        #region Designer ----------------------------------------------------------------
        /// <summary>
        /// Owns the context menu, which was created with this container, so Dispose releases the
        /// menu through it.
        /// </summary>
        private IContainer components = null;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem neuerFeiertagToolStripMenuItem;
        private ToolStripMenuItem feiertagBearbeitenToolStripMenuItem;
        private ToolStripMenuItem feiertagLöschenToolStripMenuItem;
        private DataListYearChooser _dataListYearChooser;
        private NumberedDataGridView dataGridView1;
        private DataGridViewTextBoxColumn _colName;
        private DataGridViewTextBoxColumn _colDatum;
        private DataGridViewTextBoxColumn _colFarbe;
        private DataGridViewTextBoxColumn _colArbeitsfrei;
        private DataGridViewTextBoxColumn _colAnzeigen;
        private DataGridViewTextBoxColumn _colUnbegrenzt;
        private DataGridViewTextBoxColumn _colStart;
        private DataGridViewTextBoxColumn _colEnd;

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base form release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu, the year chooser and the eight grid columns, and wires the handlers for
        /// Load, FormClosing, sorting, double-click and menu opening. The column order set here is
        /// what the row values and the index 2 colour cell depend on.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultStyle = new DataGridViewCellStyle();
            contextMenuStrip1 = new ContextMenuStrip(components);
            neuerFeiertagToolStripMenuItem = new ToolStripMenuItem();
            feiertagBearbeitenToolStripMenuItem = new ToolStripMenuItem();
            feiertagLöschenToolStripMenuItem = new ToolStripMenuItem();
            _dataListYearChooser = new DataListYearChooser();
            dataGridView1 = new NumberedDataGridView();
            _colName = new DataGridViewTextBoxColumn();
            _colDatum = new DataGridViewTextBoxColumn();
            _colFarbe = new DataGridViewTextBoxColumn();
            _colArbeitsfrei = new DataGridViewTextBoxColumn();
            _colAnzeigen = new DataGridViewTextBoxColumn();
            _colUnbegrenzt = new DataGridViewTextBoxColumn();
            _colStart = new DataGridViewTextBoxColumn();
            _colEnd = new DataGridViewTextBoxColumn();
            contextMenuStrip1.SuspendLayout();
            ((ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                neuerFeiertagToolStripMenuItem,
                feiertagBearbeitenToolStripMenuItem,
                feiertagLöschenToolStripMenuItem});
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(181, 70);
            contextMenuStrip1.Opening += new CancelEventHandler(contextMenuStrip1_Opening);
            // 
            // neuerFeiertagToolStripMenuItem
            // 
            neuerFeiertagToolStripMenuItem.Name = "neuerFeiertagToolStripMenuItem";
            neuerFeiertagToolStripMenuItem.Size = new Size(180, 22);
            neuerFeiertagToolStripMenuItem.Text = "Neuer Feiertag";
            neuerFeiertagToolStripMenuItem.Click += new EventHandler(neuerFeiertagToolStripMenuItem_Click);
            // 
            // feiertagBearbeitenToolStripMenuItem
            // 
            feiertagBearbeitenToolStripMenuItem.Name = "feiertagBearbeitenToolStripMenuItem";
            feiertagBearbeitenToolStripMenuItem.Size = new Size(180, 22);
            feiertagBearbeitenToolStripMenuItem.Text = "Feiertag bearbeiten";
            feiertagBearbeitenToolStripMenuItem.Click += new EventHandler(feiertagBearbeitenToolStripMenuItem_Click);
            // 
            // feiertagLöschenToolStripMenuItem
            // 
            feiertagLöschenToolStripMenuItem.Name = "feiertagLöschenToolStripMenuItem";
            feiertagLöschenToolStripMenuItem.Size = new Size(180, 22);
            feiertagLöschenToolStripMenuItem.Text = "Feiertag löschen";
            feiertagLöschenToolStripMenuItem.Click += new EventHandler(feiertagLöschenToolStripMenuItem_Click);
            // 
            // _dataListYearChooser
            // 
            _dataListYearChooser.BackColor = Color.FromArgb(255, 255, 192);
            _dataListYearChooser.Dock = DockStyle.Top;
            _dataListYearChooser.Location = new Point(0, 0);
            _dataListYearChooser.Name = "_dataListYearChooser";
            _dataListYearChooser.Size = new Size(697, 56);
            _dataListYearChooser.TabIndex = 1;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            alternatingStyle.BackColor = Color.Snow;
            dataGridView1.AlternatingRowsDefaultCellStyle = alternatingStyle;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                _colName,
                _colDatum,
                _colFarbe,
                _colArbeitsfrei,
                _colAnzeigen,
                _colUnbegrenzt,
                _colStart,
                _colEnd});
            dataGridView1.ContextMenuStrip = contextMenuStrip1;
            defaultStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultStyle.BackColor = Color.WhiteSmoke;
            defaultStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            defaultStyle.ForeColor = SystemColors.ControlText;
            defaultStyle.SelectionBackColor = SystemColors.Highlight;
            defaultStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultStyle.WrapMode = DataGridViewTriState.False;
            dataGridView1.DefaultCellStyle = defaultStyle;
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.Location = new Point(0, 56);
            dataGridView1.MultiSelect = false;
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.Size = new Size(697, 392);
            dataGridView1.TabIndex = 2;
            dataGridView1.SortCompare += new DataGridViewSortCompareEventHandler(dataGridView1_SortCompare);
            dataGridView1.MouseDoubleClick += new MouseEventHandler(dataGridView1_MouseDoubleClick);
            // 
            // _colName
            // 
            _colName.HeaderText = "Name";
            _colName.Name = "_colName";
            _colName.ReadOnly = true;
            _colName.Width = 150;
            // 
            // _colDatum
            // 
            _colDatum.HeaderText = "Datum";
            _colDatum.Name = "_colDatum";
            _colDatum.ReadOnly = true;
            _colDatum.Width = 80;
            // 
            // _colFarbe
            // 
            _colFarbe.HeaderText = "Farbe";
            _colFarbe.Name = "_colFarbe";
            _colFarbe.ReadOnly = true;
            _colFarbe.Width = 80;
            // 
            // _colArbeitsfrei
            // 
            _colArbeitsfrei.HeaderText = "Arbeitsfrei";
            _colArbeitsfrei.Name = "_colArbeitsfrei";
            _colArbeitsfrei.ReadOnly = true;
            _colArbeitsfrei.Width = 80;
            // 
            // _colAnzeigen
            // 
            _colAnzeigen.HeaderText = "Anzeigen";
            _colAnzeigen.Name = "_colAnzeigen";
            _colAnzeigen.ReadOnly = true;
            _colAnzeigen.Width = 80;
            // 
            // _colUnbegrenzt
            // 
            _colUnbegrenzt.HeaderText = "Unbegrenzt";
            _colUnbegrenzt.Name = "_colUnbegrenzt";
            _colUnbegrenzt.ReadOnly = true;
            _colUnbegrenzt.Width = 80;
            // 
            // _colStart
            // 
            _colStart.HeaderText = "Startjahr";
            _colStart.Name = "_colStart";
            _colStart.ReadOnly = true;
            _colStart.Width = 80;
            // 
            // _colEnd
            // 
            _colEnd.HeaderText = "Endjahr";
            _colEnd.Name = "_colEnd";
            _colEnd.ReadOnly = true;
            _colEnd.Width = 80;
            // 
            // FeiertagsListenFenster
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(697, 448);
            Controls.Add(dataGridView1);
            Controls.Add(_dataListYearChooser);
            Name = "FeiertagsListenFenster";
            Text = "Feiertage";
            Load += new EventHandler(FeiertagsListenFenster_Load);
            FormClosing += new FormClosingEventHandler(FeiertagsListenFenster_FormClosing);
            contextMenuStrip1.ResumeLayout(false);
            ((ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
        }
        #endregion //Designer -----------------------------------------------------------
    }
}
