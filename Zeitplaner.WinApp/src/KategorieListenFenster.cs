/*
 * Shows the shared category list from DataContainer.Instance.Kategorien in a read-only grid and
 * lets the user create, edit, delete and reorder categories. The grid is rebuilt from scratch
 * whenever the list reports a change, a search is run or the date span changes. Each row stores
 * its Kategorie in Tag, and the edit, delete and move actions read the category back from there.
 * Moving rows changes the shared list itself, so the up/down control is enabled only when grid
 * rows line up one-to-one with list positions. Event subscriptions made in the constructor are
 * removed in FormClosing, and column visibility is restored on Load and saved on closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Zeitplaner.Business;
using Zeitplaner.Business.SearchData;
using Zeitplaner.Data;

namespace Zeitplaner.WinApp
{
	public partial class KategorieListenFenster : ContentForm, IFullEditableDataList, IStatusTextSender, IPrintable, IHelpableForm
	{
		/// <summary>
		/// Raised after every rebuild, with the number of rows shown.
		/// </summary>
		public event EventHandler<StatusEventArgs> StatusChanged;
		private string _statusText;
		public string StatusText
		{
			get { return _statusText; }
		}

		public string HelpPath
		{
			get { return @"daten/kategorieliste"; }
		}

		/// <summary>
		/// Latest search criteria and date span, both null until their first event; null means no
		/// filtering on that part.
		/// </summary>
		KategorieSearchData _kategorieSearchArgs;
		DateSpanValidEventArgs _dateSpanValidArgs;

		bool _isSortedForRowMoving = true;
		private IContainer components = null;

		public KategorieListenFenster()
		{
			InitializeComponent();
			this.WindowState = FormWindowState.Maximized;

			// These subscriptions are removed in FormClosing; otherwise the shared list would keep
			// calling into a closed form.
			DataContainer.Instance.Kategorien.DataListChanged += DatenlisteAktualisieren;
			this._kategorieListenSuche.DoKategorieSearch += _kategorieListenSuche_DoKategorieSearch;
			this._dataListDateSpanChooser.DateSpanValidChanged += _dataListDateSpanChooser_DateSpanValidChanged;

			this._dataListDateSpanChooser.DataName = "Kategorien";

			// Show or not
			ShowSearchPanel(Properties.Settings.Default.DLShowSearch);
		}

		private void _dataListDateSpanChooser_DateSpanValidChanged(object sender, DateSpanValidEventArgs e)
		{
			this._dateSpanValidArgs = e;
			// A filter change can make the grid and list positions differ, so up/down enablement
			// is rechecked before the grid is redrawn.
			this.CheckSortedColumnForRowMoving();
			KategorieListeAnzeigen();
		}

		private void _kategorieListenSuche_DoKategorieSearch(object sender, KategorieSearchData e)
		{
			this._kategorieSearchArgs = e;
			this.CheckSortedColumnForRowMoving();
			KategorieListeAnzeigen();
		}

		private void KategorieListenFenster_Load(object sender, EventArgs e)
		{
			Localize();
			KategorieListeAnzeigen();
			this._verknuepfungUpDown.OnUpDown += _verknuepfungUpDown_OnUpDown;

			// Paired with GetShownColumns in FormClosing, which writes the setting back only if it
			// changed.
			this.dataGridView1.ShowHideColumns(Properties.Settings.Default.ColsKategorien);
		}

		private void _verknuepfungUpDown_OnUpDown(object sender, UpDownEventArgs e)
		{
			// Moves a category only for a nonzero step, outside show-in-order mode, and with a row
			// selected.
			if (e.Count != 0 && !e.ShowInOrder && this.dataGridView1.SelectedRows.Count > 0)
			{
				if (CurrentZplFileUser.CanEditCurrentFile(this))
				{
					Kategorie k = (Kategorie)this.dataGridView1.SelectedRows[0].Tag;

					int curIndex = DataContainer.Instance.Kategorien.IndexOf(k);
					// Example: the selected category is at index 3 and Count is -1, giving target
					// 2; a target outside 0..Count-1 is ignored.
					curIndex = curIndex + e.Count;

					if (curIndex >= 0 && curIndex < DataContainer.Instance.Kategorien.Count)
					{
						// Remove then Insert at the target lands the item exactly there. For
						// [A,B,C,D], moving B by +1 gives [A,C,D] then [A,C,B,D].
						DataContainer.Instance.Kategorien.Remove(k);
						DataContainer.Instance.Kategorien.Insert(curIndex, k);
						DataContainer.Instance.Kategorien.NotifyDataListChanged(k);
						DataContainer.Instance.NotifyDataChanged();

						// Selecting by list index relies on grid rows matching list order, which
						// the enablement check in CheckSortedColumnForRowMoving keeps true.
						this.dataGridView1.Rows[curIndex].Selected = true;
					}
				}
			}
			else if (e.ShowInOrder)
			{
				// Restores list order and clears the search, which returns the grid to the state
				// where rows can be moved.
				this.dataGridView1.Sort(this._colNr, ListSortDirection.Ascending);
				// Suchfunktion zurücksetzen auf den Vorgabewert
				this._kategorieListenSuche.ClearSearchData();
				CheckSortedColumnForRowMoving();
			}
		}

		void Localize()
		{
		}

		private void DatenlisteAktualisieren(object source, EventArgs e)
		{
			KategorieListeAnzeigen();
		}

		/// <summary>
		/// Each non-empty criterion must appear as a case-insensitive substring under the current
		/// culture, and all set criteria must match. A category whose field is null fails that
		/// criterion. Example: Name "arb" matches "Arbeit".
		/// </summary>
		private bool KategorieContainsSearchResult(KategorieSearchData e, Kategorie k)
		{
			var result = true;
			if (e == null)
				return result;
			if (!string.IsNullOrEmpty(e.Name))
				result = result && k.Name != null && k.Name.ToUpper(_currentCult).Contains(e.Name.ToUpper(_currentCult));
			if (!string.IsNullOrEmpty(e.Description))
				result = result && k.Description != null && k.Description.ToUpper(_currentCult).Contains(e.Description.ToUpper(_currentCult));
			return result;
		}

		/// <summary>
		/// Passes when there is no span, the span is unlimited, or the category is unlimited.
		/// Otherwise it passes if the category covers the whole span. Without full cover, it passes
		/// only for an overlap when PartialValid is set. Example: span 1.3–31.3 and category
		/// 15.3–15.4 overlap but do not cover, so the result equals PartialValid.
		/// </summary>
		private bool KategorieIsValidInDateSpan(DateSpanValidEventArgs e, Kategorie k)
		{
			var result = true;

			if (e == null)
				return result;

			if (!e.IsValidInfinite && !k.ValidInfinite)
				if (k.StartDate <= e.Start && k.EndDate >= e.Ende)
					result = true;
				else
					result = e.PartialValid && e.Start <= k.EndDate && e.Ende >= k.StartDate;

			return result;
		}

		private void KategorieListeAnzeigen()
		{
			// i counts every category, including those filtered out, so Nr is always the list
			// position plus one. anzeigen counts only the rows shown.
			int i = 0;
			int anzeigen = 0;
			dataGridView1.Rows.Clear();

			string sInfinite;
			string sStart;
			string sEnd;

			foreach (Kategorie k in DataContainer.Instance.Kategorien)
			{
				i++;

				if (KategorieContainsSearchResult(this._kategorieSearchArgs, k)
				 && KategorieIsValidInDateSpan(this._dateSpanValidArgs, k))
				{
					if (k.ValidInfinite)
					{
						sInfinite = "Ja";
						sStart = "";
						sEnd = "";
					}
					else
					{
						sInfinite = "";
						sStart = k.StartDate.ToShortDateString();
						sEnd = k.EndDate.ToShortDateString();
					}

					// Values fill the first six columns in order. The Farbe column, cell 6, gets
					// no text and is only coloured when WithColor is set.
					dataGridView1.Rows.Add(
					  new Object[]
					  {
				i.ToString(CultureInfo.CurrentCulture),
				k.Name,
				k.Description,
				sInfinite,
				sStart,
				sEnd
				  });

					var newRow = dataGridView1.Rows[dataGridView1.Rows.Count - 1];
					newRow.Tag = k;

					if (k.WithColor)
					{
						newRow.Cells[6].Style.BackColor = k.ForeColor;
					}
					anzeigen++;
				}
			}
			dataGridView1.SortByLastOrDefaultColumn(this._colNr, ListSortDirection.Ascending);

			// The status text reports shown rows, not the total in the list.
			_statusText = string.Format(CultureInfo.CurrentCulture, "{0} Kategorien", anzeigen.ToString(CultureInfo.CurrentCulture));
			this.StatusChanged?.Invoke(this, new StatusEventArgs(_statusText));
		}

		private void Kategorie_Anlegen()
		{
			// A form shown with ShowDialog is not disposed on close, so it is disposed here
			// explicitly.
			KategorieDialog diag = new KategorieDialog();
			diag.ShowDialog();
			diag.Dispose();
		}

		private void Kategorie_Bearbeiten()
		{
			if (dataGridView1.SelectedRows.Count > 0)
			{
				Kategorie k = (Kategorie)dataGridView1.SelectedRows[0].Tag;

				KategorieDialog diag = new KategorieDialog(k);
				diag.ShowDialog();
				diag.Dispose();

				// Re-selects the category by object reference, since rows may have been rebuilt
				// while the dialog was open.
				GridHelper.SelectRow(k, dataGridView1);
			}
		}

		private void Kategorie_Loeschen()
		{
			// Deleting requires edit rights on the current file; creating and editing do not check
			// this here.
			if (CurrentZplFileUser.CanEditCurrentFile(this))
			{
				if (dataGridView1.SelectedRows.Count > 0)
				{
					Kategorie k = (Kategorie)dataGridView1.SelectedRows[0].Tag;
					DataHelper.DeleteKategorie(this, k);
				}
			}
		}

		private void neueKategorieToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Kategorie_Anlegen();
		}

		private void kategorieBearbeitenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Kategorie_Bearbeiten();
		}

		private void kategorieLöschenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Kategorie_Loeschen();
		}

		private void KategorieListenFenster_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Eventhandler abmelden
			DataContainer.Instance.Kategorien.DataListChanged -= DatenlisteAktualisieren;
			this._kategorieListenSuche.DoKategorieSearch -= _kategorieListenSuche_DoKategorieSearch;
			this._dataListDateSpanChooser.DateSpanValidChanged -= _dataListDateSpanChooser_DateSpanValidChanged;

			int val = dataGridView1.GetShownColumns();
			if (val != Properties.Settings.Default.ColsKategorien)
			{
				Properties.Settings.Default.ColsKategorien = val;
				SettingsHelper.SaveSettingsSafe();
			}
		}

		private void suchenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			bool showSearch = false;
			// If the sender is not a menu item, showSearch stays false and the panel is hidden.
			ToolStripMenuItem tmi = sender as ToolStripMenuItem;
			if (tmi != null)
			{
				tmi.Checked = !tmi.Checked;
				showSearch = tmi.Checked;
			}
			this._panelTop.Visible = showSearch;
		}

		/// <summary>
		/// Keeps the menu check mark and the panel visibility in agreement.
		/// </summary>
		private void ShowSearchPanel(bool show)
		{
			suchenToolStripMenuItem.Checked = show;
			this._panelTop.Visible = show;
		}

		/// <summary>
		/// The row under the mouse is selected first, so the menu acts on the row that was
		/// right-clicked. Edit and delete are enabled only when that row carries a category; new is
		/// always enabled.
		/// </summary>
		private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
		{
			// Die aktuell vom Mauszeiger verdeckte Zelle selektieren
			GridHelper.SelectGridRow(dataGridView1, Control.MousePosition);

			bool IsSelected = false;
			if (dataGridView1.SelectedRows.Count > 0)
			{
				Kategorie k = (Kategorie)dataGridView1.SelectedRows[0].Tag;
				if (k != null)
				{
					IsSelected = true;
				}
			}
			EnableDisableContextMenu(IsSelected);
		}

		private void EnableDisableContextMenu(bool enable)
		{
			_menuItemEditKategorie.Enabled = enable;
			_menuItemDeleteKategorie.Enabled = enable;
		}

		private void dataGridView1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			DataGridView.HitTestInfo ht = dataGridView1.HitTest(e.X, e.Y);

			// Only a double-click on a cell opens the editor; clicks on headers or empty space are
			// ignored.
			if (ht.Type == DataGridViewHitTestType.Cell)
			{
				Kategorie_Bearbeiten();
			}
		}

		private void dataGridView1_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
		{
			string s1 = "";
			string s2 = "";

			// Grundsätzlich wird zurückgegeben:
			//  1 , wenn erster Wert größer     --> Der größere gehört hinter den kleineren
			//  0 , wenn beide Werte gleich groß  
			// -1 , wenn erster Wert kleiner

			if (e.CellValue1 != null)
				s1 = e.CellValue1.ToString();

			if (e.CellValue2 != null)
				s2 = e.CellValue2.ToString();

			// The first displayed column is compared as numbers, and text that does not parse
			// counts as 0. Example: "9" sorts before "10", while a text comparison would put "10"
			// first.
			if (e.Column.DisplayIndex == 0)
			{
				int z1 = 0;
				int z2 = 0;

				int.TryParse(s1, out z1);
				int.TryParse(s2, out z2);

				if (z1 < z2)
					e.SortResult = -1;
				else if (z1 > z2)
					e.SortResult = 1;
				else
					e.SortResult = 0;

			}
			else
			{
				DateTime d1 = DateTime.MinValue;
				DateTime d2 = DateTime.MinValue;

				bool b1 = DateTime.TryParse(s1, out d1);
				bool b2 = DateTime.TryParse(s2, out d2);

				// Dates are compared as dates only when both cells parse. Other cases fall back to
				// culture text comparison, so the empty start and end cells of unlimited
				// categories sort before dates in ascending order.
				if (b1 && b2 && (d1.Date != DateTime.MinValue) && (d2.Date != DateTime.MinValue))
				{
					e.SortResult = System.DateTime.Compare(d1, d2);
				}
				else
				{
					e.SortResult = String.Compare(s1, s2, StringComparison.CurrentCulture);
				}
			}
			// Without Handled the grid would ignore SortResult and use its own comparison.
			e.Handled = true;
		}

		private void dataGridView1_Sorted(object sender, EventArgs e)
		{
			CheckSortedColumnForRowMoving();
		}

		/// <summary>
		/// Prüft, ob die Zeile und die Spalte passen für Up-Down
		/// </summary>
		private void CheckSortedColumnForRowMoving()
		{
			// Grid rows match list positions only when the grid is unsorted or sorted ascending by
			// the first displayed column, and no search or limited date span hides any rows.
			if (dataGridView1.SortedColumn == null ||
			(dataGridView1.SortedColumn.DisplayIndex == 0 &&
			  this.dataGridView1.SortOrder == SortOrder.Ascending))
			{
				_isSortedForRowMoving = true;
			}
			else
			{
				_isSortedForRowMoving = false;
			}

			// Wenn ein Datenbereich angegeben wurde im DataListDateSpanChooser, kann auch kein Up-Down
			// benutzt werden. Das muss ebenfalls gechecked werden
			bool noSearchOrFilterActive =
			  (_dateSpanValidArgs == null || _dateSpanValidArgs.IsValidInfinite) &&
			  (_kategorieSearchArgs == null || (
				string.IsNullOrEmpty(_kategorieSearchArgs.Description) &&
			  string.IsNullOrEmpty(_kategorieSearchArgs.Name)));

			_verknuepfungUpDown.SetUpDownEnabled(_isSortedForRowMoving && noSearchOrFilterActive);
		}

		#region IPrintable Member

		public void Drucken(System.Drawing.Printing.PrintDocument document)
		{
			new DataGridViewPrinter(this.dataGridView1, document, "Kategorien").Drucken();
		}

		public PrintPageEventHandler DruckVorschau(System.Drawing.Printing.PrintDocument document)
		{
			return new DataGridViewPrinter(this.dataGridView1, document, "Kategorien").DruckVorschau();
		}

		#endregion

		#region IEditableDataList Member

		/// <summary>
		/// The same private helpers as the context menu are used, so both ways of calling these
		/// actions behave the same.
		/// </summary>
		public void CreateNewData()
		{
			Kategorie_Anlegen();
		}

		public void DeleteSelectedData()
		{
			Kategorie_Loeschen();
		}

		public void EditSelectedData()
		{
			Kategorie_Bearbeiten();
		}

		#endregion IEditableDataList Member
	}
}
