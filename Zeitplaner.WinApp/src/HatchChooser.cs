/*
 * Provides a clickable control that paints its whole surface with a hatch pattern in a foreground
 * and a background colour. The pattern and both colours live in three private fields, which are
 * written by the property setters and by the dialog result, and every change triggers a repaint. A
 * click loads these fields into one reused MusterDialog. Only when the user confirms with OK are
 * the results copied back, the control invalidated and HatchStyleChangedByUser raised. Setting the
 * properties in code repaints the control but never raises that event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Zeitplaner.WinApp
{
    public class HatchChooser : UserControl, IHatchChooser
    {
        /// <summary>
        /// Created once in the constructor and reused for every click, so its state is refreshed
        /// from the fields before each ShowDialog call.
        /// </summary>
        private MusterDialog _md;

        private Color _foreColor = Color.Black;
        /// <summary>
        /// Kept in a private field instead of being passed to the base control, so only OnPaint
        /// uses this colour; it is hidden from designer serialization, so the designer does not
        /// write it into form code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            get { return _foreColor; }
            set
            {
                _foreColor = value;
                this.Invalidate();
            }
        }

        private Color _backColor = Color.White;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get { return _backColor; }
            set
            {
                _backColor = value;
                this.Invalidate();
            }

        }

        private HatchStyle _hatch = HatchStyle.Cross;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HatchStyle Hatch
        {
            get { return _hatch; }
            set
            {
                // The range 0 to 52 matches the defined HatchStyle values; anything outside it,
                // such as a cast integer 60, throws instead of being stored.
                if ((int)value >= __minHatchNr && (int)value <= __maxHatchNr)
                {
                    _hatch = value;
                    this.Invalidate();
                }
                else
                {
                    throw new ArgumentException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Bitte geben Sie eine Musternummer zwischen {0} und {1} an", __minHatchNr, __maxHatchNr));
                }
            }
        }

        /// <summary>
        /// Integer view of the same _hatch field that Hatch uses, with the same range check; for
        /// example, setting 5 stores (HatchStyle)5 and repaints.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int HatchNumber
        {
            get { return (int)_hatch; }
            set
            {
                if (value >= __minHatchNr && value <= __maxHatchNr)
                {
                    _hatch = (System.Drawing.Drawing2D.HatchStyle)value;
                    this.Invalidate();
                }
                else
                {
                    throw new ArgumentException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Bitte geben Sie eine Musternummer zwischen {0} und {1} an", __minHatchNr, __maxHatchNr));
                }
            }
        }

        #region Delegates

        /// <summary>
        /// Raised only after the dialog is confirmed, not when properties are set in code.
        /// </summary>
        public event EventHandler<HatchEventArgs> HatchStyleChangedByUser;

        #endregion

        # region c'tor
        public HatchChooser()
        {
            InitializeComponent();
            // Double buffering, with all painting done in WM_PAINT by the control itself, lets
            // OnPaint draw the full surface without flicker from a separate background erase.
            SetStyle(ControlStyles.DoubleBuffer, true); // Siehe http://support.microsoft.com/kb/314946/de
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            _md = new MusterDialog(_hatch, _foreColor, _backColor);
        }

        # endregion

        #region Constants
        private const int __minHatchNr = 0;
        private const int __maxHatchNr = 52;
        #endregion

        #region Event handlers
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using (HatchBrush hb = new HatchBrush(_hatch, _foreColor, _backColor))
            {
                // Filling from 0,0 to Width and Height covers the whole control, so no base
                // background shows through.
                g.FillRectangle(hb, 0, 0, this.Width, this.Height);
            }
        }

        private void HatchChooser_Click(object sender, EventArgs e)
        {
            // Loading the current values first makes the reused dialog open with this control's
            // state, not with the result of an earlier, possibly cancelled, session.
            _md.Hatch = _hatch;
            _md.Vordergrundfarbe = _foreColor;
            _md.Hintergrundfarbe = _backColor;
            // Any result other than OK leaves the fields untouched and raises no event.
            if (_md.ShowDialog() == DialogResult.OK)
            {
                _hatch = _md.Hatch;
                _foreColor = _md.Vordergrundfarbe;
                _backColor = _md.Hintergrundfarbe;
                this.Invalidate();
                if (HatchStyleChangedByUser != null)
                {
                    // The event arguments take the background colour before the foreground colour.
                    HatchStyleChangedByUser(this, new HatchEventArgs(_backColor, _foreColor, _hatch));
                }
            }
        }
        #endregion

        #region Clean up code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so it stays null and only the base
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HatchChooser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "HatchChooser";
            this.Click += new System.EventHandler(this.HatchChooser_Click);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
