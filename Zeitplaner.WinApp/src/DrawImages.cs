using System.Drawing;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Kleine Symbole in den Tagesfeldern. x ist der linke Rand, y die Unterkante des Symbols
    /// (die Aufrufer übergeben den unteren Rand des Tagesfeldes); jedes ist 5 bis 7 Pixel breit.
    /// </summary>
    public static class DrawImages
    {
        /// <summary>
        /// Geburtstag: rote Kerze mit gelber Flamme.
        /// </summary>
        public static void DrawCandle(Graphics g, int x, int y)
        {
            g.FillRectangle(Brushes.Red, x + 1, y - 5, 3, 5);
            g.DrawLine(Pens.Black, x + 2, y - 7, x + 2, y - 6);
            g.FillEllipse(Brushes.Orange, x + 1, y - 10, 3, 4);
        }

        /// <summary>
        /// Namenstag: gefüllter Kreis.
        /// </summary>
        public static void DrawFullCircle(Graphics g, int x, int y)
        {
            g.FillEllipse(Brushes.RoyalBlue, x, y - 6, 6, 6);
        }

        /// <summary>
        /// Jahrestag: offener Kreis.
        /// </summary>
        public static void DrawCircle(Graphics g, int x, int y)
        {
            g.DrawEllipse(Pens.DarkGreen, x, y - 6, 6, 6);
        }

        /// <summary>
        /// Todestag: schwarzes Kreuz.
        /// </summary>
        public static void DrawCross(Graphics g, int x, int y)
        {
            g.DrawLine(Pens.Black, x + 2, y - 8, x + 2, y);
            g.DrawLine(Pens.Black, x, y - 6, x + 4, y - 6);
        }
    }
}
