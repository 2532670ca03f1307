using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Farbfeld, das die gewählte Farbe als Hintergrund zeigt. Ein Klick öffnet den Farbdialog;
    /// die gewählte Farbe steht in Farbe und BackColor.
    /// </summary>
    public class ColorChooser : UserControl, IColorChooser
    {
        /// <summary>
        /// Nur nach OK im Farbdialog, nicht beim Setzen im Code.
        /// </summary>
        public event EventHandler<ColorEventArgs> ColorChangedByUser;

        public ColorChooser()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Dieselbe Farbe wie BackColor.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color Farbe
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        private void ColorChooser_Click(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = BackColor;
                dlg.FullOpen = true;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    BackColor = dlg.Color;
                    ColorChangedByUser?.Invoke(this, new ColorEventArgs(dlg.Color));
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // ColorChooser
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Red;
            Cursor = Cursors.Hand;
            Name = "ColorChooser";
            Size = new Size(40, 24);
            Click += ColorChooser_Click;
            ResumeLayout(false);
        }
    }
}
