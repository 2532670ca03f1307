/*
 * A year picker with a bold label above a NumericUpDown limited to 1583 through 9998. It starts at
 * the current year and raises YearChanged with the whole-number year on every value change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Jahresauswahl über einer Datenliste; beginnt mit dem aktuellen Jahr und meldet jede
    /// Änderung mit YearChanged.
    /// </summary>
    public class DataListYearChooser : UserControl
    {
        private Label _lblHeader;
        private NumericUpDown _nudYear;

        public event EventHandler<YearEventArgs> YearChanged;

        public DataListYearChooser()
        {
            InitializeComponent();
            // The start year is set before the handler is attached, so creating the control raises
            // no YearChanged.
            _nudYear.Value = DateTime.Now.Year;
            _nudYear.ValueChanged += _nudYear_ValueChanged;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string HeaderText
        {
            set { _lblHeader.Text = value; }
        }

        private void _nudYear_ValueChanged(object sender, EventArgs e)
        {
            YearChanged?.Invoke(this, new YearEventArgs((int)_nudYear.Value));
        }

        private void InitializeComponent()
        {
            _lblHeader = new Label();
            _nudYear = new NumericUpDown();
            ((ISupportInitialize)_nudYear).BeginInit();
            SuspendLayout();

            // _lblHeader
            _lblHeader.AutoSize = true;
            _lblHeader.Font = new Font(Font, FontStyle.Bold);
            _lblHeader.Location = new Point(8, 6);
            _lblHeader.Name = "_lblHeader";
            _lblHeader.Text = "Jahr";

            // _nudYear
            _nudYear.Location = new Point(8, 26);
            _nudYear.Maximum = 9998;
            _nudYear.Minimum = 1583;
            _nudYear.Name = "_nudYear";
            _nudYear.Size = new Size(64, 20);
            _nudYear.TabIndex = 0;

            // DataListYearChooser
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_lblHeader);
            Controls.Add(_nudYear);
            Name = "DataListYearChooser";
            Size = new Size(400, 56);
            ((ISupportInitialize)_nudYear).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
