/*
 * Editor control for a LocationProfile, with a name box, three number fields and a summer-time
 * check box. Assigning a profile copies its values into the controls. Reading the property writes
 * the current control values back into that same object, or into a new one, and returns it.
 * CheckData tests only the name; coordinate limits come from the Minimum and Maximum of the number
 * fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zeitplaner.Business.SunMoonCalc;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Eingabe eines Standortprofils für die Sonnen- und Mondberechnung: Name, Koordinaten,
    /// Zeitzone und Sommerzeit.
    /// </summary>
    public class OptLocationProfile : UserControl
    {
        private LocationProfile _locationProfile;

        private Label _lblName;
        private TextBox _tbName;
        private Label _lblLatitude;
        private NumericUpDown _nudLatitude;
        private Label _lblLongitude;
        private NumericUpDown _nudLongitude;
        private Label _lblTimeZone;
        private NumericUpDown _nudTimeZone;
        private CheckBox _cbSummerTime;

        public OptLocationProfile()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Beim Lesen werden die Eingaben in das gesetzte Profil übernommen, ohne gesetztes Profil
        /// in ein neues.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LocationProfile LocationProfile
        {
            get
            {
                // Before any assignment or after a null one, the first read creates the profile
                // and later reads return that same instance.
                if (_locationProfile == null)
                    _locationProfile = new LocationProfile();
                // The caller's object is changed on every read; the name is stored trimmed, e.g. "
                // Berlin " becomes "Berlin".
                _locationProfile.Name = _tbName.Text.Trim();
                _locationProfile.Latitude = (double)_nudLatitude.Value;
                _locationProfile.Longitude = (double)_nudLongitude.Value;
                _locationProfile.TimeZone = (double)_nudTimeZone.Value;
                _locationProfile.UseSummerTime = _cbSummerTime.Checked;
                return _locationProfile;
            }
            set
            {
                _locationProfile = value;
                // A null value only drops the reference; the controls keep showing what they
                // showed before.
                if (value != null)
                {
                    _tbName.Text = value.Name;
                    // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum and
                    // Maximum, so a latitude of 95 or a time zone of 15 fails here.
                    _nudLatitude.Value = (decimal)value.Latitude;
                    _nudLongitude.Value = (decimal)value.Longitude;
                    _nudTimeZone.Value = (decimal)value.TimeZone;
                    _cbSummerTime.Checked = value.UseSummerTime;
                }
            }
        }

        /// <summary>
        /// Meldet einen fehlenden Namen und liefert dann false.
        /// </summary>
        public bool CheckData()
        {
            // Whitespace-only counts as missing, which matches the trim in the getter.
            if (string.IsNullOrWhiteSpace(_tbName.Text))
            {
                MessageDialog.ShowMissingNameError(this);
                _tbName.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Places a number field in the right-hand column at x=200; decimals and increment set
        /// precision and step, e.g. the time zone has 1 decimal and steps of 0.5.
        /// </summary>
        private static NumericUpDown CreateNumber(int top, decimal min, decimal max, int decimals, decimal increment)
        {
            NumericUpDown nud = new NumericUpDown();
            nud.DecimalPlaces = decimals;
            nud.Increment = increment;
            nud.Location = new Point(200, top);
            nud.Maximum = max;
            nud.Minimum = min;
            nud.Size = new Size(90, 20);
            return nud;
        }

        private static Label CreateLabel(int top, string text)
        {
            Label lbl = new Label();
            lbl.AutoSize = true;
            // Shifted 4 pixels down so the label text lines up with the input in the same row.
            lbl.Location = new Point(8, top + 4);
            lbl.Text = text;
            return lbl;
        }

        /// <summary>
        /// Rows sit at y=12, 48, 80 and 112 with the check box at 148; tab order runs name,
        /// latitude, longitude, time zone, summer time.
        /// </summary>
        private void InitializeComponent()
        {
            _lblName = CreateLabel(12, "Name:");
            _tbName = new TextBox();
            _lblLatitude = CreateLabel(48, "Breitengrad (Nord +, Süd -):");
            _nudLatitude = CreateNumber(48, -90, 90, 4, 0.1m);
            _lblLongitude = CreateLabel(80, "Längengrad (Ost +, West -):");
            _nudLongitude = CreateNumber(80, -180, 180, 4, 0.1m);
            _lblTimeZone = CreateLabel(112, "Zeitzone (Stunden zu UTC):");
            _nudTimeZone = CreateNumber(112, -12, 14, 1, 0.5m);
            _cbSummerTime = new CheckBox();
            SuspendLayout();

            // _tbName
            _tbName.Location = new Point(200, 12);
            _tbName.Name = "_tbName";
            _tbName.Size = new Size(150, 20);
            _tbName.TabIndex = 0;
            _nudLatitude.TabIndex = 1;
            _nudLongitude.TabIndex = 2;
            _nudTimeZone.TabIndex = 3;

            // _cbSummerTime
            _cbSummerTime.AutoSize = true;
            _cbSummerTime.Location = new Point(8, 148);
            _cbSummerTime.Name = "_cbSummerTime";
            _cbSummerTime.TabIndex = 4;
            _cbSummerTime.Text = "Sommerzeit berücksichtigen";

            // OptLocationProfile
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_lblName);
            Controls.Add(_tbName);
            Controls.Add(_lblLatitude);
            Controls.Add(_nudLatitude);
            Controls.Add(_lblLongitude);
            Controls.Add(_nudLongitude);
            Controls.Add(_lblTimeZone);
            Controls.Add(_nudTimeZone);
            Controls.Add(_cbSummerTime);
            Name = "OptLocationProfile";
            Size = new Size(365, 226);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
