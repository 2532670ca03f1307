/*
 * Prints the visible rows and columns of a DataGridView page by page through a PrintDocument.
 * Drucken attaches PrintPage, prints and detaches it again. DruckVorschau only returns PrintPage,
 * for a preview document that the caller owns. Each PrintPage call draws one page starting at
 * _rowIndex. _rowIndex and _page carry over between calls until the last page resets them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using log4net;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Druckt die sichtbaren Spalten und Zeilen einer Datenliste in der angezeigten Reihenfolge,
    /// Seite für Seite mit dem Titel als Kopfzeile, Seitenzahl, Copyright und Version im Fuß.
    /// Zu breite Tabellen werden auf die Seitenbreite gestaucht.
    /// </summary>
    public class DataGridViewPrinter
    {
        private static readonly ILog __logger = LogManager.GetLogger(typeof(DataGridViewPrinter));

        private readonly DataGridView _grid;
        private readonly PrintDocument _document;
        private readonly string _title;

        /// <summary>
        /// Nächste zu druckende Zeile und zuletzt gedruckte Seite; nach der letzten Seite wieder
        /// 0, damit ein weiterer Durchlauf (Vorschau, dann Druck) von vorn beginnt.
        /// </summary>
        private int _rowIndex;
        private int _page;

        public DataGridViewPrinter(DataGridView grid, PrintDocument document, string title)
        {
            _grid = grid;
            _document = document;
            _title = title;
        }

        public void Drucken()
        {
            _document.DocumentName = _title;
            // Attached only for this print run, so that the same PrintDocument can be used again
            // later.
            _document.PrintPage += PrintPage;
            try
            {
                _document.Print();
            }
            catch (Win32Exception e)
            {
                // A Win32Exception from Print is logged as a warning and not passed on, so the
                // handler below is still detached.
                __logger.Warn("Fehler beim Drucken", e);
            }
            // Detaching keeps a later Drucken from attaching PrintPage a second time, which would
            // run it twice for every page.
            _document.PrintPage -= PrintPage;
        }

        /// <summary>
        /// Der Aufrufer hängt den Handler an das Vorschau-Dokument.
        /// </summary>
        public PrintPageEventHandler DruckVorschau()
        {
            _document.DocumentName = _title;
            return PrintPage;
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle bounds = e.MarginBounds;
            // Sorting by DisplayIndex prints the columns in the order the user sees, which can
            // differ from the order of the Columns collection.
            List<DataGridViewColumn> columns = _grid.Columns.Cast<DataGridViewColumn>()
                .Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            // IsNewRow drops the empty input row at the end of an editable grid.
            List<DataGridViewRow> rows = _grid.Rows.Cast<DataGridViewRow>()
                .Where(r => r.Visible && !r.IsNewRow).ToList();

            Font font = _grid.DefaultCellStyle.Font ?? _grid.Font;
            int rowHeight = (int)font.GetHeight(g) + 6;
            // The minus 1 reserves a line for the column header. For example, a height of 900 with
            // rowHeight 19 gives 47 - 1 = 46 rows. Math.Max ensures at least one row per page, so
            // printing always advances.
            int rowsPerPage = Math.Max(1, bounds.Height / rowHeight - 1);
            // Ceiling division: 100 rows with 46 rows per page gives (100 + 45) / 46 = 3 pages. An
            // empty list still counts as 1 page.
            int maxPages = Math.Max(1, (rows.Count + rowsPerPage - 1) / rowsPerPage);
            int totalWidth = columns.Sum(c => c.Width);
            // Only shrinks, never widens. For example, columns totalling 1000 on a 650-wide page
            // give a scale of 0.65 for every column.
            float scale = totalWidth > bounds.Width ? (float)bounds.Width / totalWidth : 1f;

            // Incremented before drawing, so the first page prints as 1.
            _page++;
            Helper.PrintHeaderText(g, e, _title, DateTime.Now.Year);

            using (Font headerFont = new Font(font, FontStyle.Bold))
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            {
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;

                int y = bounds.Top;
                float x = bounds.Left;
                foreach (DataGridViewColumn col in columns)
                {
                    RectangleF cell = new RectangleF(x, y, col.Width * scale, rowHeight);
                    g.FillRectangle(Brushes.LightGray, cell);
                    DrawCell(g, col.HeaderText, headerFont, cell, format);
                    x += cell.Width;
                }
                y += rowHeight;

                // Continues from where the previous page stopped, because _rowIndex is kept
                // between calls.
                for (int n = 0; n < rowsPerPage && _rowIndex < rows.Count; n++, _rowIndex++)
                {
                    DataGridViewRow row = rows[_rowIndex];
                    x = bounds.Left;
                    foreach (DataGridViewColumn col in columns)
                    {
                        // Cells are indexed by col.Index (position in the collection), not by
                        // DisplayIndex.
                        DataGridViewCell gridCell = row.Cells[col.Index];
                        RectangleF cell = new RectangleF(x, y, col.Width * scale, rowHeight);
                        // Farbfelder zeigen ihren Wert nur als Hintergrund.
                        if (!gridCell.Style.BackColor.IsEmpty)
                        {
                            using (Brush back = new SolidBrush(gridCell.Style.BackColor))
                                g.FillRectangle(back, cell);
                        }
                        DrawCell(g, Convert.ToString(gridCell.FormattedValue), font, cell, format);
                        x += cell.Width;
                    }
                    y += rowHeight;
                }
            }

            Helper.PrintPageNumber(g, e, _page, maxPages);
            Helper.PrintCopyRightInfo(g, e);
            Helper.PrintZplVersionInfo(g, e);

            e.HasMorePages = _rowIndex < rows.Count;
            if (!e.HasMorePages)
            {
                // Resetting here lets a preview followed by a print, or a second print, start
                // again from row 0 and page 1.
                _rowIndex = 0;
                _page = 0;
            }
        }

        private static void DrawCell(Graphics g, string text, Font font, RectangleF cell, StringFormat format)
        {
            // Insets the text by 2 px on each side. Math.Max keeps the width from going negative
            // for columns narrower than 4 px.
            RectangleF textRect = new RectangleF(cell.X + 2, cell.Y, Math.Max(0, cell.Width - 4), cell.Height);
            g.DrawString(text, font, Brushes.Black, textRect, format);
            g.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
        }
    }
}
