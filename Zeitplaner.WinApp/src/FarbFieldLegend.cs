using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using Zeitplaner.Business;
using Zeitplaner.Data;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Ein Farbfeld der Farblegende: das Farbkästchen (mit Muster, wenn die Farbe eines hat) und
    /// daneben "Name [Anzahl]". Die Anzahl zählt wie die gedruckte Legende der Jahresansicht, je
    /// nach FarbAnsichtsArt die Tages-, Termin- oder Aufgabenfarben im Zeitraum. Die Farblegende
    /// setzt Position und Größe.
    /// </summary>
    public class FarbFieldLegend : Control
    {
        public event EventHandler<BaseItemEventArgs<Farbe>> FarbFieldSelected;
        public event EventHandler<BaseItemEventArgs<Farbe>> OnMouseEnterFarbField;
        public event EventHandler OnMouseExitFarbField;

        private readonly Farbe _farbe;
        private readonly string _text;

        public FarbFieldLegend(Farbe farbe, DateTime start, DateTime ende, FarbAnsichtsArt ansichtsArt)
        {
            _farbe = farbe;
            _text = string.Format(CultureInfo.CurrentCulture, "{0} [{1}]", farbe.Name, Zaehlen(farbe, start, ende, ansichtsArt));
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
                     | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Bei den manuellen Farben zählt mit der Einstellung LegendeCountValues die Summe der
        /// Tagesfarben-Werte statt der Anzahl.
        /// </summary>
        private static string Zaehlen(Farbe farbe, DateTime start, DateTime ende, FarbAnsichtsArt ansichtsArt)
        {
            switch (ansichtsArt)
            {
                case FarbAnsichtsArt.ManuelleFarben:
                    if (Properties.Settings.Default.LegendeCountValues)
                        return Statistic.CountTagesFarbenValues(farbe, start, ende, true).ToString("0.##", CultureInfo.CurrentCulture);
                    return Statistic.CountTagesFarben(farbe, start, ende, true).ToString(CultureInfo.CurrentCulture);
                case FarbAnsichtsArt.TerminFarben:
                    return Statistic.CountTerminFarben(farbe, start, ende, true).ToString(CultureInfo.CurrentCulture);
                case FarbAnsichtsArt.AufgabenFarben:
                    return Statistic.CountAufgabenFarben(farbe, start, ende, true).ToString(CultureInfo.CurrentCulture);
                default:
                    return "0";
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            // Das Kästchen ist quadratisch, so hoch wie das Feld.
            int kante = Math.Max(Height - 1, 1);
            Rectangle kaestchen = new Rectangle(0, 0, kante, kante);
            FarbFeldMalen(g, _farbe, kaestchen);
            Rectangle textRect = new Rectangle(kante + 4, 0, Math.Max(Width - kante - 4, 1), Height);
            TextRenderer.DrawText(g, _text, Font, textRect, ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
        }

        /// <summary>
        /// Füllt rect mit der Farbe (als Muster, wenn WithHatch) und umrahmt es schwarz.
        /// </summary>
        internal static void FarbFeldMalen(Graphics g, IFarbe farbe, Rectangle rect)
        {
            using (Brush brush = farbe.WithHatch
                ? (Brush)new HatchBrush((HatchStyle)farbe.HatchNumber, farbe.ForeColor, farbe.BackColor)
                : new SolidBrush(farbe.BackColor))
            {
                g.FillRectangle(brush, rect);
            }
            g.DrawRectangle(Pens.Black, rect);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            FarbFieldSelected?.Invoke(this, new BaseItemEventArgs<Farbe>(_farbe));
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            OnMouseEnterFarbField?.Invoke(this, new BaseItemEventArgs<Farbe>(_farbe));
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            OnMouseExitFarbField?.Invoke(this, EventArgs.Empty);
        }
    }
}
