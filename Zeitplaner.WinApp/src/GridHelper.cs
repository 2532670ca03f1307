using System.Drawing;
using System.Windows.Forms;

namespace Zeitplaner.WinApp
{
    public static class GridHelper
    {
        /// <summary>
        /// Wählt die Zeile, deren Tag das Objekt ist, und holt sie in den sichtbaren Bereich;
        /// ist das Objekt nicht (mehr) in der Liste, bleibt die Auswahl wie sie ist.
        /// </summary>
        public static void SelectRow(object item, DataGridView grid)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (Equals(row.Tag, item))
                {
                    grid.ClearSelection();
                    row.Selected = true;
                    if (!row.Displayed) grid.FirstDisplayedScrollingRowIndex = row.Index;
                    return;
                }
            }
        }

        /// <summary>
        /// Wählt die Zeile unter der Bildschirmposition (z.B. MousePosition beim Öffnen des
        /// Kontextmenüs). Gehört sie schon zur Auswahl, bleibt eine Mehrfachauswahl erhalten;
        /// außerhalb der Zeilen ändert sich nichts.
        /// </summary>
        public static void SelectGridRow(DataGridView grid, Point screenPosition)
        {
            Point p = grid.PointToClient(screenPosition);
            DataGridView.HitTestInfo hit = grid.HitTest(p.X, p.Y);
            if (hit.RowIndex < 0) return;

            DataGridViewRow row = grid.Rows[hit.RowIndex];
            if (!row.Selected)
            {
                grid.ClearSelection();
                row.Selected = true;
            }
        }
    }
}
