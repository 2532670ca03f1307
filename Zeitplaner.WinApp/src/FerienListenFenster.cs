/*
 * Shows the holiday entries held in the shared DataContainer in a read-only grid, filtered by the
 * date span picked in the chooser at the top. Each new span from the chooser and each
 * DataListChanged from the Ferientermine collection rebuilds every row through
 * FerienListeAnzeigen, which re-sorts the grid and raises StatusChanged with the row count.
 * Create, edit and delete come from the context menu, a double-click or the interface methods;
 * these don't rebuild the grid themselves. Handlers attached in the constructor are detached again
 * in FormClosing, which also saves the shown-column mask.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Zeitplaner.Business;
using Zeitplaner.Data;
using Zeitplaner.WinApp.Properties;

namespace Zeitplaner.WinApp
{
  public partial class FerienListenFenster : ContentForm, IFullEditableDataList, IEditableDataList, IStatusTextSender, IPrintable, IHelpableForm
  {
    /// <summary>
    /// Lets Ferien_Changed marshal FerienListeAnzeigen onto the form's thread through Invoke.
    /// </summary>
    private delegate void FileReloadDelegate();
    public event EventHandler<StatusEventArgs> StatusChanged;
    private string _statusText;
    public string StatusText { get { return _statusText; } }
    /// <summary>
    /// Starts at the current year and is moved by the mouse wheel, held between 1583 and 9998.
    /// </summary>
    private int _ferienJahr;
    /// <summary>
    /// Last filter reported by the chooser; while it is still null, every entry counts as matching.
    /// </summary>
    private DateSpanValidEventArgs _dateSpanValidArgs;

    public string HelpPath { get { return "daten/ferienliste"; } }

    public FerienListenFenster() {
      InitializeComponent();
      WindowState = System.Windows.Forms.FormWindowState.Maximized;
      _ferienJahr = DateTime.Now.Year;
      _dataListDateSpanChooser.InitValues(true, true, 30, 30, true);
      dataGridView1.MouseWheel += dataGridView1_MouseWheel;
      // The container is shared and outlives this form, so this handler must be removed in
      // FormClosing; otherwise the container keeps calling a closed form.
      DataContainer.Instance.Ferientermine.DataListChanged += Ferien_Changed;
      _dataListDateSpanChooser.DateSpanValidChanged += _dataListDateSpanChooser_DateSpanValidChanged;
    }

    void _dataListDateSpanChooser_DateSpanValidChanged(object sender, DateSpanValidEventArgs e) {
      _dateSpanValidArgs = e;
      FerienListeAnzeigen();
    }

    private void FerienListenFenster_Load(object sender, System.EventArgs e) {
      Localize();
      // The span handler is already attached in the constructor, so this report is what fills the
      // grid for the first time.
      _dataListDateSpanChooser.SendDateSpanNotification();
      dataGridView1.ShowHideColumns(Settings.Default.ColsFerien);
    }

    private void Localize() {
      _dataListDateSpanChooser.Header = "Ferien anzeigen, die sich in folgendem Zeitraum befinden";
      _dataListDateSpanChooser.TextForPartialValidData = "Ferien anzeigen, die über den Zeitraum hinausgehen";
    }

    private void Ferien_Changed(object source, EventArgs e) {
      // The change may come from a non-UI thread; Invoke runs the rebuild on the form's thread and
      // waits for it to finish.
      if (InvokeRequired) {
        Invoke(new FileReloadDelegate(FerienListeAnzeigen));
      } else {
        FerienListeAnzeigen();
      }
    }

    private void dataGridView1_MouseWheel(object sender, MouseEventArgs e) {
      // A negative Delta (wheel down) moves one year forward, a positive one moves one year back;
      // at 9998 a further wheel-down does nothing.
      if (e.Delta < 0 && _ferienJahr < 9998)
        _ferienJahr++;
      else if (e.Delta > 0 && _ferienJahr > 1583)
        _ferienJahr--;
    }

    private bool FerienIsValidInDateSpan(DateSpanValidEventArgs e, Ferientermin f) {
      if (e == null)
        return true;

      return f.IsInDateSpan(e.IsValidInfinite, e.PartialValid, e.Start, e.Ende);
    }

    /// <summary>
    /// Each row keeps its Ferientermin in Tag, which is what edit, delete and reselection read
    /// back.
    /// </summary>
    private void FerienListeAnzeigen() {

      int lc = 0;

      dataGridView1.Rows.Clear();
      foreach (var f in DataContainer.Instance.Ferientermine) {
        if (FerienIsValidInDateSpan(_dateSpanValidArgs, f)) {
          string hasHatch;
          if (f.WithHatch)
            hasHatch = strings.yes;
          else
            hasHatch = "";
          // Rows.Add returns the new index. The colour columns get empty text because they show
          // their colour only as the cell's BackColor.
          DataGridViewRow row = dataGridView1.Rows[dataGridView1.Rows.Add(
            new object[] { f.Name, f.Description, f.Start.Date.ToShortDateString(),
                         f.Ende.Date.ToShortDateString(), "", hasHatch, ""})];
          row.Tag = f;
          row.Cells[_colFarbe.Index].Style.BackColor = f.BackColor;
          if (f.WithHatch)
            row.Cells[_colMusterFarbe.Index].Style.BackColor = f.ForeColor;
          lc++;
        }
      }
      // Clearing and refilling drops the old order, so the last used sort column, or Start
      // ascending, is applied again.
      this.dataGridView1.SortByLastOrDefaultColumn(this._colStart, ListSortDirection.Ascending);
      _statusText = string.Format(CultureInfo.CurrentCulture, "{0} Ferientermine", lc.ToString(CultureInfo.CurrentCulture));
      if (StatusChanged != null) {
        StatusChanged(this, new StatusEventArgs(_statusText));
      }
    }

    private void Ferien_Anlegen() {
      using (FerienDialog dlg = new FerienDialog()) {
        dlg.ShowDialog();
      }
    }

    private void Ferien_Bearbeiten() {
      // Editing needs exactly one row; with none selected nothing happens.
      if (dataGridView1.SelectedRows.Count > 1) {
        MessageDialog.ShowPleaseSelectOnlyOneListItem(this);
      } else if (dataGridView1.SelectedRows.Count > 0) {
        Ferientermin f = (Ferientermin)dataGridView1.SelectedRows[0].Tag;
        using (FerienDialog dlg = new FerienDialog(f)) {
          dlg.ShowDialog();
        }
        // Saving in the dialog can rebuild the whole grid, so the edited entry is found again by
        // object and reselected.
        dataGridView1.ClearSelection();
        GridHelper.SelectRow(f, dataGridView1);
      }
    }

    private void Ferien_Loeschen() {
      if (dataGridView1.SelectedRows.Count > 1) {

        List<Ferientermin> termine = new List<Ferientermin>();
        foreach (var row in dataGridView1.SelectedRows) {
          // SelectedRows enumerates as object, hence the cast before reading Tag.
          termine.Add((Ferientermin)((DataGridViewRow)row).Tag);
        }
        DataHelper.DeleteFerienTermine(this, termine);

      } else if (dataGridView1.SelectedRows.Count > 0) {

        Ferientermin f = (Ferientermin)dataGridView1.SelectedRows[0].Tag;
        DataHelper.DeleteFerienTermin(this, f);
      }
    }

    private void neuerFerienTerminToolStripMenuItem_Click(object sender, EventArgs e) {
      Ferien_Anlegen();
    }

    private void ferienBearbeitenToolStripMenuItem_Click(object sender, EventArgs e) {
      Ferien_Bearbeiten();
    }

    private void FerienLöschenToolStripMenuItem_Click(object sender, EventArgs e) {
      Ferien_Loeschen();
    }

    private void FerienListenFenster_FormClosing(object sender, FormClosingEventArgs e) {
      DataContainer.Instance.Ferientermine.DataListChanged -= Ferien_Changed;
      dataGridView1.MouseWheel -= dataGridView1_MouseWheel;
      _dataListDateSpanChooser.DateSpanValidChanged -= _dataListDateSpanChooser_DateSpanValidChanged;
      int cols = dataGridView1.GetShownColumns();
      // Settings are only written when the column mask actually changed.
      if (cols != Settings.Default.ColsFerien) {
        Settings.Default.ColsFerien = cols;
        SettingsHelper.SaveSettingsSafe();
      }
    }

    private void dataGridView1_MouseDoubleClick(object sender, MouseEventArgs e) {
      DataGridView.HitTestInfo hitTest = dataGridView1.HitTest(e.X, e.Y);
      if (hitTest.Type == DataGridViewHitTestType.Cell) {
        Ferien_Bearbeiten();
      }
    }

    /// <summary>
    /// Dates are stored as short-date text, so a plain text compare would order by the day before
    /// the year. When both cells parse as dates other than MinValue they are compared as dates;
    /// otherwise the comparison is by current-culture text.
    /// </summary>
    private void dataGridView1_SortCompare(object sender, DataGridViewSortCompareEventArgs e) {

      string s1 = "";
      string s2 = "";
      if (e.CellValue1 != null)
        s1 = e.CellValue1.ToString();
      if (e.CellValue2 != null)
        s2 = e.CellValue2.ToString();

      DateTime d1 = DateTime.MinValue;
      DateTime d2 = DateTime.MinValue;
      bool parse1 = DateTime.TryParse(s1, out d1);
      bool parse2 = DateTime.TryParse(s2, out d2);

      if (parse1 && parse2 && d1.Date != DateTime.MinValue && d2.Date != DateTime.MinValue) {
        e.SortResult = DateTime.Compare(d1, d2);
      } else {
        e.SortResult = String.Compare(s1, s2, StringComparison.CurrentCulture);
      }
      e.Handled = true;
    }

    private void contextMenuStrip1_Opening(object sender, CancelEventArgs e) {
      // Selects the row under the mouse so that the menu acts on the row that was right-clicked.
      GridHelper.SelectGridRow(dataGridView1, MousePosition);
    }

    #region Drucken
    /// <summary>
    /// Prints the grid exactly as it is currently filtered and sorted, titled "Ferien".
    /// </summary>
    public void Drucken(System.Drawing.Printing.PrintDocument document) {
      new DataGridViewPrinter(dataGridView1, document, "Ferien").Drucken();
    }

    public System.Drawing.Printing.PrintPageEventHandler DruckVorschau(System.Drawing.Printing.PrintDocument document) {
      return new DataGridViewPrinter(dataGridView1, document, "Ferien").DruckVorschau();
    }
    #endregion

    /// <summary>
    /// The interface methods forward to the same routines as the context menu.
    /// </summary>
    public void CreateNewData() {
      Ferien_Anlegen();
    }

    public void DeleteSelectedData() {
      Ferien_Loeschen();
    }

    public void EditSelectedData() {
      Ferien_Bearbeiten();
    }
  }
}
