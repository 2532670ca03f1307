/*
 * Lets the user choose between showing all entries and a date range, optionally including entries
 * that are only partly valid in that range. It reports each change through DateSpanValidChanged.
 * All four input controls share the ValueChanged handler, which updates which controls are enabled
 * and then raises the event. InitValues sets _initializing, so its own assignments raise nothing.
 * A caller that needs a first report therefore calls SendDateSpanNotification after InitValues.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Zeitraumfilter über einer Datenliste: "alle anzeigen" oder nur die Einträge, die im
    /// Zeitraum von Start bis Ende gültig sind, auf Wunsch auch die nur teilweise gültigen. Jede
    /// Änderung meldet DateSpanValidChanged.
    /// </summary>
    public class DataListDateSpanChooser : UserControl, IDateSpanChooser
    {
        private Label _lblHeader;
        private CheckBox _cbAll;
        private Label _lblStart;
        private DateTimePicker _dtpStart;
        private Label _lblEnde;
        private DateTimePicker _dtpEnde;
        private CheckBox _cbPartialValid;

        /// <summary>
        /// Unterdrückt die Meldungen, während InitValues mehrere Werte setzt.
        /// </summary>
        private bool _initializing;

        public event EventHandler<DateSpanValidEventArgs> DateSpanValidChanged;

        public DataListDateSpanChooser()
        {
            InitializeComponent();
            DataName = "Einträge";
            // Defaults: show all entries, start today, end 30 days from today, partial-validity
            // option visible but unchecked.
            InitValues(true, false, 0, 30, true);
        }

        /// <summary>
        /// Name der gelisteten Daten (z.B. "Farben") für die Beschriftungen.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DataName
        {
            // Setter only. It overwrites the header and both checkbox texts, so Header or
            // TextForPartialValidData set before it are lost.
            set
            {
                _lblHeader.Text = string.Format("{0} anzeigen, die in folgendem Zeitraum gültig sind", value);
                _cbAll.Text = string.Format("Alle {0} anzeigen", value);
                _cbPartialValid.Text = string.Format("Auch {0} anzeigen, die nur teilweise im Zeitraum gültig sind", value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Header
        {
            set { _lblHeader.Text = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TextForPartialValidData
        {
            set { _cbPartialValid.Text = value; }
        }

        /// <summary>
        /// true: alle Einträge, der Zeitraum gilt nicht.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ValidInfinite
        {
            // Setting a different value fires CheckedChanged, so outside InitValues it also raises
            // DateSpanValidChanged.
            get { return _cbAll.Checked; }
            set { _cbAll.Checked = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime Start
        {
            // Both getter and setter drop the time of day. Assigning a different date through the
            // setter raises the event via ValueChanged.
            get { return _dtpStart.Value.Date; }
            set { _dtpStart.Value = value.Date; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime Ende
        {
            get { return _dtpEnde.Value.Date; }
            set { _dtpEnde.Value = value.Date; }
        }

        /// <summary>
        /// Setzt die Anfangswerte, ohne sie zu melden: validInfinite = alle anzeigen, partialValid
        /// = auch teilweise gültige, Start daysBefore Tage vor und Ende daysAfter Tage nach heute,
        /// showPartialValid = die Wahl "teilweise gültig" wird angeboten.
        /// </summary>
        public void InitValues(bool validInfinite, bool partialValid, int daysBefore, int daysAfter, bool showPartialValid)
        {
            // Must be set before the assignments, because each of them can fire ValueChanged.
            _initializing = true;
            _cbAll.Checked = validInfinite;
            _cbPartialValid.Checked = partialValid;
            _cbPartialValid.Visible = showPartialValid;
            // daysBefore is negated, so 0 means today and 30 means 30 days ago. Nothing here
            // orders Start before Ende.
            _dtpStart.Value = DateTime.Today.AddDays(-daysBefore);
            _dtpEnde.Value = DateTime.Today.AddDays(daysAfter);
            // Called directly because ValueChanged returns early while _initializing is true.
            EnableDateControls();
            _initializing = false;
        }

        /// <summary>
        /// Meldet die aktuellen Werte, z.B. zum ersten Füllen der Liste.
        /// </summary>
        public void SendDateSpanNotification()
        {
            // The partial flag is sent even when its checkbox is hidden or disabled.
            DateSpanValidChanged?.Invoke(this, new DateSpanValidEventArgs(ValidInfinite, _cbPartialValid.Checked, Start, Ende));
        }

        private void EnableDateControls()
        {
            // With "all" checked the range does not apply, so the date controls and the partial
            // option are disabled but keep their values.
            bool enabled = !_cbAll.Checked;
            _lblStart.Enabled = enabled;
            _dtpStart.Enabled = enabled;
            _lblEnde.Enabled = enabled;
            _dtpEnde.Enabled = enabled;
            _cbPartialValid.Enabled = enabled;
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            if (_initializing)
                return;
            EnableDateControls();
            SendDateSpanNotification();
        }

        /// <summary>
        /// Both checkboxes and both date pickers are wired to the same ValueChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            _lblHeader = new Label();
            _cbAll = new CheckBox();
            _lblStart = new Label();
            _dtpStart = new DateTimePicker();
            _lblEnde = new Label();
            _dtpEnde = new DateTimePicker();
            _cbPartialValid = new CheckBox();
            SuspendLayout();

            // _lblHeader
            _lblHeader.AutoSize = true;
            _lblHeader.Font = new Font(Font, FontStyle.Bold);
            _lblHeader.Location = new Point(8, 6);
            _lblHeader.Name = "_lblHeader";

            // _cbAll
            _cbAll.AutoSize = true;
            _cbAll.Location = new Point(8, 26);
            _cbAll.Name = "_cbAll";
            _cbAll.TabIndex = 0;
            _cbAll.CheckedChanged += ValueChanged;

            // _lblStart
            _lblStart.AutoSize = true;
            _lblStart.Location = new Point(150, 30);
            _lblStart.Name = "_lblStart";
            _lblStart.Text = "von";

            // _dtpStart
            _dtpStart.Format = DateTimePickerFormat.Short;
            _dtpStart.Location = new Point(178, 26);
            _dtpStart.Name = "_dtpStart";
            _dtpStart.Size = new Size(96, 20);
            _dtpStart.TabIndex = 1;
            _dtpStart.ValueChanged += ValueChanged;

            // _lblEnde
            _lblEnde.AutoSize = true;
            _lblEnde.Location = new Point(282, 30);
            _lblEnde.Name = "_lblEnde";
            _lblEnde.Text = "bis";

            // _dtpEnde
            _dtpEnde.Format = DateTimePickerFormat.Short;
            _dtpEnde.Location = new Point(306, 26);
            _dtpEnde.Name = "_dtpEnde";
            _dtpEnde.Size = new Size(96, 20);
            _dtpEnde.TabIndex = 2;
            _dtpEnde.ValueChanged += ValueChanged;

            // _cbPartialValid
            _cbPartialValid.AutoSize = true;
            _cbPartialValid.Location = new Point(414, 28);
            _cbPartialValid.Name = "_cbPartialValid";
            _cbPartialValid.TabIndex = 3;
            _cbPartialValid.CheckedChanged += ValueChanged;

            // DataListDateSpanChooser
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_lblHeader);
            Controls.Add(_cbAll);
            Controls.Add(_lblStart);
            Controls.Add(_dtpStart);
            Controls.Add(_lblEnde);
            Controls.Add(_dtpEnde);
            Controls.Add(_cbPartialValid);
            Name = "DataListDateSpanChooser";
            Size = new Size(631, 51);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
