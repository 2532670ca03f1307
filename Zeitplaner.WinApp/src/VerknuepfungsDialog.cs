/*
 * Base form for editing a Verknuepfung: name, description, and a validity that is either unlimited
 * or a date range. A panel of height datenHoehe holds the subclass's own fields. Subclasses load
 * the controls with VerknuepfungAnzeigen. Closing with OK rejects an empty or already used name,
 * then calls the subclass's Speichern, where VerknuepfungUebernehmen can write the common inputs
 * into an object. After that, the DataContainer is told the data changed.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Zeitplaner.Business;
using Zeitplaner.Data;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Gemeinsame Basis von FarbDialog, KategorieDialog und LinkDialog: Name, Beschreibung und
    /// Gültigkeit. Gespeichert wird nur beim Schließen mit OK.
    /// </summary>
    public abstract class VerknuepfungsDialog : Form
    {
        /// <summary>
        /// Controls whether VerknuepfungUebernehmen marks the object as changed.
        /// </summary>
        private readonly bool _neu;

        private Label _lblName;
        private TextBox _tbName;
        private Label _lblDescription;
        private TextBox _tbDescription;
        private Panel _panelDaten;
        private GroupBox _gbValid;
        private RadioButton _rdInfinite;
        private RadioButton _rdFinite;
        private DateTimePicker _dtpStart;
        private Label _lblBis;
        private DateTimePicker _dtpEnd;
        private OkCancelPanel _okCancelPanel;

        /// <param name="neu">true: neues Objekt, das beim Speichern der Liste hinzugefügt wird</param>
        /// <param name="datenHoehe">Höhe des Bereichs für die eigenen Eingaben der Unterklasse</param>
        protected VerknuepfungsDialog(bool neu, int datenHoehe)
        {
            _neu = neu;
            InitializeComponent(datenHoehe);
        }

        protected bool Neu
        {
            get { return _neu; }
        }

        /// <summary>
        /// Bereich zwischen Beschreibung und Gültigkeit für die eigenen Eingaben der Unterklasse
        /// </summary>
        protected Panel DatenPanel
        {
            get { return _panelDaten; }
        }

        /// <summary>
        /// der Name, mit dem das Objekt gespeichert wird
        /// </summary>
        protected string EingegebenerName
        {
            get { return _tbName.Text; }
        }

        /// <summary>
        /// true, wenn schon ein anderes Objekt der Liste so heißt
        /// </summary>
        protected abstract bool NameExistiert(string name);

        /// <summary>
        /// legt das Objekt an bzw. übernimmt die Eingaben, fügt ein neues der Liste hinzu und
        /// meldet die Listenänderung
        /// </summary>
        protected abstract void Speichern();

        protected void VerknuepfungAnzeigen(Verknuepfung v)
        {
            _tbName.Text = v.Name;
            _tbDescription.Text = v.Description;
            // Start is set before End. If the stored start is after the current end, the start
            // handler first pulls End forward, and End then gets its stored value. A stored End
            // before Start is pulled back by the end handler.
            _dtpStart.Value = v.StartDate;
            _dtpEnd.Value = v.EndDate;
            // Both buttons are set explicitly, and EnableDisableDates is called directly, because
            // setting Checked to its current value raises no CheckedChanged.
            _rdInfinite.Checked = v.ValidInfinite;
            _rdFinite.Checked = !v.ValidInfinite;
            EnableDisableDates();
        }

        /// <summary>
        /// schreibt Name, Beschreibung und Gültigkeit in v; ein schon vorhandenes Objekt wird als
        /// geändert markiert
        /// </summary>
        protected void VerknuepfungUebernehmen(Verknuepfung v)
        {
            v.Name = _tbName.Text;
            v.Description = _tbDescription.Text;
            // Dates are written even for unlimited validity, with the time of day cut off.
            v.ValidInfinite = _rdInfinite.Checked;
            v.StartDate = _dtpStart.Value.Date;
            v.EndDate = _dtpEnd.Value.Date;
            if (!_neu)
            {
                v.SetChanged();
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Cancel closes without touching the data.
            if (DialogResult == DialogResult.OK)
            {
                // Setting e.Cancel keeps the form open, and focus goes back to the name field for
                // correction.
                if (string.IsNullOrEmpty(_tbName.Text))
                {
                    MessageDialog.ShowMissingNameError(this);
                    e.Cancel = true;
                    _tbName.Focus();
                    return;
                }
                // Runs only after the empty check, so NameExistiert never sees an empty name.
                if (NameExistiert(_tbName.Text))
                {
                    MessageDialog.ShowErrorText(this, string.Format(CultureInfo.CurrentCulture,
                        "Der Name \"{0}\" ist bereits vergeben. Bitte geben Sie einen anderen Namen ein.", _tbName.Text));
                    e.Cancel = true;
                    _tbName.Focus();
                    return;
                }
                Speichern();
                // Notified only after Speichern has stored the inputs.
                DataContainer.Instance.NotifyDataChanged();
            }
            // The early returns skip this, so a rejected OK raises no Closing event.
            base.OnClosing(e);
        }

        private void EnableDisableDates()
        {
            // With unlimited validity the pickers keep their values but cannot be edited.
            _dtpStart.Enabled = _rdFinite.Checked;
            _dtpEnd.Enabled = _rdFinite.Checked;
        }

        private void _rdFinite_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableDates();
        }

        /// <summary>
        /// hält Start &lt;= Ende: das jeweils andere Datum wird mitgezogen
        /// </summary>
        private void _dtpStart_ValueChanged(object sender, EventArgs e)
        {
            // Only dates are compared. Setting End here fires _dtpEnd_ValueChanged, which then
            // finds no conflict, so the two handlers do not loop.
            if (_dtpStart.Value.Date > _dtpEnd.Value.Date)
                _dtpEnd.Value = _dtpStart.Value;
        }

        private void _dtpEnd_ValueChanged(object sender, EventArgs e)
        {
            // Example: with start 10.03., changing end to 05.03. moves start to 05.03. as well.
            if (_dtpEnd.Value.Date < _dtpStart.Value.Date)
                _dtpStart.Value = _dtpEnd.Value;
        }

        /// <summary>
        /// The height is derived as 72 + datenHoehe + 76 + 8 + 37. With datenHoehe 50 this gives
        /// 243: the group box starts at y 122 and ends at 198, followed by an 8 pixel gap and the
        /// 37 pixel OK panel docked at the bottom.
        /// </summary>
        private void InitializeComponent(int datenHoehe)
        {
            _lblName = new Label();
            _tbName = new TextBox();
            _lblDescription = new Label();
            _tbDescription = new TextBox();
            _panelDaten = new Panel();
            _gbValid = new GroupBox();
            _rdInfinite = new RadioButton();
            _rdFinite = new RadioButton();
            _dtpStart = new DateTimePicker();
            _lblBis = new Label();
            _dtpEnd = new DateTimePicker();
            _okCancelPanel = new OkCancelPanel();
            _gbValid.SuspendLayout();
            SuspendLayout();
            //
            // _lblName
            //
            _lblName.Name = "_lblName";
            _lblName.AutoSize = true;
            _lblName.Location = new System.Drawing.Point(12, 15);
            _lblName.Text = "Name";
            //
            // _tbName
            //
            _tbName.Name = "_tbName";
            _tbName.Location = new System.Drawing.Point(100, 12);
            _tbName.Size = new System.Drawing.Size(248, 20);
            _tbName.TabIndex = 0;
            //
            // _lblDescription
            //
            _lblDescription.Name = "_lblDescription";
            _lblDescription.AutoSize = true;
            _lblDescription.Location = new System.Drawing.Point(12, 43);
            _lblDescription.Text = "Beschreibung";
            //
            // _tbDescription
            //
            _tbDescription.Name = "_tbDescription";
            _tbDescription.Location = new System.Drawing.Point(100, 40);
            _tbDescription.Size = new System.Drawing.Size(248, 20);
            _tbDescription.TabIndex = 1;
            //
            // _panelDaten
            //
            _panelDaten.Name = "_panelDaten";
            _panelDaten.Location = new System.Drawing.Point(0, 68);
            _panelDaten.Size = new System.Drawing.Size(360, datenHoehe);
            _panelDaten.TabIndex = 2;
            //
            // _gbValid
            //
            _gbValid.Name = "_gbValid";
            _gbValid.Controls.Add(_rdInfinite);
            _gbValid.Controls.Add(_rdFinite);
            _gbValid.Controls.Add(_dtpStart);
            _gbValid.Controls.Add(_lblBis);
            _gbValid.Controls.Add(_dtpEnd);
            _gbValid.Location = new System.Drawing.Point(12, 72 + datenHoehe);
            _gbValid.Size = new System.Drawing.Size(336, 76);
            _gbValid.TabIndex = 3;
            _gbValid.TabStop = false;
            _gbValid.Text = "Gültigkeit";
            //
            // _rdInfinite
            //
            _rdInfinite.Name = "_rdInfinite";
            _rdInfinite.AutoSize = true;
            _rdInfinite.Checked = true;
            _rdInfinite.Location = new System.Drawing.Point(12, 20);
            _rdInfinite.TabIndex = 0;
            _rdInfinite.Text = "unbeschränkt gültig";
            //
            // _rdFinite
            //
            _rdFinite.Name = "_rdFinite";
            _rdFinite.AutoSize = true;
            _rdFinite.Location = new System.Drawing.Point(12, 47);
            _rdFinite.TabIndex = 1;
            _rdFinite.Text = "gültig vom";
            _rdFinite.CheckedChanged += _rdFinite_CheckedChanged;
            //
            // _dtpStart
            //
            _dtpStart.Name = "_dtpStart";
            _dtpStart.Enabled = false;
            _dtpStart.Format = DateTimePickerFormat.Short;
            _dtpStart.Location = new System.Drawing.Point(110, 45);
            _dtpStart.Size = new System.Drawing.Size(96, 20);
            _dtpStart.TabIndex = 2;
            _dtpStart.ValueChanged += _dtpStart_ValueChanged;
            //
            // _lblBis
            //
            _lblBis.Name = "_lblBis";
            _lblBis.AutoSize = true;
            _lblBis.Location = new System.Drawing.Point(212, 49);
            _lblBis.Text = "bis";
            //
            // _dtpEnd
            //
            _dtpEnd.Name = "_dtpEnd";
            _dtpEnd.Enabled = false;
            _dtpEnd.Format = DateTimePickerFormat.Short;
            _dtpEnd.Location = new System.Drawing.Point(234, 45);
            _dtpEnd.Size = new System.Drawing.Size(96, 20);
            _dtpEnd.TabIndex = 3;
            _dtpEnd.ValueChanged += _dtpEnd_ValueChanged;
            //
            // _okCancelPanel
            //
            _okCancelPanel.Name = "_okCancelPanel";
            _okCancelPanel.Dock = DockStyle.Bottom;
            _okCancelPanel.ShowHelpBtn = false;
            _okCancelPanel.Size = new System.Drawing.Size(360, 37);
            _okCancelPanel.TabIndex = 4;
            //
            // VerknuepfungsDialog
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(360, 72 + datenHoehe + 76 + 8 + 37);
            Controls.Add(_lblName);
            Controls.Add(_tbName);
            Controls.Add(_lblDescription);
            Controls.Add(_tbDescription);
            Controls.Add(_panelDaten);
            Controls.Add(_gbValid);
            Controls.Add(_okCancelPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            _gbValid.ResumeLayout(false);
            _gbValid.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
