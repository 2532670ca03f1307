/*
 * A fixed-size dialog with a caption, one DateTimePicker and an OK/Cancel panel docked at the
 * bottom. The caller sets the title, caption and display format in the constructor and reads Date
 * afterwards.
 */
using System;
using System.Windows.Forms;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Fragt ein Datum ab; das Format der Eingabe bestimmt der Aufrufer (z.B. "MM.yyyy" für einen
    /// Monat)
    /// </summary>
    public class DateDialog : Form
    {
        private Label _lblText;
        private DateTimePicker _dtpDate;
        private OkCancelPanel _okCancelPanel;

        /// <param name="title">Fenstertitel</param>
        /// <param name="text">Text über der Eingabe</param>
        /// <param name="dateFormat">Anzeigeformat der Eingabe (DateTimePicker.CustomFormat)</param>
        public DateDialog(string title, string text, string dateFormat)
        {
            InitializeComponent();
            Text = title;
            _lblText.Text = text;
            // The format takes effect because InitializeComponent sets Format to Custom; with
            // "MM.yyyy" only the month and year are shown.
            _dtpDate.CustomFormat = dateFormat;
        }

        /// <summary>
        /// das gewählte Datum (ohne Uhrzeit)
        /// </summary>
        public DateTime Date
        {
            // Value.Date drops the time of day, so 14:30 on a day becomes midnight of that day.
            get { return _dtpDate.Value.Date; }
        }

        private void InitializeComponent()
        {
            _lblText = new Label();
            _dtpDate = new DateTimePicker();
            _okCancelPanel = new OkCancelPanel();
            SuspendLayout();
            //
            // _lblText
            //
            _lblText.Name = "_lblText";
            _lblText.AutoSize = true;
            _lblText.Location = new System.Drawing.Point(12, 14);
            //
            // _dtpDate
            //
            _dtpDate.Name = "_dtpDate";
            _dtpDate.Format = DateTimePickerFormat.Custom;
            _dtpDate.Location = new System.Drawing.Point(12, 36);
            _dtpDate.Size = new System.Drawing.Size(120, 20);
            _dtpDate.TabIndex = 0;
            //
            // _okCancelPanel
            //
            _okCancelPanel.Name = "_okCancelPanel";
            _okCancelPanel.Dock = DockStyle.Bottom;
            _okCancelPanel.ShowHelpBtn = false;
            _okCancelPanel.Size = new System.Drawing.Size(300, 37);
            _okCancelPanel.TabIndex = 1;
            //
            // DateDialog
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(300, 106);
            Controls.Add(_lblText);
            Controls.Add(_dtpDate);
            Controls.Add(_okCancelPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DateDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
