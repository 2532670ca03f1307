/*
 * Lets the user choose how much of a repeating series to delete, starting from one of its entries,
 * and hands the choice back through read-only properties; the dialog itself deletes nothing. The
 * constructor fills the question text, presets the date range from this entry to the latest start
 * in the series and sets which controls are enabled. The radio buttons drive
 * EnableDisableControls, and the two ValueChanged handlers keep von no later than bis.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Zeitplaner.Business;

namespace Zeitplaner.WinApp.Dialogs
{
    /// <summary>
    /// Fragt, was von einer Fortschreibung gelöscht wird: nur der Eintrag (DeleteStatus 1), die
    /// Einträge von StartDate bis EndDate (2) oder die ganze Fortschreibung (3). Gelöscht wird
    /// vom Aufrufer (DataHelper), wenn der Dialog mit OK endet.
    /// </summary>
    public class DeleteFortDialog : Form
    {
        private Label _lblText;
        private RadioButton _rdEintrag;
        private RadioButton _rdZeitraum;
        private Label _lblVon;
        private DateTimePicker _dtpVon;
        private Label _lblBis;
        private DateTimePicker _dtpBis;
        private RadioButton _rdAlle;
        private CheckBox _cbSubFortschreibungen;
        private OkCancelPanel _okCancelPanel;

        /// <param name="zeitEintrag">ein Eintrag mit Fortschreibung</param>
        public DeleteFortDialog(ZeitEintrag zeitEintrag)
        {
            InitializeComponent();
            // Fortschreibung is used without a null check, so the entry must belong to a series.
            Fortschreibung fort = zeitEintrag.Fortschreibung;
            _lblText.Text = string.Format(CultureInfo.CurrentCulture,
                "\"{0}\" am {1} gehört zur Fortschreibung \"{2}\". Was möchten Sie löschen?",
                zeitEintrag.Name, zeitEintrag.Start.ToShortDateString(), fort);

            // The range is preset from this entry to the last entry of the series.
            DateTime letzter = zeitEintrag.Start.Date;
            foreach (ZeitEintrag z in fort.ZeitEintraege)
            {
                // Only dates count; if no entry starts later, the range is just this entry's day.
                if (z.Start.Date > letzter)
                    letzter = z.Start.Date;
            }
            // Von is set before Bis, and letzter is never earlier than von, so setting Bis
            // afterwards never pulls von back through its handler.
            _dtpVon.Value = zeitEintrag.Start.Date;
            _dtpBis.Value = letzter;
            // Needed here because _rdEintrag is checked in InitializeComponent before its handler
            // is attached, so no CheckedChanged has run yet.
            EnableDisableControls();
        }

        /// <summary>
        /// 1: nur dieser Eintrag, 2: die Einträge von StartDate bis EndDate, 3: alle Einträge
        /// </summary>
        public int DeleteStatus
        {
            get
            {
                // Falls back to 1 when only the entry button is checked.
                if (_rdZeitraum.Checked)
                    return 2;
                if (_rdAlle.Checked)
                    return 3;
                return 1;
            }
        }

        public DateTime StartDate
        {
            get { return _dtpVon.Value.Date; }
        }

        public DateTime EndDate
        {
            get { return _dtpBis.Value.Date; }
        }

        /// <summary>
        /// auch die untergeordneten Fortschreibungen löschen (nur bei DeleteStatus 2 und 3)
        /// </summary>
        public bool DeleteSubFortschreibungen
        {
            get { return _cbSubFortschreibungen.Checked; }
        }

        private void EnableDisableControls()
        {
            _dtpVon.Enabled = _rdZeitraum.Checked;
            _dtpBis.Enabled = _rdZeitraum.Checked;
            // The dates can be edited only for the range choice; the sub-series box is off only
            // for the single-entry choice.
            _cbSubFortschreibungen.Enabled = !_rdEintrag.Checked;
        }

        /// <summary>
        /// Shared by all three radio buttons; it runs for the button that lost its check as well as
        /// the one that gained it, which does no harm because it only recomputes the enabled state.
        /// </summary>
        private void Auswahl_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableControls();
        }

        /// <summary>
        /// hält Von &lt;= Bis: das jeweils andere Datum wird mitgezogen
        /// </summary>
        private void _dtpVon_ValueChanged(object sender, EventArgs e)
        {
            if (_dtpVon.Value.Date > _dtpBis.Value.Date)
                _dtpBis.Value = _dtpVon.Value;
        }

        private void _dtpBis_ValueChanged(object sender, EventArgs e)
        {
            if (_dtpBis.Value.Date < _dtpVon.Value.Date)
                _dtpVon.Value = _dtpBis.Value;
        }

        private void InitializeComponent()
        {
            _lblText = new Label();
            _rdEintrag = new RadioButton();
            _rdZeitraum = new RadioButton();
            _lblVon = new Label();
            _dtpVon = new DateTimePicker();
            _lblBis = new Label();
            _dtpBis = new DateTimePicker();
            _rdAlle = new RadioButton();
            _cbSubFortschreibungen = new CheckBox();
            _okCancelPanel = new OkCancelPanel();
            SuspendLayout();
            //
            // _lblText
            //
            _lblText.Location = new System.Drawing.Point(12, 10);
            _lblText.Name = "_lblText";
            _lblText.Size = new System.Drawing.Size(336, 44);
            //
            // _rdEintrag
            //
            _rdEintrag.AutoSize = true;
            _rdEintrag.Checked = true;
            _rdEintrag.Location = new System.Drawing.Point(12, 60);
            _rdEintrag.Name = "_rdEintrag";
            _rdEintrag.TabIndex = 0;
            _rdEintrag.Text = "Nur diesen Eintrag";
            _rdEintrag.CheckedChanged += Auswahl_CheckedChanged;
            //
            // _rdZeitraum
            //
            _rdZeitraum.AutoSize = true;
            _rdZeitraum.Location = new System.Drawing.Point(12, 86);
            _rdZeitraum.Name = "_rdZeitraum";
            _rdZeitraum.TabIndex = 1;
            _rdZeitraum.Text = "Alle Einträge im Zeitraum";
            _rdZeitraum.CheckedChanged += Auswahl_CheckedChanged;
            //
            // _lblVon
            //
            _lblVon.AutoSize = true;
            _lblVon.Location = new System.Drawing.Point(30, 115);
            _lblVon.Name = "_lblVon";
            _lblVon.Text = "von";
            //
            // _dtpVon
            //
            _dtpVon.Format = DateTimePickerFormat.Short;
            _dtpVon.Location = new System.Drawing.Point(60, 112);
            _dtpVon.Name = "_dtpVon";
            _dtpVon.Size = new System.Drawing.Size(100, 20);
            _dtpVon.TabIndex = 2;
            _dtpVon.ValueChanged += _dtpVon_ValueChanged;
            //
            // _lblBis
            //
            _lblBis.AutoSize = true;
            _lblBis.Location = new System.Drawing.Point(172, 115);
            _lblBis.Name = "_lblBis";
            _lblBis.Text = "bis";
            //
            // _dtpBis
            //
            _dtpBis.Format = DateTimePickerFormat.Short;
            _dtpBis.Location = new System.Drawing.Point(200, 112);
            _dtpBis.Name = "_dtpBis";
            _dtpBis.Size = new System.Drawing.Size(100, 20);
            _dtpBis.TabIndex = 3;
            _dtpBis.ValueChanged += _dtpBis_ValueChanged;
            //
            // _rdAlle
            //
            _rdAlle.AutoSize = true;
            _rdAlle.Location = new System.Drawing.Point(12, 142);
            _rdAlle.Name = "_rdAlle";
            _rdAlle.TabIndex = 4;
            _rdAlle.Text = "Alle Einträge der Fortschreibung";
            _rdAlle.CheckedChanged += Auswahl_CheckedChanged;
            //
            // _cbSubFortschreibungen
            //
            _cbSubFortschreibungen.AutoSize = true;
            _cbSubFortschreibungen.Location = new System.Drawing.Point(12, 174);
            _cbSubFortschreibungen.Name = "_cbSubFortschreibungen";
            _cbSubFortschreibungen.TabIndex = 5;
            _cbSubFortschreibungen.Text = "Auch untergeordnete Fortschreibungen löschen";
            //
            // _okCancelPanel
            //
            _okCancelPanel.Dock = DockStyle.Bottom;
            _okCancelPanel.Name = "_okCancelPanel";
            _okCancelPanel.ShowHelpBtn = false;
            _okCancelPanel.Size = new System.Drawing.Size(360, 37);
            _okCancelPanel.TabIndex = 6;
            //
            // DeleteFortDialog
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(360, 242);
            Controls.Add(_lblText);
            Controls.Add(_rdEintrag);
            Controls.Add(_rdZeitraum);
            Controls.Add(_lblVon);
            Controls.Add(_dtpVon);
            Controls.Add(_lblBis);
            Controls.Add(_dtpBis);
            Controls.Add(_rdAlle);
            Controls.Add(_cbSubFortschreibungen);
            Controls.Add(_okCancelPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DeleteFortDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Fortschreibung löschen";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
