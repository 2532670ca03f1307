/*
 * Shows one check box and two date pickers that together choose a time range for import and
 * export. Start, End and AllTime read and write the child controls directly, so the control keeps
 * no state of its own. Ticking the box greys out both pickers and their labels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Zeitraum für Import und Export: von Start bis End oder, mit AllTime, ohne Grenzen.
    /// </summary>
    public class ImportExportTimeSpan : UserControl
    {
        private CheckBox _cbAllTime;
        private Label _lblStart;
        private DateTimePicker _dtpStart;
        private Label _lblEnd;
        private DateTimePicker _dtpEnd;

        public ImportExportTimeSpan()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hidden keeps the designer from writing the picker's current date into form code. The
        /// short format hides the time of day, but Value still carries it, so callers get whatever
        /// time the picker holds.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime Start
        {
            get { return _dtpStart.Value; }
            set { _dtpStart.Value = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime End
        {
            get { return _dtpEnd.Value; }
            set { _dtpEnd.Value = value; }
        }

        /// <summary>
        /// Alle Einträge; Start und End gelten dann nicht.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllTime
        {
            get { return _cbAllTime.Checked; }
            set { _cbAllTime.Checked = value; }
        }

        /// <summary>
        /// This also runs when AllTime is set from code, because setting Checked raises
        /// CheckedChanged. Greyed-out pickers keep their dates, so unticking brings the old range
        /// back.
        /// </summary>
        private void _cbAllTime_CheckedChanged(object sender, EventArgs e)
        {
            bool enabled = !_cbAllTime.Checked;
            _lblStart.Enabled = enabled;
            _dtpStart.Enabled = enabled;
            _lblEnd.Enabled = enabled;
            _dtpEnd.Enabled = enabled;
        }

        private void InitializeComponent()
        {
            _cbAllTime = new CheckBox();
            _lblStart = new Label();
            _dtpStart = new DateTimePicker();
            _lblEnd = new Label();
            _dtpEnd = new DateTimePicker();
            SuspendLayout();

            // _cbAllTime
            _cbAllTime.AutoSize = true;
            _cbAllTime.Location = new Point(0, 3);
            _cbAllTime.Name = "_cbAllTime";
            _cbAllTime.TabIndex = 0;
            _cbAllTime.Text = "Alle Termine";
            _cbAllTime.CheckedChanged += _cbAllTime_CheckedChanged;

            // _lblStart
            _lblStart.AutoSize = true;
            _lblStart.Location = new Point(120, 5);
            _lblStart.Name = "_lblStart";
            _lblStart.Text = "von";

            // _dtpStart
            _dtpStart.Format = DateTimePickerFormat.Short;
            _dtpStart.Location = new Point(148, 1);
            _dtpStart.Name = "_dtpStart";
            _dtpStart.Size = new Size(96, 20);
            _dtpStart.TabIndex = 1;

            // _lblEnd
            _lblEnd.AutoSize = true;
            _lblEnd.Location = new Point(256, 5);
            _lblEnd.Name = "_lblEnd";
            _lblEnd.Text = "bis";

            // _dtpEnd
            _dtpEnd.Format = DateTimePickerFormat.Short;
            _dtpEnd.Location = new Point(284, 1);
            _dtpEnd.Name = "_dtpEnd";
            _dtpEnd.Size = new Size(96, 20);
            _dtpEnd.TabIndex = 2;

            // ImportExportTimeSpan
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true; // grows to the scaled pickers (Mono's larger font)
            Controls.Add(_cbAllTime);
            Controls.Add(_lblStart);
            Controls.Add(_dtpStart);
            Controls.Add(_lblEnd);
            Controls.Add(_dtpEnd);
            Name = "ImportExportTimeSpan";
            Size = new Size(389, 25);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
