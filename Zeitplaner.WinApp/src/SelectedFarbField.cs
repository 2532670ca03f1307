/*
 * Custom-drawn control that shows one Farbe as a swatch followed by its name, or a placeholder
 * text when none is set. Setting the Farbe property invalidates the control so OnPaint redraws it.
 * A click raises SelectedFarbeClicked with that Farbe, but only while one is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zeitplaner.Business;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Zeigt die in der Farblegende ausgewählte Farbe (Kästchen und Name). Ein Klick meldet sie
    /// erneut über SelectedFarbeClicked.
    /// </summary>
    public class SelectedFarbField : Control
    {
        public event EventHandler<BaseItemEventArgs<Farbe>> SelectedFarbeClicked;

        private Farbe _farbe;

        public SelectedFarbField()
        {
            // Double-buffered user painting avoids flicker, and ResizeRedraw repaints on every
            // resize because the swatch size follows Height.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
                     | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// null zeigt "Keine Farbe ausgewählt".
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Farbe Farbe
        {
            get { return _farbe; }
            set
            {
                _farbe = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            string text = "Keine Farbe ausgewählt";
            int left = 2;
            if (_farbe != null)
            {
                // The swatch is a square of Height minus 5, at least 1 pixel; for Height 20 it is
                // 15 by 15 at (2, 2), and the text starts at x 21.
                int kante = Math.Max(Height - 5, 1);
                FarbFieldLegend.FarbFeldMalen(g, _farbe, new Rectangle(2, 2, kante, kante));
                left = kante + 6;
                text = _farbe.Name;
            }
            // The width is clamped to 1 so a narrow control never gets a negative rectangle; long
            // names end in an ellipsis on one line.
            TextRenderer.DrawText(g, text, Font, new Rectangle(left, 0, Math.Max(Width - left, 1), Height), ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            ControlPaint.DrawBorder(g, ClientRectangle, Color.DarkGray, ButtonBorderStyle.Solid);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (_farbe != null)
                SelectedFarbeClicked?.Invoke(this, new BaseItemEventArgs<Farbe>(_farbe));
        }
    }
}
