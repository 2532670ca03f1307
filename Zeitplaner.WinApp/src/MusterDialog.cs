/*
 * Lets the user pick a hatch pattern together with its foreground and background colours. One
 * panel paints every HatchStyle from 0 to 52 in a nine-column grid in the current colours and
 * frames the selected pattern. A click on a cell selects it. FeldRechteck alone defines the grid
 * geometry, and both painting and hit testing use it, so they always agree. Setting the pattern or
 * either colour, through a property or through a user's choice in a colour chooser, invalidates
 * the panel so it repaints with the new values.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Auswahl eines Musters (HatchStyle 0 bis 52) mit Vorder- und Hintergrundfarbe. Alle Muster
    /// werden in den gewählten Farben gezeigt; ein Klick wählt eines aus.
    /// </summary>
    public class MusterDialog : Form
    {
        /// <summary>
        /// The numbers 0 to 52 are cast straight to HatchStyle, so the grid covers exactly that
        /// numeric range.
        /// </summary>
        private const int __anzahlMuster = 53;
        private const int __spalten = 9;
        private const int __feldBreite = 36;
        private const int __feldHoehe = 28;
        private const int __abstand = 4;

        /// <summary>
        /// The selection that the frame marks; a click changes it through the Hatch setter so the
        /// panel repaints.
        /// </summary>
        private HatchStyle _hatch;

        private Panel _panelMuster;
        private Label _lblVordergrund;
        private ColorChooser _colorVordergrund;
        private Label _lblHintergrund;
        private ColorChooser _colorHintergrund;
        private OkCancelPanel _okCancelPanel;

        public MusterDialog(HatchStyle hatch, Color fore, Color back)
        {
            InitializeComponent();
            _hatch = hatch;
            _colorVordergrund.Farbe = fore;
            _colorHintergrund.Farbe = back;
        }

        public HatchStyle Hatch
        {
            get { return _hatch; }
            set
            {
                _hatch = value;
                _panelMuster.Invalidate();
            }
        }

        public Color Vordergrundfarbe
        {
            get { return _colorVordergrund.BackColor; }
            set
            {
                _colorVordergrund.Farbe = value;
                _panelMuster.Invalidate();
            }
        }

        public Color Hintergrundfarbe
        {
            get { return _colorHintergrund.BackColor; }
            set
            {
                _colorHintergrund.Farbe = value;
                _panelMuster.Invalidate();
            }
        }

        /// <summary>
        /// Feld des Musters nr im Raster (zeilenweise, __spalten Felder je Zeile)
        /// </summary>
        private static Rectangle FeldRechteck(int nr)
        {
            // For nr 10: column 1, row 1, giving Rectangle(4 + 40, 4 + 32, 36, 28) = (44, 36, 36,
            // 28).
            int spalte = nr % __spalten;
            int zeile = nr / __spalten;
            return new Rectangle(__abstand + spalte * (__feldBreite + __abstand),
                __abstand + zeile * (__feldHoehe + __abstand), __feldBreite, __feldHoehe);
        }

        private void _panelMuster_Paint(object sender, PaintEventArgs e)
        {
            for (int nr = 0; nr < __anzahlMuster; nr++)
            {
                Rectangle feld = FeldRechteck(nr);
                // A new brush for each cell, disposed straight after filling, because each cell
                // has a different style.
                using (HatchBrush brush = new HatchBrush((HatchStyle)nr, Vordergrundfarbe, Hintergrundfarbe))
                {
                    e.Graphics.FillRectangle(brush, feld);
                }
                e.Graphics.DrawRectangle(SystemPens.ControlDark, feld);
            }
            // The chosen pattern gets a frame in the selection colour.
            Rectangle auswahl = FeldRechteck((int)_hatch);
            // Grows 2 pixels on each side, so the frame lies in the 4-pixel gap around the cell.
            auswahl.Inflate(2, 2);
            using (Pen pen = new Pen(SystemColors.Highlight, 2))
            {
                e.Graphics.DrawRectangle(pen, auswahl);
            }
        }

        private void _panelMuster_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicks in the gaps, or in the unused 54th cell of the last row, match no cell and
            // leave the selection unchanged.
            for (int nr = 0; nr < __anzahlMuster; nr++)
            {
                if (FeldRechteck(nr).Contains(e.Location))
                {
                    Hatch = (HatchStyle)nr;
                    return;
                }
            }
        }

        private void Farbe_ColorChangedByUser(object sender, ColorEventArgs e)
        {
            _panelMuster.Invalidate();
        }

        /// <summary>
        /// The row count is rounded up: (53 + 8) / 9 = 6 rows. The width is 4 + 9 × 40 = 364
        /// pixels, and the form adds 16 to that.
        /// </summary>
        private void InitializeComponent()
        {
            int zeilen = (__anzahlMuster + __spalten - 1) / __spalten;
            int breite = __abstand + __spalten * (__feldBreite + __abstand);

            _panelMuster = new Panel();
            _lblVordergrund = new Label();
            _colorVordergrund = new ColorChooser();
            _lblHintergrund = new Label();
            _colorHintergrund = new ColorChooser();
            _okCancelPanel = new OkCancelPanel();
            SuspendLayout();
            //
            // _panelMuster
            //
            _panelMuster.Name = "_panelMuster";
            _panelMuster.Cursor = Cursors.Hand;
            _panelMuster.Location = new Point(8, 8);
            _panelMuster.Size = new Size(breite, __abstand + zeilen * (__feldHoehe + __abstand));
            _panelMuster.TabIndex = 0;
            _panelMuster.Paint += _panelMuster_Paint;
            _panelMuster.MouseClick += _panelMuster_MouseClick;
            //
            // _lblVordergrund
            //
            _lblVordergrund.Name = "_lblVordergrund";
            _lblVordergrund.AutoSize = true;
            _lblVordergrund.Location = new Point(12, _panelMuster.Bottom + 18);
            _lblVordergrund.Text = "Vordergrundfarbe";
            //
            // _colorVordergrund
            //
            _colorVordergrund.Name = "_colorVordergrund";
            _colorVordergrund.Location = new Point(112, _panelMuster.Bottom + 12);
            _colorVordergrund.Size = new Size(48, 24);
            _colorVordergrund.TabIndex = 1;
            _colorVordergrund.ColorChangedByUser += Farbe_ColorChangedByUser;
            //
            // _lblHintergrund
            //
            _lblHintergrund.Name = "_lblHintergrund";
            _lblHintergrund.AutoSize = true;
            _lblHintergrund.Location = new Point(192, _panelMuster.Bottom + 18);
            _lblHintergrund.Text = "Hintergrundfarbe";
            //
            // _colorHintergrund
            //
            _colorHintergrund.Name = "_colorHintergrund";
            _colorHintergrund.Location = new Point(292, _panelMuster.Bottom + 12);
            _colorHintergrund.Size = new Size(48, 24);
            _colorHintergrund.TabIndex = 2;
            _colorHintergrund.ColorChangedByUser += Farbe_ColorChangedByUser;
            //
            // _okCancelPanel
            //
            _okCancelPanel.Name = "_okCancelPanel";
            _okCancelPanel.Dock = DockStyle.Bottom;
            _okCancelPanel.ShowHelpBtn = false;
            _okCancelPanel.Size = new Size(breite + 16, 37);
            _okCancelPanel.TabIndex = 3;
            //
            // MusterDialog
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(breite + 16, _panelMuster.Bottom + 48 + 37);
            Controls.Add(_panelMuster);
            Controls.Add(_lblVordergrund);
            Controls.Add(_colorVordergrund);
            Controls.Add(_lblHintergrund);
            Controls.Add(_colorHintergrund);
            Controls.Add(_okCancelPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MusterDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Muster auswählen";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
