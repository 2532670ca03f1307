/*
 * A narrow column of three buttons, each of which only raises OnUpDown with an UpDownEventArgs: up
 * sends count -1, down sends +1, and the order button sends count 0 with showInOrder true. The
 * control moves nothing itself, so the subscriber to OnUpDown does the actual reordering or
 * resetting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Knöpfe neben einer Datenliste: den gewählten Eintrag eine Stelle nach oben (Count -1) oder
    /// unten (Count +1) verschieben, oder die Liste wieder in Listenreihenfolge zeigen
    /// (ShowInOrder).
    /// </summary>
    public class VerknuepfungUpDown : UserControl
    {
        private Button _btnUp;
        private Button _btnDown;
        private Button _btnInOrder;
        private ToolTip _toolTip;
        private System.ComponentModel.IContainer components;

        public event EventHandler<UpDownEventArgs> OnUpDown;

        public VerknuepfungUpDown()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Schaltet nur das Verschieben; "in Reihenfolge" bleibt bedienbar, weil es die
        /// Voraussetzung fürs Verschieben wiederherstellt.
        /// </summary>
        public void SetUpDownEnabled(bool enabled)
        {
            _btnUp.Enabled = enabled;
            _btnDown.Enabled = enabled;
        }

        private void RaiseUpDown(int count, bool showInOrder)
        {
            // With no subscriber, the null-conditional call turns a click into a no-op.
            OnUpDown?.Invoke(this, new UpDownEventArgs(count, showInOrder));
        }

        private void _btnUp_Click(object sender, EventArgs e)
        {
            RaiseUpDown(-1, false);
        }

        private void _btnDown_Click(object sender, EventArgs e)
        {
            RaiseUpDown(1, false);
        }

        private void _btnInOrder_Click(object sender, EventArgs e)
        {
            RaiseUpDown(0, true);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the ToolTip created in InitializeComponent, so disposing it disposes
            // the tooltip too.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Buttons sit at y 8, 40 and 80 in a 50 by 300 control, each 28 pixels high.
        /// </summary>
        private void InitializeComponent()
        {
            _btnUp = new Button();
            _btnDown = new Button();
            _btnInOrder = new Button();
            components = new System.ComponentModel.Container();
            _toolTip = new ToolTip(components);
            SuspendLayout();

            // _btnUp
            _btnUp.Location = new Point(6, 8);
            _btnUp.Name = "_btnUp";
            _btnUp.Size = new Size(38, 28);
            _btnUp.TabIndex = 0;
            _btnUp.Text = "▲";
            _btnUp.Click += _btnUp_Click;
            _toolTip.SetToolTip(_btnUp, "Eintrag nach oben verschieben");

            // _btnDown
            _btnDown.Location = new Point(6, 40);
            _btnDown.Name = "_btnDown";
            _btnDown.Size = new Size(38, 28);
            _btnDown.TabIndex = 1;
            _btnDown.Text = "▼";
            _btnDown.Click += _btnDown_Click;
            _toolTip.SetToolTip(_btnDown, "Eintrag nach unten verschieben");

            // _btnInOrder
            _btnInOrder.Location = new Point(6, 80);
            _btnInOrder.Name = "_btnInOrder";
            _btnInOrder.Size = new Size(38, 28);
            _btnInOrder.TabIndex = 2;
            _btnInOrder.Text = "1..n";
            _btnInOrder.Click += _btnInOrder_Click;
            _toolTip.SetToolTip(_btnInOrder, "Liste in ihrer Reihenfolge anzeigen und Suche zurücksetzen");

            // VerknuepfungUpDown
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_btnUp);
            Controls.Add(_btnDown);
            Controls.Add(_btnInOrder);
            Name = "VerknuepfungUpDown";
            Size = new Size(50, 300);
            ResumeLayout(false);
        }
    }
}
