using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Zeitplaner.WinApp.Properties;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// DataGridView der Datenlisten: zeigt die Zeilennummern im Zeilenkopf (Einstellung
    /// DLLineNumbers), lässt über das Kontextmenü der Spaltenköpfe Spalten ein- und ausblenden und
    /// merkt sich die zuletzt sortierte Spalte.
    /// </summary>
    public class NumberedDataGridView : DataGridView
    {
        private readonly ContextMenuStrip _columnMenu = new ContextMenuStrip();
        private DataGridViewColumn _lastSortedColumn;
        private ListSortDirection _lastSortDirection;

        public NumberedDataGridView()
        {
            _columnMenu.Opening += _columnMenu_Opening;
        }

        /// <summary>
        /// Bit i der Maske zeigt die Spalte mit dem Index i; -1 zeigt alle Spalten.
        /// </summary>
        public void ShowHideColumns(int mask)
        {
            foreach (DataGridViewColumn col in Columns)
            {
                col.Visible = (mask & (1 << col.Index)) != 0;
            }
        }

        /// <summary>
        /// Maske der sichtbaren Spalten wie bei ShowHideColumns; -1, wenn alle sichtbar sind.
        /// </summary>
        public int GetShownColumns()
        {
            int mask = 0;
            bool all = true;
            foreach (DataGridViewColumn col in Columns)
            {
                if (col.Visible)
                    mask |= 1 << col.Index;
                else
                    all = false;
            }
            return all ? -1 : mask;
        }

        /// <summary>
        /// Sortiert die (neu gefüllten) Zeilen wieder nach der zuletzt sortierten Spalte und
        /// Richtung, vor der ersten Sortierung nach column in direction.
        /// </summary>
        public void SortByLastOrDefaultColumn(DataGridViewColumn column, ListSortDirection direction)
        {
            if (_lastSortedColumn != null && _lastSortedColumn.DataGridView == this)
                Sort(_lastSortedColumn, _lastSortDirection);
            else
                Sort(column, direction);
        }

        protected override void OnSorted(System.EventArgs e)
        {
            _lastSortedColumn = SortedColumn;
            _lastSortDirection = SortOrder == SortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            base.OnSorted(e);
        }

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);
            e.Column.HeaderCell.ContextMenuStrip = _columnMenu;
        }

        /// <summary>
        /// Ein Eintrag je Spalte; die letzte sichtbare Spalte lässt sich nicht ausblenden.
        /// </summary>
        private void _columnMenu_Opening(object sender, CancelEventArgs e)
        {
            _columnMenu.Items.Clear();
            int visible = 0;
            foreach (DataGridViewColumn col in Columns)
            {
                if (col.Visible) visible++;
            }
            foreach (DataGridViewColumn col in Columns)
            {
                DataGridViewColumn column = col;
                ToolStripMenuItem item = new ToolStripMenuItem(col.HeaderText);
                item.Checked = col.Visible;
                item.Enabled = !col.Visible || visible > 1;
                item.Click += (s, a) => column.Visible = !column.Visible;
                _columnMenu.Items.Add(item);
            }
            // Ohne Einträge hat WinForms das Öffnen vorab abgebrochen.
            e.Cancel = false;
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            if (RowHeadersVisible && Settings.Default.DLLineNumbers)
            {
                Rectangle header = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, RowHeadersWidth, e.RowBounds.Height);
                TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(CultureInfo.CurrentCulture),
                    RowHeadersDefaultCellStyle.Font ?? Font, header, RowHeadersDefaultCellStyle.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _columnMenu.Dispose();
            base.Dispose(disposing);
        }
    }
}
