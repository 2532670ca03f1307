/*
 * Collects the settings of a weekly recurrence in WinForms controls and exposes them as properties
 * that read and write those controls directly, so the controls hold the only state.
 * InitializeComponent wires each input control to Value_Changed, which raises SchemaChanged. The
 * colour checkbox first goes through its own handler, which enables or disables the colour list.
 * The constructor fills that list from DataContainer.Instance.Farben, behind a placeholder entry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zeitplaner.Business;
using Zeitplaner.Data;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Eingabe einer Wochenfortschreibung (FortschreibungsArt.Irregular): Zeitraum, Wochentage des
    /// Schemas (CheckedDays wie Fortschreibung.Schema: Bit 0 = Montag ... Bit 6 = Sonntag),
    /// Verschiebung je Woche, freie Samstage/Sonntage und optional eine Farbe in der
    /// Jahresansicht. Jede Änderung meldet SchemaChanged.
    /// </summary>
    public class WochenfortDataInput : UserControl
    {
        /// <summary>
        /// Labels for the day checkboxes; their order gives each checkbox its bit in CheckedDays,
        /// so index 0 must stay Monday.
        /// </summary>
        private static readonly string[] __tage = { "Mo", "Di", "Mi", "Do", "Fr", "Sa", "So" };

        private GroupBox _gbDateSpan;
        private Label _lblStart;
        private DateTimePicker _dtpStart;
        private Label _lblEnd;
        private DateTimePicker _dtpEnd;
        private GroupBox _gbDays;
        private CheckBox[] _cbDays;
        private Label _lblMoveDays;
        private NumericUpDown _nudMoveDays;
        private CheckBox _cbSeparateWeeks;
        private CheckBox _cbFixSaturday;
        private CheckBox _cbFixSundays;
        private CheckBox _cbNurBeiFarbe;
        private ComboBox _ddlFarbe;

        public event EventHandler SchemaChanged;

        public WochenfortDataInput()
        {
            // Setting the start values here raises Value_Changed, but nothing can have subscribed
            // to SchemaChanged yet, so nothing is reported.
            InitializeComponent();
            _dtpStart.Value = DateTime.Today;
            _dtpEnd.Value = DateTime.Today.AddYears(1);
            // The placeholder string sits at index 0, so FarbWahl returns null for it and the real
            // colours start at index 1.
            _ddlFarbe.Items.Add("keine Farbe");
            foreach (Farbe farbe in DataContainer.Instance.Farben)
            {
                _ddlFarbe.Items.Add(farbe);
            }
            _ddlFarbe.SelectedIndex = 0;
            // Disabled because NurBeiFarbe starts unchecked; the checkbox handler enables it
            // later.
            _ddlFarbe.Enabled = false;
        }

        #region Eigenschaften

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
        /// Die gewählten Wochentage als Bitmaske, Bit 0 = Montag ... Bit 6 = Sonntag.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CheckedDays
        {
            get
            {
                // Each checked box sets its bit: Monday and Wednesday checked give 1 | 4 = 5.
                int schema = 0;
                for (int tag = 0; tag < 7; tag++)
                {
                    if (_cbDays[tag].Checked)
                        schema |= 1 << tag;
                }
                return schema;
            }
            set
            {
                for (int tag = 0; tag < 7; tag++)
                {
                    // Bits above 6 are ignored; a value of 96 checks only Saturday and Sunday and
                    // clears the other five.
                    _cbDays[tag].Checked = (value & (1 << tag)) != 0;
                }
            }
        }

        /// <summary>
        /// Tage, um die das Schema jede Woche weiterrückt.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MoveDays
        {
            get { return (int)_nudMoveDays.Value; }
            // NumericUpDown rejects values outside -365 to 365 with an
            // ArgumentOutOfRangeException.
            set { _nudMoveDays.Value = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SeparateWeeks
        {
            get { return _cbSeparateWeeks.Checked; }
            set { _cbSeparateWeeks.Checked = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FixSaturday
        {
            get { return _cbFixSaturday.Checked; }
            set { _cbFixSaturday.Checked = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FixSundays
        {
            get { return _cbFixSundays.Checked; }
            set { _cbFixSundays.Checked = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool NurBeiFarbe
        {
            get { return _cbNurBeiFarbe.Checked; }
            set { _cbNurBeiFarbe.Checked = value; }
        }

        /// <summary>
        /// Die Farbe für NurBeiFarbe; null bei "keine Farbe".
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Farbe FarbWahl
        {
            get { return _ddlFarbe.SelectedItem as Farbe; }
            set { _ddlFarbe.SelectedItem = value; }
        }

        #endregion

        /// <summary>
        /// Der Wert wird direkt zu Enabled: false sperrt das Schema einer bestehenden
        /// Fortschreibung, der Zeitraum bleibt änderbar.
        /// </summary>
        public void DisableControlsForExistingFortschreibung(bool enable)
        {
            _gbDays.Enabled = enable;
            _lblMoveDays.Enabled = enable;
            _nudMoveDays.Enabled = enable;
            _cbSeparateWeeks.Enabled = enable;
            _cbFixSaturday.Enabled = enable;
            _cbFixSundays.Enabled = enable;
            _cbNurBeiFarbe.Enabled = enable;
            // The colour list follows both the lock and the checkbox, so unlocking keeps it
            // disabled while NurBeiFarbe is unchecked.
            _ddlFarbe.Enabled = enable && _cbNurBeiFarbe.Checked;
        }

        private void Value_Changed(object sender, EventArgs e)
        {
            // Every input shares this handler and it carries no detail, so subscribers have to
            // read the properties again.
            SchemaChanged?.Invoke(this, EventArgs.Empty);
        }

        private void _cbNurBeiFarbe_CheckedChanged(object sender, EventArgs e)
        {
            // Checking Enabled as well keeps the list disabled when NurBeiFarbe is set from code
            // while the schema is locked.
            _ddlFarbe.Enabled = _cbNurBeiFarbe.Enabled && _cbNurBeiFarbe.Checked;
            Value_Changed(sender, e);
        }

        /// <summary>
        /// Builds the date group, seven day checkboxes 43 pixels apart in _gbDays and the remaining
        /// options, and wires every change event before any value is set from outside.
        /// </summary>
        private void InitializeComponent()
        {
            _gbDateSpan = new GroupBox();
            _lblStart = new Label();
            _dtpStart = new DateTimePicker();
            _lblEnd = new Label();
            _dtpEnd = new DateTimePicker();
            _gbDays = new GroupBox();
            _cbDays = new CheckBox[7];
            _lblMoveDays = new Label();
            _nudMoveDays = new NumericUpDown();
            _cbSeparateWeeks = new CheckBox();
            _cbFixSaturday = new CheckBox();
            _cbFixSundays = new CheckBox();
            _cbNurBeiFarbe = new CheckBox();
            _ddlFarbe = new ComboBox();
            ((ISupportInitialize)_nudMoveDays).BeginInit();
            _gbDateSpan.SuspendLayout();
            _gbDays.SuspendLayout();
            SuspendLayout();

            // _gbDateSpan
            _gbDateSpan.Controls.Add(_lblStart);
            _gbDateSpan.Controls.Add(_dtpStart);
            _gbDateSpan.Controls.Add(_lblEnd);
            _gbDateSpan.Controls.Add(_dtpEnd);
            _gbDateSpan.Location = new Point(4, 4);
            _gbDateSpan.Name = "_gbDateSpan";
            _gbDateSpan.Size = new Size(320, 80);
            _gbDateSpan.TabIndex = 0;
            _gbDateSpan.TabStop = false;
            _gbDateSpan.Text = "Zeitraum";

            _lblStart.AutoSize = true;
            _lblStart.Location = new Point(12, 24);
            _lblStart.Text = "Beginn:";
            _dtpStart.Format = DateTimePickerFormat.Short;
            _dtpStart.Location = new Point(80, 20);
            _dtpStart.Size = new Size(100, 20);
            _dtpStart.TabIndex = 0;
            _dtpStart.ValueChanged += Value_Changed;

            _lblEnd.AutoSize = true;
            _lblEnd.Location = new Point(12, 52);
            _lblEnd.Text = "Ende:";
            _dtpEnd.Format = DateTimePickerFormat.Short;
            _dtpEnd.Location = new Point(80, 48);
            _dtpEnd.Size = new Size(100, 20);
            _dtpEnd.TabIndex = 1;
            _dtpEnd.ValueChanged += Value_Changed;

            // _gbDays
            _gbDays.Location = new Point(4, 92);
            _gbDays.Name = "_gbDays";
            _gbDays.Size = new Size(320, 52);
            _gbDays.TabIndex = 1;
            _gbDays.TabStop = false;
            _gbDays.Text = "Wochentage";
            for (int tag = 0; tag < 7; tag++)
            {
                CheckBox cb = new CheckBox();
                cb.Location = new Point(12 + tag * 43, 22);
                cb.Size = new Size(42, 20);
                cb.TabIndex = tag;
                cb.Text = __tage[tag];
                cb.CheckedChanged += Value_Changed;
                _cbDays[tag] = cb;
                _gbDays.Controls.Add(cb);
            }

            // _lblMoveDays, _nudMoveDays
            _lblMoveDays.AutoSize = true;
            _lblMoveDays.Location = new Point(8, 158);
            _lblMoveDays.Text = "Verschiebung je Woche (Tage):";
            _nudMoveDays.Location = new Point(200, 156);
            _nudMoveDays.Maximum = 365;
            _nudMoveDays.Minimum = -365;
            _nudMoveDays.Size = new Size(60, 20);
            _nudMoveDays.TabIndex = 2;
            _nudMoveDays.ValueChanged += Value_Changed;

            // _cbSeparateWeeks
            _cbSeparateWeeks.AutoSize = true;
            _cbSeparateWeeks.Location = new Point(8, 186);
            _cbSeparateWeeks.TabIndex = 3;
            _cbSeparateWeeks.Text = "Verschiebung bleibt innerhalb der Woche";
            _cbSeparateWeeks.CheckedChanged += Value_Changed;

            // _cbFixSaturday
            _cbFixSaturday.AutoSize = true;
            _cbFixSaturday.Location = new Point(8, 212);
            _cbFixSaturday.TabIndex = 4;
            _cbFixSaturday.Text = "Keine Einträge an Samstagen";
            _cbFixSaturday.CheckedChanged += Value_Changed;

            // _cbFixSundays
            _cbFixSundays.AutoSize = true;
            _cbFixSundays.Location = new Point(8, 238);
            _cbFixSundays.TabIndex = 5;
            _cbFixSundays.Text = "Keine Einträge an Sonntagen";
            _cbFixSundays.CheckedChanged += Value_Changed;

            // _cbNurBeiFarbe
            _cbNurBeiFarbe.AutoSize = true;
            _cbNurBeiFarbe.Location = new Point(8, 270);
            _cbNurBeiFarbe.TabIndex = 6;
            _cbNurBeiFarbe.Text = "Fortschreibung nur bei folgender Farbe in der Jahresansicht";
            _cbNurBeiFarbe.CheckedChanged += _cbNurBeiFarbe_CheckedChanged;

            // _ddlFarbe
            _ddlFarbe.DropDownStyle = ComboBoxStyle.DropDownList;
            _ddlFarbe.Location = new Point(24, 294);
            _ddlFarbe.MaxDropDownItems = 20;
            _ddlFarbe.Size = new Size(288, 21);
            _ddlFarbe.TabIndex = 7;
            _ddlFarbe.SelectedIndexChanged += Value_Changed;

            // WochenfortDataInput
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_gbDateSpan);
            Controls.Add(_gbDays);
            Controls.Add(_lblMoveDays);
            Controls.Add(_nudMoveDays);
            Controls.Add(_cbSeparateWeeks);
            Controls.Add(_cbFixSaturday);
            Controls.Add(_cbFixSundays);
            Controls.Add(_cbNurBeiFarbe);
            Controls.Add(_ddlFarbe);
            Name = "WochenfortDataInput";
            Size = new Size(329, 407);
            ((ISupportInitialize)_nudMoveDays).EndInit();
            _gbDateSpan.ResumeLayout(false);
            _gbDateSpan.PerformLayout();
            _gbDays.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
