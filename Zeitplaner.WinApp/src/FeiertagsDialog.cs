/*
 * A modal WinForms dialog for entering one holiday or special day. Load fills every list and
 * default in startwerte_eintragen, and daten_eintragen then copies in the stored values of an
 * existing entry. The type combo decides which calculation inputs are shown. On OK, OnClosing
 * validates the inputs, writes them into the entry and pushes it into the shared
 * DataContainer.Instance lists. _isSpecialDay must be settled before Load, through the bool
 * constructor, the entry constructor or the property, because it picks the offered types, the
 * reference-day list, the help page, the class created and the target list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Zeitplaner.Business;
using Zeitplaner.Business.CalendarCalc;
using Zeitplaner.Data;

namespace Zeitplaner.WinApp
{
	/// <summary>
	/// Dialog that creates or edits one Feiertag or SpecialDay. Changes are written back and the
	/// shared lists are notified only when it closes with OK.
	/// </summary>
	public class FeiertagsDialog : Form
	{
		/// <summary>
		/// Only updates texts. The type list and the reference combo are built once during Load, so
		/// setting this after Load leaves them as built for the old value.
		/// </summary>
		public bool IsSpecialDay
		{
			get { return _isSpecialDay;}
			set
			{
			    _isSpecialDay = value;
		        // neu stays true unless the entry constructor ran, so the edit titles appear only
		        // when this is set on a dialog built from an existing entry.
		        if (neu)
                {
                    if (_isSpecialDay)
                        Text = @"Neuen besonderen Tag anlegen";
                    else
                        Text = @"Neuen Feiertag anlegen";
                }
                else
                {
                    if (_isSpecialDay)
                        Text = @"Besonderen Tag bearbeiten";
                    else
                        Text = @"Feiertag bearbeiten";
                }

			    if (_isSpecialDay)
			    {
			        _checkbArbeitsfrei.Text = @"Besonderer Tag ist arbeitsfrei";
			        _checkbAnzeigen.Text = @"Besonderen Tag anzeigen";
			        _lblBasicDay.Text = @"Bezugstag";
			    }
			    else
			    {
                    _checkbArbeitsfrei.Text = @"Feiertag ist arbeitsfrei";
                    _checkbAnzeigen.Text = @"Feiertag anzeigen";
                    _lblBasicDay.Text = @"Bezugsfeiertag";
			    }
			}
		}

		/// <summary>
		/// Null for a new entry until OnClosing creates it. For an edit it is the caller's own
		/// instance, and OK changes that instance in place.
		/// </summary>
		private Feiertag _feiertag = null;

		/// <summary>
		/// Decides whether OK creates and adds a new entry or only updates and reports _feiertag.
		/// </summary>
		private bool neu = true;

	    private bool _isSpecialDay = false;

		private GroupBox groupBox1;
		private TextBox _tbName;
		private Label _lblName;
		private GroupBox groupBox2;
		private ComboBox _comboArt;
		private Label _lblPreNameColor;
		private GroupBox groupBox3;
		private Label _lblArt;
		private Label _lblCount;
		private ComboBox _comboMonth;
		private Label _lblMonth;
		private ComboBox _comboWeekDay;
		private Label _lblWeeDay;
		private Label label11;
		private Label label10;
		private RadioButton _rdFinite;
		private CheckBox _checkbAnzeigen;
		private CheckBox _checkbArbeitsfrei;
		private ColorChooser colorChooser1;
		private DateTimePicker _dtpDatum;
		private Label _lblDatum;
		private OkCancelPanel OkCancelPanel1;
		private ComboBox _comboBasicDay;
		private Label _lblBasicDay;
		private RadioButton _rdInfinite;
		private NumericUpDown _upDownCount;
		private NumericUpDown _upDownEnd;
		private NumericUpDown _upDownStart;
		IContainer components = null;

		public FeiertagsDialog()
		{
			InitializeComponent();
		}

        public FeiertagsDialog(bool isSpecialDay) : this()
        {
            IsSpecialDay = isSpecialDay;
        }

		/// <summary>
		/// The kind is taken from the runtime type, so any SpecialDay, including a subclass, is
		/// edited as a special day. The field is written directly and the texts set here.
		/// </summary>
		public FeiertagsDialog(Feiertag feiertag) : this()
		{
			this._feiertag = feiertag;
			neu = false;
			_isSpecialDay = feiertag is SpecialDay;
		    if (feiertag is SpecialDay)
		    {
                Text = @"Besonderen Tag bearbeiten";
		        _checkbArbeitsfrei.Text = @"Besonderer Tag ist arbeitsfrei";
		        _checkbAnzeigen.Text = @"Besonderen Tag anzeigen";
		        _lblBasicDay.Text = @"Bezugstag";
		    }
		    else
		    {
                Text = @"Feiertag bearbeiten";
                _checkbArbeitsfrei.Text = @"Feiertag ist arbeitsfrei";
                _checkbAnzeigen.Text = @"Feiertag anzeigen";
                _lblBasicDay.Text = @"Bezugsfeiertag";
		    }
		}

		/// <summary>
		/// Raised once when the form is first shown, after the constructors. Every control already
		/// exists then and _isSpecialDay is final.
		/// </summary>
		private void FeiertagsDialog_Load(object sender, EventArgs e)
		{
			OkCancelPanel1.HelpBtnClicked += OkCancelPanel1_HelpBtnClicked;

			// Defaults and list items must be filled first. daten_eintragen then overwrites them
			// with the stored values and selects among those items.
			startwerte_eintragen();

			daten_eintragen();

			// Without the extra version, calculation and validity cannot be edited. Existing
			// entries can still change name, colour and flags.
			groupBox2.Enabled = RegistrationInfo.IsExtraVersion;
			groupBox3.Enabled = RegistrationInfo.IsExtraVersion;
			groupBox2.Visible = RegistrationInfo.IsExtraVersion;
			groupBox3.Visible = RegistrationInfo.IsExtraVersion;

			// Setting DialogResult closes the modal form. Because the result is not OK, OnClosing
			// saves nothing.
			if (neu && !RegistrationInfo.IsExtraVersion)
			{ 
				// Wenn kein Extra und neuer Eintrag, neuen Eintrag schliessen.
				DialogResult = DialogResult.Cancel;
			}
		}

		/// <summary>
		/// The page depends on the kind of entry, not on the selected type.
		/// </summary>
		private void OkCancelPanel1_HelpBtnClicked(object sender, EventArgs e)
		{
		    if (IsSpecialDay)
                Helper.ShowHelp(this, "daten/specialdaydialog.html");
		    else
                Helper.ShowHelp(this, "daten/feiertagsdialog.html");
		}

		/// <summary>
		/// Runs before daten_eintragen for new and edited entries alike, so every combo has items
		/// and a selection before stored values are applied.
		/// </summary>
		private void startwerte_eintragen()
		{
			// Enum.GetValues returns one element per named member, so aliases with the same value
			// would repeat. Distinct keeps one item per value.
			foreach (HolidayType type in Enum.GetValues(typeof(HolidayType)).Cast<HolidayType>().Distinct())
			{
                // && binds tighter than ||. Special days offer every type except
                // SonstoerungInklPuffer. Holidays offer every type except the four Rollende types.
                if (_isSpecialDay && type != HolidayType.SonstoerungInklPuffer
                    || !_isSpecialDay && type != HolidayType.RollendeSonstoerung 
                    && type != HolidayType.RollendeSonstoerungInklPuffer
                    && type != HolidayType.RollendeWiederholungssperrzeit
                    && type != HolidayType.RollendeWiederholungssperrzeitInklPuffer)
				    _comboArt.Items.Add(new HolidayTypeItem(type, _isSpecialDay));
			}
		    // This raises SelectedIndexChanged, which sets which inputs are visible for the first
		    // type.
		    _comboArt.SelectedIndex = 0;

			_comboWeekDay.Items.AddRange(DateTimeFormatInfo.CurrentInfo.DayNames);
			// DayNames starts with Sunday. Moving it to the end makes index 0 Monday, and the
			// index is cast straight to TagDerWoche on load and save, so the order must match that
			// enum.
			_comboWeekDay.Items.RemoveAt(0);
			_comboWeekDay.Items.Add(DateTimeFormatInfo.CurrentInfo.DayNames[0]); // Den Sonntag ganz ans Ende setzen
			_comboWeekDay.SelectedIndex = 0;

			// Index 0 is the first month. Saving stores SelectedIndex + 1 as ImMonat.
			_comboMonth.Items.AddRange(DateTimeFormatInfo.CurrentInfo.MonthNames);
			_comboMonth.SelectedIndex = 0;

		    if (_isSpecialDay)
		    {
                // Reference days come only from the same list as the edited kind. When editing,
                // the entry itself is among them.
                foreach (Feiertag f in DataContainer.Instance.SpecialDays)
                    _comboBasicDay.Items.Add(f);
		    }
		    else
		    {
                foreach (Feiertag f in DataContainer.Instance.Feiertage)
                    _comboBasicDay.Items.Add(f);
		    }
            // With no entries nothing is selected, so the reference day read later is null.
            if (_comboBasicDay.Items.Count > 0)
                _comboBasicDay.SelectedIndex = 0;

			// Raises CheckedChanged, which disables the year spinners while the entry is
			// unlimited.
			_rdInfinite.Checked = true;
			// The entry starts unlimited with both year spinners disabled.
			_rdFinite.Checked = false;

			// Start is set first. Its handler raises the end value so that start never exceeds
			// end.
			_upDownStart.Value = DateTime.Now.Year;
			_upDownEnd.Value = DateTime.Now.Year;

			_checkbAnzeigen.Checked = true;
		}

		/// <summary>
		/// Does nothing for a new entry, which keeps the defaults from startwerte_eintragen.
		/// </summary>
		private void daten_eintragen()
		{
			if (_feiertag != null)
			{
				_tbName.Text = _feiertag.Name;
				// The colour is read back from BackColor on save, so load and save use the same
				// property.
				colorChooser1.BackColor = _feiertag.BackColor;
                _checkbArbeitsfrei.Checked = _feiertag.Arbeitsfrei;
				_checkbAnzeigen.Checked = _feiertag.Anzeigen;

				// The combo finds this new instance through Equals, so the selection only takes
				// effect if HolidayTypeItem compares by value.
				_comboArt.SelectedItem = new HolidayTypeItem(_feiertag.Feiertagsart, _isSpecialDay);

				// An unset date (MinValue) falls back to today, since the picker cannot show dates
				// that early.
				if (_feiertag.Datum.Date != DateTime.MinValue)
				{
					_dtpDatum.Value = _feiertag.Datum;
				}
				else
				{
					_dtpDatum.Value = DateTime.Now.Date;
				}

				// Relies on the combo order built in startwerte_eintragen, Monday at index 0 and
				// Sunday last.
				_comboWeekDay.SelectedIndex = (int) _feiertag.Wochentag;

				// ImMonat is 1-based and the combo index is 0-based, e.g. March is 3 and index 2.
				_comboMonth.SelectedIndex = _feiertag.ImMonat - 1;

				// NumericUpDown.Value throws outside Minimum..Maximum. Out-of-range stored values
				// keep the defaults instead.
				if (_feiertag.Anzahl >= _upDownCount.Minimum && _feiertag.Anzahl <= _upDownCount.Maximum)
					_upDownCount.Value = _feiertag.Anzahl;

				if (_feiertag.BezugsFeiertag != null)
				{
					_comboBasicDay.SelectedItem = _feiertag.BezugsFeiertag;
				}

				// Setting the radios raises CheckedChanged, so the year spinners are enabled or
				// disabled to match the stored flag.
				_rdInfinite.Checked = _feiertag.Unbegrenzt;
				_rdFinite.Checked = !_feiertag.Unbegrenzt;
				// Start is written before end. With both spinners at the current year Y, a stored
				// start of Y+5 first lifts end to Y+5, and then the stored end is applied. A
				// stored start below Y changes nothing until the end value is set.
				if (_feiertag.Startjahr >= _upDownStart.Minimum && _feiertag.Startjahr <= _upDownStart.Maximum)
					_upDownStart.Value = _feiertag.Startjahr;
				if (_feiertag.Endjahr >= _upDownEnd.Minimum && _feiertag.Endjahr <= _upDownEnd.Maximum)
					_upDownEnd.Value = _feiertag.Endjahr;
			}
		}

		/// <summary>
		/// Each type shows only the inputs its calculation reads. The four reference types show
		/// count and reference day, and the two weekday-relative-to-holiday types also show the
		/// weekday. Hidden inputs still keep their values and are saved anyway.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (((HolidayTypeItem)_comboArt.SelectedItem).HolidayType)
			{
				case HolidayType.EinzelnerTag:
					_lblDatum.Visible = true;
					_lblWeeDay.Visible = false;
					_lblMonth.Visible = false;
					_lblCount.Visible = false;
					_lblBasicDay.Visible = false;
					_dtpDatum.Visible = true;
					_comboWeekDay.Visible = false;
					_comboMonth.Visible = false;
					_upDownCount.Visible = false;
					_comboBasicDay.Visible = false;
					break;

				case HolidayType.NterWochentag:
					_lblDatum.Visible = false;
					_lblWeeDay.Visible = true;
					_lblMonth.Visible = true;
					_lblCount.Visible = true;
					_lblBasicDay.Visible = false;
					_dtpDatum.Visible = false;
					_comboWeekDay.Visible = true;
					_comboMonth.Visible = true;
					_upDownCount.Visible = true;
					_comboBasicDay.Visible = false;
					break;

				case HolidayType.NTageNach:
					_lblDatum.Visible = false;
					_lblWeeDay.Visible = false;
					_lblMonth.Visible = false;
					_lblCount.Visible = true;
					_lblBasicDay.Visible = true;
					_dtpDatum.Visible = false;
					_comboWeekDay.Visible = false;
					_comboMonth.Visible = false;
					_upDownCount.Visible = true;
					_comboBasicDay.Visible = true;
					break;

				case HolidayType.NTageVor:
					_lblDatum.Visible = false;
					_lblWeeDay.Visible = false;
					_lblMonth.Visible = false;
					_lblCount.Visible = true;
					_lblBasicDay.Visible = true;
					_dtpDatum.Visible = false;
					_comboWeekDay.Visible = false;
					_comboMonth.Visible = false;
					_upDownCount.Visible = true;
					_comboBasicDay.Visible = true;
					break;

				case HolidayType.NterWochentagImMonatVor:
					_lblDatum.Visible = false;
					_lblWeeDay.Visible = true;
					_lblMonth.Visible = true;
					_lblCount.Visible = true;
					_lblBasicDay.Visible = false;
					_dtpDatum.Visible = false;
					_comboWeekDay.Visible = true;
					_comboMonth.Visible = true;
					_upDownCount.Visible = true;
					_comboBasicDay.Visible = false;
					break;

				case HolidayType.NterWochentagVorFeiertag:
					_lblDatum.Visible = false;
					_lblWeeDay.Visible = true;
					_lblMonth.Visible = false;
					_lblCount.Visible = true;
					_lblBasicDay.Visible = true;
					_dtpDatum.Visible = false;
					_comboWeekDay.Visible = true;
					_comboMonth.Visible = false;
					_upDownCount.Visible = true;
					_comboBasicDay.Visible = true;
					break;

				case HolidayType.NterWochentagNachFeiertag:
					_lblDatum.Visible = false;
					_lblWeeDay.Visible = true;
					_lblMonth.Visible = false;
					_lblCount.Visible = true;
					_lblBasicDay.Visible = true;
					_dtpDatum.Visible = false;
					_comboWeekDay.Visible = true;
					_comboMonth.Visible = false;
					_upDownCount.Visible = true;
					_comboBasicDay.Visible = true;
					break;

                case HolidayType.SonstoerungInklPuffer:
                case HolidayType.RollendeSonstoerung:
                case HolidayType.RollendeSonstoerungInklPuffer:
                case HolidayType.RollendeWiederholungssperrzeit:
                case HolidayType.RollendeWiederholungssperrzeitInklPuffer:
					_lblDatum.Visible = false;
					_lblWeeDay.Visible = false;
					_lblMonth.Visible = false;
					_lblCount.Visible = false;
					_lblBasicDay.Visible = false;
					_dtpDatum.Visible = false;
					_comboWeekDay.Visible = false;
					_comboMonth.Visible = false;
					_upDownCount.Visible = false;
					_comboBasicDay.Visible = false;
					break;

				// The date label and picker keep their previous visibility here.
				default:
					_lblWeeDay.Visible = false;
					_lblMonth.Visible = false;
					_lblCount.Visible = false;
					_lblBasicDay.Visible = false;
					_comboWeekDay.Visible = false;
					_comboMonth.Visible = false;
					_upDownCount.Visible = false;
					_comboBasicDay.Visible = false;
					break;

			}
		}

		/// <summary>
		/// Both radio buttons raise this. It reads only _rdFinite, so the result is the same
		/// whichever one fired.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, EventArgs e)
		{
			_upDownStart.Enabled = _rdFinite.Checked;
			_upDownEnd.Enabled = _rdFinite.Checked;
		}

		/// <summary>
		/// Teste, ob der Feiertag sauber im Jahr berechnet wird
		/// </summary>
		private bool CheckDayInCorrectYear(int anzahl, int startj, int endj)
		{
			// Builds a throwaway Feiertag from the current inputs, so the edited entry stays
			// unchanged if the check fails.
			HolidayType type = ((HolidayTypeItem)_comboArt.SelectedItem).HolidayType;
			// Like OnClosing, the reference day is read only for types that use one, so a hidden
			// selection in the combo does not reach the test.
			Feiertag bezugstag = null;
			if (CheckIsWithRefHoliday(type))
			{
				bezugstag = (Feiertag)_comboBasicDay.SelectedItem;
			}
            // Every input is copied, including hidden ones, so the test sees the same data that OK
            // would save.
            Feiertag f = new Feiertag(_tbName.Text);
			f.Feiertagsart = type;
			f.Anzahl = anzahl;
			f.ImMonat = _comboMonth.SelectedIndex + 1;
			f.Wochentag = (TagDerWoche)_comboWeekDay.SelectedIndex;
			f.BezugsFeiertag = bezugstag;
			f.Datum = _dtpDatum.Value;
			f.BackColor = colorChooser1.BackColor;
            f.Unbegrenzt = _rdInfinite.Checked;
			f.Startjahr = startj;
			f.Endjahr = endj;
			f.Arbeitsfrei = _checkbArbeitsfrei.Checked;
			f.Anzeigen = _checkbAnzeigen.Checked;
            // For unlimited entries, 2000 serves as a sample year. Otherwise the start year is
            // used. The entry is rejected if its computed date leaves that year, e.g. "N days
            // after" a late-December day with count 30.
            int pruefJahr = 2000;
            // For a limited entry the start year is the year checked.
            if (!f.Unbegrenzt)
                pruefJahr = f.Startjahr;

            // Passes only when the date computed for pruefJahr falls in that same year.
            return (f.FeiertagsDatum(pruefJahr).Year == pruefJahr);
		}

		#region OnClosing

		/// <summary>
		/// Checks run in order and stop at the first failure. Each cancels the close and focuses
		/// the field to correct, so nothing is saved until all pass.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			// Runs on every close, including Cancel, the window button and the cancel set in Load.
			// Only an OK result validates and saves. Any other result closes without touching
			// data.
			if (this.DialogResult == DialogResult.OK)
			{
				HolidayType type = ((HolidayTypeItem)_comboArt.SelectedItem).HolidayType;
				Feiertag bezugstag = null;

				if (CheckIsWithRefHoliday(type))
				{
					bezugstag = (Feiertag)_comboBasicDay.SelectedItem;
				}

				// The spinners hold whole numbers in their ranges, 1 to 999 for the count and 1 to
				// 9999 for the years, so these casts lose nothing.
				int anzahl = (int) _upDownCount.Value;
				int startj = (int) _upDownStart.Value;
				int endj = (int) _upDownEnd.Value;


				// Only an empty name is rejected. A name of spaces passes.
				if (string.IsNullOrEmpty(_tbName.Text))
				{
					MessageDialog.ShowMissingNameError(this);
					e.Cancel = true;
					_tbName.Focus();
					return;
				}

				if (!Feiertag.CheckYearSpan(bezugstag, startj, endj))
				{
					MessageDialog.ShowErrorBezugsfeiertagYearSpan(this);
					e.Cancel = true;
					_upDownStart.Focus();
					return;
				}

				// For a new entry _feiertag is still null here, since the entry is created only
				// after all checks pass.
				if (!Feiertag.CheckCircularHierarchy(type, _feiertag, bezugstag))
				{
					MessageDialog.ShowErrorCircularBezugsfeiertag(this);
					e.Cancel = true;
					_comboBasicDay.Focus();
					return;
				}

				// Focus goes to the reference combo whatever caused the failure, even for types
				// that hide it.
				if (!CheckDayInCorrectYear(anzahl, startj, endj))
				{
					MessageDialog.ShowErrorCalculationFeiertag(this);
					e.Cancel = true;
					_comboBasicDay.Focus();
					return;
				}

				// A new entry is created only after every check has passed, so a cancelled close
				// leaves no half-built object behind.
				if (neu)
				{
				    if (_isSpecialDay)
                        _feiertag = new SpecialDay(_tbName.Text);
				    else
					    _feiertag = new Feiertag(_tbName.Text);
				}
				// From here on an edited entry is changed in place on the shared instance, and
				// other holders of the same reference see the values at once.
				_feiertag.Name = _tbName.Text;
				_feiertag.Feiertagsart = type;
				_feiertag.Anzahl = anzahl;
				_feiertag.ImMonat = _comboMonth.SelectedIndex + 1;
				_feiertag.Wochentag = (TagDerWoche)_comboWeekDay.SelectedIndex;
				// Types without a reference day clear it, so no leftover link remains from an
				// earlier type.
				if (CheckIsWithRefHoliday(_feiertag.Feiertagsart))
				{
					_feiertag.BezugsFeiertag = bezugstag;
				}
				else
				{
					_feiertag.BezugsFeiertag = null;
				}
				// The date, weekday and month are stored for every type, even where the selected
				// type does not use them.
				_feiertag.Datum = _dtpDatum.Value;
				_feiertag.BackColor = colorChooser1.BackColor;
				_feiertag.Unbegrenzt = _rdInfinite.Checked;
				_feiertag.Startjahr = startj;
				_feiertag.Endjahr = endj;
				_feiertag.Arbeitsfrei = _checkbArbeitsfrei.Checked;
				_feiertag.Anzeigen = _checkbAnzeigen.Checked;

				// New entries are added before the notification. Edited entries are already in the
				// list and only need the change notice.
				if (neu)
				{
				    if (_isSpecialDay)
                        DataContainer.Instance.SpecialDays.Add(_feiertag);
				    else
					    DataContainer.Instance.Feiertage.Add(_feiertag);
				}
                // The notice goes to the list that holds the entry, chosen by the same flag as the
                // add above.
                if (_isSpecialDay)
                {
                    DataContainer.Instance.SpecialDays.NotifyDataListChanged(_feiertag);
                }
                else
                {
                    DataContainer.Instance.Feiertage.NotifyDataListChanged(_feiertag);
                }
			    // Day data may depend on any holiday, so all days are notified rather than one.
			    DataContainer.Instance.Tage.NotifyTagesDatenChanged(null);
			}

			base.OnClosing(e);
		}

		/// <summary>
		/// Testet, ob ein Feiertag mit Bezugsfeiertag gewaehlt wurde
		/// </summary>
		static bool CheckIsWithRefHoliday(HolidayType feiertagsart)
		{
			// Exactly the types for which comboBox1_SelectedIndexChanged shows the reference-day
			// combo.
			if (feiertagsart == HolidayType.NTageNach
				|| feiertagsart == HolidayType.NTageVor
				|| feiertagsart == HolidayType.NterWochentagVorFeiertag
				|| feiertagsart == HolidayType.NterWochentagNachFeiertag)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Keeps start &lt;= end. After the adjustment the other handler's condition is false, so
		/// the two handlers do not keep triggering each other.
		/// </summary>
		private void _upDownStart_ValueChanged(object sender, EventArgs e)
		{
			if (_upDownEnd.Value < _upDownStart.Value)
				_upDownEnd.Value = _upDownStart.Value;
		}

		/// <summary>
		/// Mirror of _upDownStart_ValueChanged. Lowering end below start pulls start down to the
		/// same year.
		/// </summary>
		private void _upDownEnd_ValueChanged(object sender, EventArgs e)
		{
			if (_upDownStart.Value > _upDownEnd.Value)
				_upDownStart.Value = _upDownEnd.Value;
		}

		#endregion

		#region Dispose

		/// <summary>
		/// components is never assigned in the code shown, so only the base class releases the
		/// controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the layout and wires the handlers. The initial control texts are the holiday
		/// variants, which the constructors and IsSpecialDay overwrite for special days. Both radio
		/// buttons share one handler, and the Load handler is attached last.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.colorChooser1 = new Zeitplaner.WinApp.ColorChooser();
            this._checkbAnzeigen = new System.Windows.Forms.CheckBox();
			this._checkbArbeitsfrei = new System.Windows.Forms.CheckBox();
			this._lblPreNameColor = new System.Windows.Forms.Label();
			this._tbName = new System.Windows.Forms.TextBox();
			this._lblName = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this._upDownCount = new System.Windows.Forms.NumericUpDown();
			this._comboBasicDay = new System.Windows.Forms.ComboBox();
			this._lblBasicDay = new System.Windows.Forms.Label();
			this._dtpDatum = new System.Windows.Forms.DateTimePicker();
			this._lblDatum = new System.Windows.Forms.Label();
			this._lblCount = new System.Windows.Forms.Label();
			this._comboMonth = new System.Windows.Forms.ComboBox();
			this._lblMonth = new System.Windows.Forms.Label();
			this._comboWeekDay = new System.Windows.Forms.ComboBox();
			this._lblWeeDay = new System.Windows.Forms.Label();
			this._lblArt = new System.Windows.Forms.Label();
			this._comboArt = new System.Windows.Forms.ComboBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this._upDownEnd = new System.Windows.Forms.NumericUpDown();
			this._upDownStart = new System.Windows.Forms.NumericUpDown();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this._rdFinite = new System.Windows.Forms.RadioButton();
			this._rdInfinite = new System.Windows.Forms.RadioButton();
			this.OkCancelPanel1 = new Zeitplaner.WinApp.OkCancelPanel();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._upDownCount)).BeginInit();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._upDownEnd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._upDownStart)).BeginInit();
			this.SuspendLayout();
			//
			// groupBox1
			//
			this.groupBox1.Controls.Add(this.colorChooser1);
            this.groupBox1.Controls.Add(this._checkbAnzeigen);
			this.groupBox1.Controls.Add(this._checkbArbeitsfrei);
			this.groupBox1.Controls.Add(this._lblPreNameColor);
			this.groupBox1.Controls.Add(this._tbName);
			this.groupBox1.Controls.Add(this._lblName);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(288, 152);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Beschreibung und Darstellung";
			//
			// colorChooser1
			//
			this.colorChooser1.BackColor = System.Drawing.Color.Red;
			this.colorChooser1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.colorChooser1.Farbe = System.Drawing.Color.Red;
			this.colorChooser1.Location = new System.Drawing.Point(64, 72);
			this.colorChooser1.Name = "colorChooser1";
			this.colorChooser1.Size = new System.Drawing.Size(104, 24);
			this.colorChooser1.TabIndex = 3;
			//
			// _checkbAnzeigen
			//
			this._checkbAnzeigen.AutoSize = true;
			this._checkbAnzeigen.Location = new System.Drawing.Point(16, 128);
			this._checkbAnzeigen.Name = "_checkbAnzeigen";
			this._checkbAnzeigen.Size = new System.Drawing.Size(110, 17);
			this._checkbAnzeigen.TabIndex = 5;
			this._checkbAnzeigen.Text = "Feiertag anzeigen";
			this._checkbAnzeigen.UseVisualStyleBackColor = true;
			//
			// _checkbArbeitsfrei
			//
			this._checkbArbeitsfrei.AutoSize = true;
			this._checkbArbeitsfrei.Location = new System.Drawing.Point(16, 104);
			this._checkbArbeitsfrei.Name = "_checkbArbeitsfrei";
			this._checkbArbeitsfrei.Size = new System.Drawing.Size(125, 17);
			this._checkbArbeitsfrei.TabIndex = 4;
			this._checkbArbeitsfrei.Text = "Feiertag ist arbeitsfrei";
			this._checkbArbeitsfrei.UseVisualStyleBackColor = true;
			//
			// _lblPreNameColor
			//
			this._lblPreNameColor.AutoSize = true;
			this._lblPreNameColor.Location = new System.Drawing.Point(16, 80);
			this._lblPreNameColor.Name = "_lblPreNameColor";
			this._lblPreNameColor.Size = new System.Drawing.Size(34, 13);
			this._lblPreNameColor.TabIndex = 2;
			this._lblPreNameColor.Text = "Farbe";
			//
			// _tbName
			//
			this._tbName.Location = new System.Drawing.Point(16, 40);
			this._tbName.Name = "_tbName";
			this._tbName.Size = new System.Drawing.Size(256, 20);
			this._tbName.TabIndex = 1;
			//
			// _lblName
			//
			this._lblName.AutoSize = true;
			this._lblName.Location = new System.Drawing.Point(16, 24);
			this._lblName.Name = "_lblName";
			this._lblName.Size = new System.Drawing.Size(35, 13);
			this._lblName.TabIndex = 0;
			this._lblName.Text = "Name";
			//
			// groupBox2
			//
			this.groupBox2.Controls.Add(this._upDownCount);
			this.groupBox2.Controls.Add(this._comboBasicDay);
			this.groupBox2.Controls.Add(this._lblBasicDay);
			this.groupBox2.Controls.Add(this._dtpDatum);
			this.groupBox2.Controls.Add(this._lblDatum);
			this.groupBox2.Controls.Add(this._lblCount);
			this.groupBox2.Controls.Add(this._comboMonth);
			this.groupBox2.Controls.Add(this._lblMonth);
			this.groupBox2.Controls.Add(this._comboWeekDay);
			this.groupBox2.Controls.Add(this._lblWeeDay);
			this.groupBox2.Controls.Add(this._lblArt);
			this.groupBox2.Controls.Add(this._comboArt);
			this.groupBox2.Location = new System.Drawing.Point(8, 168);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(288, 208);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Berechnung";
			//
			// _upDownCount
			//
			this._upDownCount.Location = new System.Drawing.Point(96, 144);
			this._upDownCount.Maximum = new decimal(new int[] {
			999,
			0,
			0,
			0});
			this._upDownCount.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this._upDownCount.Name = "_upDownCount";
			this._upDownCount.Size = new System.Drawing.Size(96, 20);
			this._upDownCount.TabIndex = 9;
			this._upDownCount.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			//
			// _comboBasicDay
			//
			this._comboBasicDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._comboBasicDay.FormattingEnabled = true;
			this._comboBasicDay.Location = new System.Drawing.Point(96, 168);
			this._comboBasicDay.Name = "_comboBasicDay";
			this._comboBasicDay.Size = new System.Drawing.Size(160, 21);
			this._comboBasicDay.TabIndex = 11;
			//
			// _lblBasicDay
			//
			this._lblBasicDay.AutoSize = true;
			this._lblBasicDay.Location = new System.Drawing.Point(16, 176);
			this._lblBasicDay.Name = "_lblBasicDay";
			this._lblBasicDay.Size = new System.Drawing.Size(77, 13);
			this._lblBasicDay.TabIndex = 10;
			this._lblBasicDay.Text = "Bezugsfeiertag";
			//
			// _dtpDatum
			//
			this._dtpDatum.CustomFormat = "dd.MM";
			this._dtpDatum.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this._dtpDatum.Location = new System.Drawing.Point(96, 72);
			this._dtpDatum.Name = "_dtpDatum";
			this._dtpDatum.Size = new System.Drawing.Size(96, 20);
			this._dtpDatum.TabIndex = 3;
			//
			// _lblDatum
			//
			this._lblDatum.AutoSize = true;
			this._lblDatum.Location = new System.Drawing.Point(16, 80);
			this._lblDatum.Name = "_lblDatum";
			this._lblDatum.Size = new System.Drawing.Size(38, 13);
			this._lblDatum.TabIndex = 2;
			this._lblDatum.Text = "Datum";
			//
			// _lblCount
			//
			this._lblCount.AutoSize = true;
			this._lblCount.Location = new System.Drawing.Point(16, 152);
			this._lblCount.Name = "_lblCount";
			this._lblCount.Size = new System.Drawing.Size(39, 13);
			this._lblCount.TabIndex = 8;
			this._lblCount.Text = "Anzahl";
			//
			// _comboMonth
			//
			this._comboMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._comboMonth.FormattingEnabled = true;
			this._comboMonth.Location = new System.Drawing.Point(96, 120);
			this._comboMonth.Name = "_comboMonth";
			this._comboMonth.Size = new System.Drawing.Size(160, 21);
			this._comboMonth.TabIndex = 7;
			//
			// _lblMonth
			//
			this._lblMonth.AutoSize = true;
			this._lblMonth.Location = new System.Drawing.Point(16, 128);
			this._lblMonth.Name = "_lblMonth";
			this._lblMonth.Size = new System.Drawing.Size(37, 13);
			this._lblMonth.TabIndex = 6;
			this._lblMonth.Text = "Monat";
			//
			// _comboWeekDay
			//
			this._comboWeekDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._comboWeekDay.FormattingEnabled = true;
			this._comboWeekDay.Location = new System.Drawing.Point(96, 96);
			this._comboWeekDay.Name = "_comboWeekDay";
			this._comboWeekDay.Size = new System.Drawing.Size(160, 21);
			this._comboWeekDay.TabIndex = 5;
			//
			// _lblWeeDay
			//
			this._lblWeeDay.AutoSize = true;
			this._lblWeeDay.Location = new System.Drawing.Point(16, 104);
			this._lblWeeDay.Name = "_lblWeeDay";
			this._lblWeeDay.Size = new System.Drawing.Size(63, 13);
			this._lblWeeDay.TabIndex = 4;
			this._lblWeeDay.Text = "Wochentag";
			//
			// _lblArt
			//
			this._lblArt.AutoSize = true;
			this._lblArt.Location = new System.Drawing.Point(16, 24);
			this._lblArt.Name = "_lblArt";
			this._lblArt.Size = new System.Drawing.Size(20, 13);
			this._lblArt.TabIndex = 0;
			this._lblArt.Text = "Art";
			//
			// _comboArt
			//
			this._comboArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._comboArt.FormattingEnabled = true;
			this._comboArt.Location = new System.Drawing.Point(16, 40);
			this._comboArt.Name = "_comboArt";
			this._comboArt.Size = new System.Drawing.Size(256, 21);
			this._comboArt.TabIndex = 1;
			this._comboArt.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			//
			// groupBox3
			//
			this.groupBox3.Controls.Add(this._upDownEnd);
			this.groupBox3.Controls.Add(this._upDownStart);
			this.groupBox3.Controls.Add(this.label11);
			this.groupBox3.Controls.Add(this.label10);
			this.groupBox3.Controls.Add(this._rdFinite);
			this.groupBox3.Controls.Add(this._rdInfinite);
			this.groupBox3.Location = new System.Drawing.Point(8, 384);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(288, 128);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Gültigkeit";
			//
			// _upDownEnd
			//
			this._upDownEnd.Location = new System.Drawing.Point(168, 96);
			this._upDownEnd.Maximum = new decimal(new int[] {
			9999,
			0,
			0,
			0});
			this._upDownEnd.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this._upDownEnd.Name = "_upDownEnd";
			this._upDownEnd.Size = new System.Drawing.Size(104, 20);
			this._upDownEnd.TabIndex = 5;
			this._upDownEnd.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this._upDownEnd.ValueChanged += new System.EventHandler(this._upDownEnd_ValueChanged);
			//
			// _upDownStart
			//
			this._upDownStart.Location = new System.Drawing.Point(32, 96);
			this._upDownStart.Maximum = new decimal(new int[] {
			9999,
			0,
			0,
			0});
			this._upDownStart.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this._upDownStart.Name = "_upDownStart";
			this._upDownStart.Size = new System.Drawing.Size(104, 20);
			this._upDownStart.TabIndex = 3;
			this._upDownStart.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this._upDownStart.ValueChanged += new System.EventHandler(this._upDownStart_ValueChanged);
			//
			// label11
			//
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(168, 80);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(64, 13);
			this.label11.TabIndex = 4;
			this.label11.Text = "Letztes Jahr";
			//
			// label10
			//
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(32, 80);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(59, 13);
			this.label10.TabIndex = 2;
			this.label10.Text = "Erstes Jahr";
			//
			// _rdFinite
			//
			this._rdFinite.AutoSize = true;
			this._rdFinite.Location = new System.Drawing.Point(16, 48);
			this._rdFinite.Name = "_rdFinite";
			this._rdFinite.Size = new System.Drawing.Size(121, 17);
			this._rdFinite.TabIndex = 1;
			this._rdFinite.TabStop = true;
			this._rdFinite.Text = "Eingeschränkt gültig";
			this._rdFinite.UseVisualStyleBackColor = true;
			this._rdFinite.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			//
			// _rdInfinite
			//
			this._rdInfinite.AutoSize = true;
			this._rdInfinite.Location = new System.Drawing.Point(16, 24);
			this._rdInfinite.Name = "_rdInfinite";
			this._rdInfinite.Size = new System.Drawing.Size(120, 17);
			this._rdInfinite.TabIndex = 0;
			this._rdInfinite.TabStop = true;
			this._rdInfinite.Text = "Unbeschränkt gültig";
			this._rdInfinite.UseVisualStyleBackColor = true;
			this._rdInfinite.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			//
			// OkCancelPanel1
			//
			this.OkCancelPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.OkCancelPanel1.Location = new System.Drawing.Point(0, 519);
			this.OkCancelPanel1.Name = "OkCancelPanel1";
			this.OkCancelPanel1.ShowHelpBtn = true;
			this.OkCancelPanel1.Size = new System.Drawing.Size(305, 32);
			this.OkCancelPanel1.TabIndex = 3;
			//
			// FeiertagsDialog
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(305, 551);
			this.Controls.Add(this.OkCancelPanel1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FeiertagsDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Neuen Feiertag anlegen";
			this.Load += new System.EventHandler(this.FeiertagsDialog_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._upDownCount)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._upDownEnd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._upDownStart)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
