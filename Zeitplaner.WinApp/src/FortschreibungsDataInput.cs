/*
 * Lets the user pick a recurrence kind and its settings for a time entry, and shows a live preview
 * of the resulting dates in a list box and in a year view that can be folded out beside the parent
 * form. Almost every control change ends in GetFortDates, which builds a throwaway Fortschreibung,
 * or a cloned copy of the existing one, from the control values and asks the business layer to
 * generate its entries. An existing Fortschreibung must be assigned before Load, because the Load
 * handler calls LoadData to copy it into the controls. Reading the Fortschreibung property writes
 * the control values back and may create and register a new object. The combo box index is cast
 * straight to FortschreibungsArt, so each entry's list position must equal its enum value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zeitplaner.Business;
using Zeitplaner.Data;
using log4net;

namespace Zeitplaner.WinApp
{
  public partial class FortschreibungsDataInput : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// One logger shared by all instances; it records failed end-date calculations and failed
    /// validation runs.
    /// </summary>
    private static readonly ILog __logger = LogManager.GetLogger(typeof(FortschreibungsDataInput));

    #region fields
    /// <summary>
    /// The recurrence being edited. The host can set it, LoadData copies it into the controls, and
    /// FortschreibungAnlegen may replace it.
    /// </summary>
    private Fortschreibung _fortschreibung;
    private ZeitEintrag _zeitEintrag;
    /// <summary>
    /// Set by LoadData when the chosen kind differs from the stored one and is at most Irregular.
    /// While true, previews and FortschreibungAnlegen treat the recurrence as new instead of
    /// changing the stored one.
    /// </summary>
    private bool _fortChanged = false;
    /// <summary>
    /// Start date as handed in by the host. The weekend pre-checks read this field, not the start
    /// picker.
    /// </summary>
    private DateTime _startDate;
    /// <summary>
    /// Background colour captured after InitializeComponent, so GetFortDates can undo the red error
    /// background once the input becomes valid again.
    /// </summary>
    private Color _listBoxStandardColor;
    #endregion

    public FortschreibungsDataInput()
		{
      // This call is required by the Windows.Forms Form Designer.
      InitializeComponent();

      // Hide ShowStdPlanCtrl Control
      this.jahresAnsicht1.EnableShowStdPlanCtrl = false;

      // InitData must run before the year view is configured and before any Load handling, because
      // it fills both combo boxes and selects index 0 in each.
      InitData();
      // Setze Once fest, da im Wizard sonst Dates Invalidate auf Formular führte
      jahresAnsicht1.UseForShowDates = true;
      // Configures the embedded year view as a date marker: days are ordered by day number and
      // eight months are shown.
      jahresAnsicht1.DayOrder = YearDayOrder.DayNumberOrder;
      jahresAnsicht1.SetAnzahlMonate(8);

      _listBoxStandardColor = listBox1.BackColor;
      // The parent button is only offered when the data container reports a version of at least 4;
      // the art combo handler applies the same check again.
      this._btnParent.Visible = DataContainer.Instance.VersionInfo >= 4;
    }

    #region properties
    /// <summary>
    /// Hidden serialization keeps the designer from writing these runtime-only values into
    /// InitializeComponent.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool FortChanged
    {
      get { return _fortChanged; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DateTime FortschreibungsEnde
    {
      // Returns the end picker's value whichever radio button is checked, so it can be stale when
      // a repeat count is used instead.
      get { return _dtpDate.Value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public FortschreibungsArt FortschreibungsArt
    {
      // Valid only while combo list positions equal the enum values, as InitFortschreibungDdl
      // fills them.
      get { return (FortschreibungsArt)_ddlFortschreibungsArt.SelectedIndex; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Fortschreibung Fortschreibung
    {
      get
      {
        // Not a plain read: every get writes the current control values into the held object and
        // can create a new one, so callers should read it only when the dialog is accepted.
        FortschreibungAnlegen();
        return _fortschreibung;
      }
      set { _fortschreibung = value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ZeitEintrag ZeitEintrag
    {
      get { return _zeitEintrag; }
      set{_zeitEintrag = value;}
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DateTime StartDate
    {
      get { return _startDate; }
      set
      {
				_startDate = value;
				// Assigns the start picker only when strictly inside its allowed range, because
				// setting a DateTimePicker outside MinDate or MaxDate throws.
				if(_startDate > _dtpStart.MinDate && _startDate < _dtpStart.MaxDate)
					_dtpStart.Value = _startDate.Date;

        // DateTime.MinValue and DateTime.MaxValue serve here as the marker for no start date; then
        // no recurrence can be chosen and the kind is reset to none.
        if(_startDate.Date != DateTime.MinValue.Date &&
          _startDate.Date != DateTime.MaxValue.Date)
        {
          _ddlFortschreibungsArt.Enabled = true;
          // A recurrence that starts on a weekend day has to allow that day, so the matching
          // weekend boxes are pre-checked.
          if(_startDate.DayOfWeek == DayOfWeek.Saturday)
          {
            _cbWeekends.Checked = true;
            _cbSaturdays.Checked = true;
          }
          else if(_startDate.DayOfWeek == DayOfWeek.Sunday)
          {
            _cbWeekends.Checked = true;
            _cbSundays.Checked = true;
          }

          // The year view starts one month before the start date so the preview shows some
          // context. For example, a start in March gives start month 2, while a start in January
          // stays at month 1 because there is no earlier month in that year.
          int jahresAnsichtMonat = 1;
          jahresAnsicht1.Anzeigejahr = _startDate.Year;
          if(_startDate.Month > 1)
            jahresAnsichtMonat = _startDate.Month - 1;
          else
            jahresAnsichtMonat = _startDate.Month;
          jahresAnsicht1.SetStartMonat(jahresAnsichtMonat);

          SelectedFortschreibungToString();
        }
        else
        {
          _ddlFortschreibungsArt.SelectedIndex = 0;  
          _ddlFortschreibungsArt.Enabled = false;
        }
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool EnableFortschreibung
    {
      get { return _ddlFortschreibungsArt.Enabled; }
      set
      {
        // Disabling also resets the selection to index 0, which the rest of the code treats as no
        // recurrence.
        if(!value)
        {
          _ddlFortschreibungsArt.SelectedIndex = 0;
        }
        _ddlFortschreibungsArt.Enabled = value;
      }
    }
    #endregion

    private bool expanded = false;

    #region methods

    private void InitData()
    {
      InitFortschreibungDdl();

      _ddlFortschreibungsArt.SelectedIndex = 0;
      // Index 0 is the plain text entry for no colour; every later entry is a Farbe, which is why
      // callers test SelectedIndex > 0 before casting SelectedItem.
      _ddlColor.Items.Add("keine Farbe");
      foreach(Farbe farbe in DataContainer.Instance.Farben)
      {
        _ddlColor.Items.Add(farbe);
      }
      _ddlColor.SelectedIndex = 0;
    }

    private void InitFortschreibungDdl()
    {
      // Distinct drops enum members that share a numeric value, so each value gets one entry and
      // entry positions line up with the values.
      foreach(FortschreibungsArt art in Enum.GetValues(typeof(FortschreibungsArt)).Cast<FortschreibungsArt>().Distinct())
      {
        _ddlFortschreibungsArt.Items.Add(new FortschreibungsItem(art));
      }
    }

    private void FortschreibungsDataInput_Load(object sender, System.EventArgs e)
    {
      // The subscription is made here rather than in the designer; a schema change in the week
      // control refreshes the preview.
      this.wochenfortDataInput1.SchemaChanged += new EventHandler(wochenfortDataInput1_SchemaChanged);
      LoadData();
    }

    private void wochenfortDataInput1_SchemaChanged(object sender, EventArgs e)
    {
      GetFortDates();
    }

    /// <summary>
    /// Called on Load with false, and with true from the art combo handler after the user changes
    /// the kind.
    /// </summary>
    private void LoadData(bool loadAfterDdlChanged = false)
    {
      if(_fortschreibung != null)
      {
        if(!loadAfterDdlChanged)
        {
          // On the first load the stored kind is selected, which raises SelectedIndexChanged;
          // because _fortschreibung is set, that handler calls this method again with true before
          // this call goes on.
          _ddlFortschreibungsArt.SelectedIndex = (int)_fortschreibung.Art;
          _dtpStart.Value = _fortschreibung.Start;
        }
        else
        {
          if(_ddlFortschreibungsArt.SelectedIndex == (int)_fortschreibung.Art)
          {
            _dtpStart.Value = _fortschreibung.Start;
          }
          else
          {
            // Switching to a kind other than the stored one makes the start date fall back to the
            // date the host passed in.
            _dtpStart.Value = this.StartDate;
          }
        }
        // Choosing a different kind at or below Irregular means the stored recurrence will be
        // replaced; kinds above Irregular do not set the flag.
        if(_ddlFortschreibungsArt.SelectedIndex != (int)_fortschreibung.Art &&
          _ddlFortschreibungsArt.SelectedIndex <= (int)FortschreibungsArt.Irregular)
        { 
          _fortChanged = true; 
        } 
        else 
          _fortChanged = false;

        _updownUserDays.Value = _fortschreibung.BenutzerTage;
        _rdbRepeat.Checked = _fortschreibung.MitWiederholung;
        _rdbDate.Checked = !_fortschreibung.MitWiederholung;
        _dtpDate.Value = _fortschreibung.Ende;
        // A stored count of 0 leaves the repeat control at its current value.
        if(_fortschreibung.AnzahlEintraege > 0)
        {
          _updownRepeatTimes.Value = _fortschreibung.AnzahlEintraege;
        }
        _cbColor.Checked = _fortschreibung.NurBeiFarbe;
        if(_fortschreibung.FarbWahl != null)
        {
          _ddlColor.SelectedItem = _fortschreibung.FarbWahl;
        }
        _cbWorkingFreeDay.Checked = _fortschreibung.AnWorkingFreeFeiertagen;
        _cbWorkingDay.Checked = _fortschreibung.AnWorkingFeiertagen;
        _cbWeekends.Checked = _fortschreibung.AnWochenEnden;
        _cbFerien.Checked = _fortschreibung.AnFerien;
        _cbSaturdays.Checked = _fortschreibung.AnSamstagen;
        _cbSundays.Checked = _fortschreibung.AnSonntagen;

        // Only an irregular recurrence keeps its week schema, weekend fixes and moves, so only
        // then is the week control filled.
        if(_fortschreibung.Art == FortschreibungsArt.Irregular)
        {
          if(wochenfortDataInput1 != null)
          {
            wochenfortDataInput1.Start = _fortschreibung.Start;
            wochenfortDataInput1.End = _fortschreibung.Ende;
            wochenfortDataInput1.CheckedDays = _fortschreibung.Schema;
            wochenfortDataInput1.FixSaturday = _fortschreibung.FixSats;
            wochenfortDataInput1.FixSundays = _fortschreibung.FixSuns;
            wochenfortDataInput1.SeparateWeeks = _fortschreibung.SeparateWeeks;
            wochenfortDataInput1.MoveDays = _fortschreibung.MoveDays;
            wochenfortDataInput1.NurBeiFarbe = _fortschreibung.NurBeiFarbe;
            if(_fortschreibung.FarbWahl != null)
            {
              wochenfortDataInput1.FarbWahl = _fortschreibung.FarbWahl;
            }
          }
        }
        if(!loadAfterDdlChanged)
        {
          // Only on the first load are the controls locked; a reload after a kind change leaves
          // their enabled state as it is.
          DisableControlsForExistingFortschreibung(false);
        }
        this._dtpStart.Enabled = true;
      }
      else
      {
        // remove last Item wenn useroccurrence wird nachträglich hinzugefügt
        if(_ddlFortschreibungsArt.Items.Count > (int)FortschreibungsArt.CostumRepeatDaily)
        {
          // Removes at most one entry, the last one, whenever the list has more entries than the
          // numeric value of CostumRepeatDaily.
          _ddlFortschreibungsArt.Items.RemoveAt(_ddlFortschreibungsArt.Items.Count - 1);
        }
        _ddlFortschreibungsArt.SelectedIndex = 0;
        _cbSundays.Checked = true;
        _cbSaturdays.Checked = true;
        _rdbDate.Checked = true;
        EnableDisableDataControls();
      }
      // The end date may not come before the start date; this is the only place the lower bound is
      // set.
      _dtpDate.MinDate = _dtpStart.Value.Date;
    }

    private void DisableControlsForExistingFortschreibung(bool enable)
    {
      // With version 4 or newer and the FortChangeFortArt setting on, the kind combo keeps its
      // state so the kind of an existing recurrence can still be changed.
      if(DataContainer.Instance.VersionInfo < 4 || !Properties.Settings.Default.FortChangeFortArt)
      {
        this._ddlFortschreibungsArt.Enabled = enable;
      }
      this._cbColor.Enabled = enable;
      this._ddlColor.Enabled = enable;
      this._cbWorkingDay.Enabled = enable;
      this._cbWorkingFreeDay.Enabled = enable;
      this._cbWeekends.Enabled = enable;
      this._cbFerien.Enabled = enable;
      this._cbSaturdays.Enabled = enable;
      this._cbSundays.Enabled = enable;
      this._updownUserDays.Enabled = enable;
      this._lblUserDays.Enabled = enable;
      // The same flag goes on to the week control so its inputs follow this control.
      this.wochenfortDataInput1.DisableControlsForExistingFortschreibung(enable);
    }

    private void EnableDisableDataControls()
    {
      // The common data controls only apply to a real, non-irregular kind; index 0 means none, and
      // Irregular uses the week control instead.
      bool isEnabled = _ddlFortschreibungsArt.SelectedIndex > 0 &&
        (FortschreibungsArt)_ddlFortschreibungsArt.SelectedIndex != FortschreibungsArt.Irregular;
      bool dateChecked = _rdbDate.Checked;
      // The start picker is always disabled here; only LoadData enables it again, for existing
      // recurrences.
      _dtpStart.Enabled = false;
      _rdbRepeat.Enabled = isEnabled;
      _rdbDate.Enabled = isEnabled;
      // End date and repeat count exclude each other: the end picker follows the date radio and
      // the counter follows its opposite.
      _dtpDate.Enabled = !isEnabled ? false : dateChecked;
      _updownRepeatTimes.Enabled = isEnabled && !dateChecked;
      _cbColor.Enabled = isEnabled;
      _ddlColor.Enabled = isEnabled && _cbColor.Checked;
      _cbWorkingDay.Enabled = isEnabled;
      _cbWorkingFreeDay.Enabled = isEnabled;
      _cbFerien.Enabled = isEnabled;
      _cbWeekends.Enabled = isEnabled;
      _cbSaturdays.Enabled = isEnabled && _cbWeekends.Checked;
      _cbSundays.Enabled = isEnabled && _cbWeekends.Checked;

      // The interval counter only applies to kinds with an index strictly between 0 and Irregular.
      bool userDaysEnabled = _ddlFortschreibungsArt.SelectedIndex > 0 &&
        _ddlFortschreibungsArt.SelectedIndex < (int)FortschreibungsArt.Irregular;
      _updownUserDays.Visible = userDaysEnabled;
      _lblUserDays.Visible = userDaysEnabled;
      _lblUserDaysLabel.Visible = userDaysEnabled;

      // Sets the unit shown after the interval counter; kinds not listed keep the previous text.
      FortschreibungsArt fa = (FortschreibungsArt)_ddlFortschreibungsArt.SelectedIndex;
      if(fa == FortschreibungsArt.CostumDaily || fa == FortschreibungsArt.CostumUser ||
        fa == FortschreibungsArt.CostumRepeatDaily)
        _lblUserDaysLabel.Text = "Tage";
      else if(fa == FortschreibungsArt.CostumQuarter || fa == FortschreibungsArt.CostumSemester ||
        fa == FortschreibungsArt.CostumQuadri || fa == FortschreibungsArt.CostumMonthly ||
        fa == FortschreibungsArt.CostumBimonthly)
        _lblUserDaysLabel.Text = "Monate";
      else if(fa == FortschreibungsArt.CostumWeekly)
        _lblUserDaysLabel.Text = "Wochen";
      else if(fa == FortschreibungsArt.CostumYearly)
        _lblUserDaysLabel.Text = "Jahre";
    }

    /// <summary>
    /// Erstellt eine neue Fortschreibung um die Fortschreibungsdaten an der aufrufenden Dialog zu übergeben.
    /// </summary>
    void FortschreibungAnlegen()
    {
      // Fortschreibungsfarbe ermitteln
      Farbe fortfarbe = null;
      if(_ddlColor.SelectedIndex > 0)
        fortfarbe = (Farbe)_ddlColor.SelectedItem;

      // When the kind has changed, the old object is dropped so that a new one is built below
      // instead of the stored one being changed.
      if(_fortChanged)
      {
        _fortschreibung = null;
      } 

      // With index 0 nothing is built, so the getter returns the previous object, or null if the
      // kind was changed to none.
      if(_ddlFortschreibungsArt.SelectedIndex > 0)
      {
        if(_fortschreibung == null)
        {
          _fortschreibung = new Fortschreibung();
          // Only a newly built recurrence is added to the shared container; an existing one is
          // changed in place.
          DataContainer.Instance.Fortschreibungen.Add(_fortschreibung);
        }
        else if(_ddlFortschreibungsArt.SelectedIndex == (int)FortschreibungsArt.CostumRepeatDaily)
        {
          // For CostumRepeatDaily a fresh object replaces an existing one on every call, and it is
          // not added to the container.
          _fortschreibung = new Fortschreibung();
        }
        SetFortschreibungsData(_fortschreibung, fortfarbe);
      }
    }

    private void SetFortschreibungsData(Fortschreibung f, Farbe fortfarbe)
    {
      f.Art = (FortschreibungsArt)_ddlFortschreibungsArt.SelectedIndex;
      // An irregular recurrence takes its dates, schema and colour from the week control and turns
      // on every day-inclusion flag; repeat count, interval and MitWiederholung are not written
      // and keep whatever the object held.
      if(f.Art == FortschreibungsArt.Irregular)
      {
        f.Start = wochenfortDataInput1.Start.Date;
        f.Ende = wochenfortDataInput1.End.Date;
        f.Schema = wochenfortDataInput1.CheckedDays;
        f.MoveDays = wochenfortDataInput1.MoveDays;
        f.SeparateWeeks = wochenfortDataInput1.SeparateWeeks;
        f.FixSats = wochenfortDataInput1.FixSaturday;
        f.FixSuns = wochenfortDataInput1.FixSundays;
        f.AnWorkingFreeFeiertagen = true;
        f.AnWorkingFeiertagen = true;
        f.AnFerien = true;
        f.AnWochenEnden = true;
        f.AnSamstagen = true;
        f.AnSonntagen = true;
        f.NurBeiFarbe = this.wochenfortDataInput1.NurBeiFarbe;
        f.FarbWahl = this.wochenfortDataInput1.FarbWahl;
      }
      else
      {
        // End date and repeat count are both stored, each read from its own control, and
        // MitWiederholung records which radio button was chosen.
        f.Start = _dtpStart.Value.Date;
        f.MitWiederholung = _rdbRepeat.Checked;
        f.AnzahlEintraege = (int)_updownRepeatTimes.Value;
        f.Ende = _dtpDate.Value.Date;
        f.BenutzerTage = (int)_updownUserDays.Value;
        f.NurBeiFarbe = _cbColor.Checked;
        f.FarbWahl = fortfarbe;
        f.AnWorkingFreeFeiertagen = _cbWorkingFreeDay.Checked;
        f.AnWorkingFeiertagen = _cbWorkingDay.Checked;
        f.AnFerien = _cbFerien.Checked;
        f.AnWochenEnden = _cbWeekends.Checked;
        f.AnSamstagen = _cbSaturdays.Checked;
        f.AnSonntagen = _cbSundays.Checked;
      }
    }

    private void SelectedFortschreibungToString()
    {
      // A temporary object with only kind, start and interval set, used just to get its ToString
      // text for the summary label.
      Fortschreibung f = new Fortschreibung();
      f.Art = (FortschreibungsArt)_ddlFortschreibungsArt.SelectedIndex;
      f.Start = _dtpStart.Value.Date;
      f.BenutzerTage = (int)_updownUserDays.Value;
      bool visible = label2.Visible;

      // The label is hidden for Irregular; for other kinds its current visibility is reassigned
      // unchanged, so this method never shows it again.
      if(f.Art == FortschreibungsArt.Irregular)
      {
        label2.Visible = false;
      }
      else
      {
        label2.Visible = visible;
      }
      label2.Text = f.ToString();
    }

    #endregion

    #region eventhandler

    private void _ddlFortschreibungsArt_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Kinds from Irregular upward need version 4; below that a message appears and the selection
      // drops back to 0, which raises this handler again for index 0.
      if(_ddlFortschreibungsArt.SelectedIndex >= (int)FortschreibungsArt.Irregular)
      {
        if(DataContainer.Instance.VersionInfo < 4)
        {
          MessageBox.Show(this, "Diese Fortschreibung steht nur in der Extraversion Business zur Verfügung.",
            "Lizenzfehler", MessageBoxButtons.OK);
          _ddlFortschreibungsArt.SelectedIndex = 0;
          return;
        }

        if(_ddlFortschreibungsArt.SelectedIndex == (int)FortschreibungsArt.Irregular && 
          wochenfortDataInput1 != null)
        {
          // The week control is moved to the top left area for Irregular; every other kind hides
          // it.
          wochenfortDataInput1.Location = new Point(4, 48);
          wochenfortDataInput1.Visible = true;
        }
        else if(_ddlFortschreibungsArt.SelectedIndex > (int)FortschreibungsArt.Irregular && wochenfortDataInput1 != null)
        {
          wochenfortDataInput1.Visible = false;
        }
      }
      else if(wochenfortDataInput1 != null)
      {
        wochenfortDataInput1.Visible = false;
      }
      // Order matters: controls are enabled first, defaults are written next, weekend days are
      // pre-checked after that, and the summary text is built from the final values.
      EnableDisableDataControls();
      InitDefaultValues();
      SetControlsForNoIrregularFortschreibung();
      SelectedFortschreibungToString();
      _btnParent.Visible = _ddlFortschreibungsArt.SelectedIndex >= (int)FortschreibungsArt.CostumDaily &&
        DataContainer.Instance.VersionInfo >= 4;

      // The date list and its toggle button show for kinds from CostumDaily upward, or whenever
      // the calendar is folded out.
      bool showlist = _ddlFortschreibungsArt.SelectedIndex >= (int)FortschreibungsArt.CostumDaily || this.expanded;
      listBox1.Visible = showlist;
      label3.Visible = showlist;
      button1.Visible = showlist;
      if(showlist)
        GetFortDates();

      if(_fortschreibung != null)
      {
        // For an existing recurrence the stored values are loaded again, overriding the defaults
        // just written by InitDefaultValues.
        LoadData(true);
      }
    }

    private void SetControlsForNoIrregularFortschreibung()
    {
      FortschreibungsArt art = (FortschreibungsArt)_ddlFortschreibungsArt.SelectedIndex;
      // A weekly recurrence, or a user interval of exactly 7 days, always falls on the same
      // weekday, so a weekend start day must be allowed.
      if(art == FortschreibungsArt.CostumWeekly ||
        (art == FortschreibungsArt.CostumUser && (int)_updownUserDays.Value == 7))
      {
        // tage ggf festlegen
        if(_startDate.DayOfWeek == DayOfWeek.Saturday)
        {
          _cbWeekends.Checked = true;
          _cbSaturdays.Checked = true;
        }
        else if(_startDate.DayOfWeek == DayOfWeek.Sunday)
        {
          _cbWeekends.Checked = true;
          _cbSundays.Checked = true;
        }
      }
    }

    private void InitDefaultValues()
    {
      try
      {
        // The interval is reset to 1 first; only the user-defined kind changes it again below.
        _updownUserDays.Value = 1;
        FortschreibungsArt art = (FortschreibungsArt)_ddlFortschreibungsArt.SelectedIndex;
        if(art == FortschreibungsArt.CostumDaily || art == FortschreibungsArt.CostumRepeatDaily)
        {
          _updownRepeatTimes.Value = Properties.Settings.Default.FortDayly;
          _dtpDate.Value = _dtpStart.Value.AddDays(Properties.Settings.Default.FortDayly);
        }
        else if(art == FortschreibungsArt.CostumWeekly)
        {
          _updownRepeatTimes.Value = Properties.Settings.Default.FortWeekly;
          // Weekly end date is seven days per repeat. For example, with FortWeekly set to 10 the
          // end date is 70 days after the start.
          _dtpDate.Value = _dtpStart.Value.AddDays(7 * Properties.Settings.Default.FortWeekly);
        }
        else if(art == FortschreibungsArt.CostumQuarter || art == FortschreibungsArt.CostumSemester ||
          art == FortschreibungsArt.CostumQuadri || art == FortschreibungsArt.CostumMonthly ||
          art == FortschreibungsArt.CostumBimonthly)
        {
          _updownRepeatTimes.Value = Properties.Settings.Default.FortMonthly;
          // Every month-based kind uses the same count in months, whatever its actual step.
          _dtpDate.Value = _dtpStart.Value.AddMonths(Properties.Settings.Default.FortMonthly);
        }
        else if(art == FortschreibungsArt.CostumYearly)
        {
          _updownRepeatTimes.Value = Properties.Settings.Default.FortYearly;
          _dtpDate.Value = _dtpStart.Value.AddYears(Properties.Settings.Default.FortYearly);
        }
        else if(art == FortschreibungsArt.CostumUser)
        {
          _updownRepeatTimes.Value = Properties.Settings.Default.FortUserCount;
          _updownUserDays.Value = Properties.Settings.Default.FortUserDays;
          // Days per step times number of steps. For example, 3 days and 5 repeats give an end
          // date 15 days after the start.
          _dtpDate.Value = _dtpStart.Value.AddDays(Properties.Settings.Default.FortUserDays * 
            Properties.Settings.Default.FortUserCount);
        }
      }
      catch(Exception ex)
      {
        __logger.Error("Fehler bei der Berechnung des Enddatums", ex);
        MessageDialog.ShowErrorInvalidEndDate(this);
      }
    }

    /// <summary>
    /// Wired to both radio buttons, so a single switch runs this twice, once for the button being
    /// cleared and once for the one being checked.
    /// </summary>
    private void _rdbDate_CheckedChanged(object sender, System.EventArgs e)
    {
      EnableDisableDateOrRepeatTimes();
      GetFortDates();
    }

    private void EnableDisableDateOrRepeatTimes()
    {
      _dtpDate.Enabled = this._rdbDate.Checked;
      _updownRepeatTimes.Enabled = this._rdbRepeat.Checked;
    }

    private void _cbColor_CheckedChanged(object sender, System.EventArgs e)
    {
      _ddlColor.Enabled = _cbColor.Checked;
      GetFortDates();
    }

    private void _cbWeekends_CheckedChanged(object sender, System.EventArgs e)
    {
      _cbSaturdays.Enabled = _cbWeekends.Checked;
      _cbSundays.Enabled = _cbWeekends.Checked;
      GetFortDates();
    }

    /// <summary>
    /// Owner-drawn entries: a colour swatch square the height of the item, drawn 2 pixels from the
    /// left edge, with the name to the right of it.
    /// </summary>
    private void _ddlColor_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
    {
      e.DrawBackground();
      Rectangle colorRect = new Rectangle(2,e.Bounds.Top + 1, e.Bounds.Height, e.Bounds.Height - 2);
      object item = _ddlColor.Items[e.Index];
      if(item is Farbe)
      {
        Farbe color = (Farbe)item;
        // A hatched Farbe stores its hatch style as a number, cast straight to HatchStyle, with
        // ForeColor as the hatch and BackColor as the ground.
        if(!color.WithHatch)
          e.Graphics.FillRectangle(new SolidBrush(color.BackColor), colorRect); 
        else
          e.Graphics.FillRectangle(new System.Drawing.Drawing2D.HatchBrush((System.Drawing.Drawing2D.HatchStyle)color.HatchNumber, color.ForeColor, color.BackColor),colorRect);

        if(_ddlColor.Enabled)
          e.Graphics.DrawString(color.Name, _ddlColor.Font, new SolidBrush(e.ForeColor),	new PointF(e.Bounds.X + e.Bounds.Height + 4, e.Bounds.Y)); 
        else
        {
          // When disabled, the text area is repainted in the control colour and the name drawn
          // greyed, since owner drawing skips the default disabled look.
          e.Graphics.FillRectangle(new SolidBrush(SystemColors.Control), 
            new Rectangle(e.Bounds.Height + 3, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height));
          e.Graphics.DrawString(color.Name, _ddlColor.Font, new SolidBrush(SystemColors.ControlDark),	
            new PointF(e.Bounds.X + e.Bounds.Height + 4, e.Bounds.Y)); 
        }
      }
      else if(item is String)
      {
        if(_ddlColor.Enabled)
          e.Graphics.DrawString((string) item, _ddlColor.Font, new SolidBrush(e.ForeColor), 
            new PointF(e.Bounds.X + e.Bounds.Height + 4, e.Bounds.Y));
        else 
        {
          e.Graphics.FillRectangle(new SolidBrush(SystemColors.Control), 
            new Rectangle(1, e.Bounds.Top, e.Bounds.Width + 2, e.Bounds.Height));
          e.Graphics.DrawString((string) item, _ddlColor.Font, new SolidBrush(SystemColors.ControlDark), 
            new PointF(e.Bounds.X + e.Bounds.Height + 4, e.Bounds.Y));
        }
      }
      e.DrawFocusRectangle();
    }

    private void _updownUserDays_ValueChanged(object sender, System.EventArgs e)
    {
      SetControlsForNoIrregularFortschreibung();
      SelectedFortschreibungToString();
      GetFortDates();
    }
    #endregion

    #region public methods

    /// <summary>
    /// Prüft, ob die Fortschreibung mit den angegebenen Daten angelegt werden kann.
    /// </summary>
    /// <param name="duration">Dauer eines Termins</param>
    /// <returns>true wenn ja, sonst false.</returns>
    public bool CheckFortschreibungsEndDate(int duration)
    {
      // Fortschreibungsfarbe ermitteln
      Farbe fortfarbe = null;
      if(_ddlColor.SelectedIndex > 0)
        fortfarbe = (Farbe)_ddlColor.SelectedItem;

      if(_ddlFortschreibungsArt.SelectedIndex > 0)
      {
        Fortschreibung f = new Fortschreibung();
        SetFortschreibungsData(f, fortfarbe);

        Termin t = new Termin();
        t.Start = f.Start;
        t.Ende = t.Start.AddMinutes(duration);
        t.Fortschreibung = f;
        try
        {
          t.Fortschreibung.CreateEintraege(t, DataContainer.Instance.Feiertage, 
            DataContainer.Instance.Ferientermine, DataContainer.Instance.Tage, false);
        }
        catch(Exception ex)
        {
          __logger.Warn("Die Fortschreibung kann mit den angegebenen Daten nicht angelegt werden.", ex);
          return false;
        }
      }
      return true;
    }
    #endregion

    #region private methods

    /// <summary>
    /// Ermittelt alle Fortschreibungsdaten und schreibt sie in die listbox und erzeugt die Markier-Daten für die
    /// Jahresansicht.
    /// </summary>
    private void GetFortDates()
    {
      // Runs after nearly every change: the list box and the year view always get the result, and
      // an empty list when no kind is chosen.
      IList<DateTime> fortDates = new List<DateTime>();
      bool eingabeUngueltig = false;

      // Fortschreibungsfarbe ermitteln
      Farbe fortfarbe = null;
      if(_ddlColor.SelectedIndex > 0)
        fortfarbe = (Farbe)_ddlColor.SelectedItem;

      if(_ddlFortschreibungsArt.SelectedIndex > 0)
      {
        IList<ZeitEintrag> zeiten = new List<ZeitEintrag>();
        IList<ZeitEintrag> hinzufuegen = new List<ZeitEintrag>();
        try
        {
          // A new or replaced recurrence is previewed on a temporary 90-minute Termin; the length
          // only shapes the entries, the preview uses only their dates.
          if(_fortschreibung == null || _fortChanged)
          {
            // Fortschreibung create
            Fortschreibung neufort = new Fortschreibung();
            SetFortschreibungsData(neufort, fortfarbe);

            Termin t = new Termin();
            t.Start = neufort.Start;
            t.Ende = t.Start.AddMinutes(90);
            t.Fortschreibung = neufort;
            zeiten = t.Fortschreibung.CreateEintraege(t, DataContainer.Instance.Feiertage, 
              DataContainer.Instance.Ferientermine, DataContainer.Instance.Tage, false);
          }
          else
          {
            // For an existing recurrence both the entry and its Fortschreibung are cloned, so the
            // preview never changes the live objects.
            ZeitEintrag ez = null;
            if(_zeitEintrag is Termin)
              ez = (Termin)_zeitEintrag.Clone();
            else if(_zeitEintrag is Aufgabe)
              ez = (Aufgabe)_zeitEintrag.Clone();
							
            // If _zeitEintrag is neither a Termin nor an Aufgabe, ez stays null and this line
            // throws; like any exception here, that marks the input invalid.
            ez.Fortschreibung = (Fortschreibung)_zeitEintrag.Fortschreibung.Clone();
            SetFortschreibungsData(ez.Fortschreibung, fortfarbe);
            zeiten = _fortschreibung.ZeitEintraege;
            // The change is computed against the stored start, end and count, so the preview shows
            // the entries the change would produce.
            zeiten = ez.Fortschreibung.ChangeFortschreibung(ez, DataContainer.Instance.Feiertage, 
              DataContainer.Instance.Ferientermine, DataContainer.Instance.Tage, 
              _fortschreibung.Start, _fortschreibung.Ende, _fortschreibung.AnzahlEintraege, false);
          }
        }
        catch(Exception)
        {
          eingabeUngueltig = true;
        }
        foreach(ZeitEintrag z in zeiten)
        {
          // Only the calendar day of each entry is kept; entries on the same day give repeated
          // dates.
          fortDates.Add(z.Start.Date);
        }
        foreach(ZeitEintrag z in hinzufuegen)
        {
          if(!fortDates.Contains(z.Start))
            fortDates.Add(z.Start.Date);
        }
      }
      listBox1.Items.Clear();
      if(eingabeUngueltig)
      {
        // On failure the list box shows a warning over several rows on a red background instead of
        // dates.
        listBox1.Items.Add("Diese Eingabe ");
        listBox1.Items.Add("ist ungültig!");
        listBox1.Items.Add("");
        listBox1.Items.Add("Bitte korrigieren ");
        listBox1.Items.Add("Sie Ihre Daten.");
        listBox1.BackColor = Color.Red;
      }
      else
      {
        listBox1.BackColor = _listBoxStandardColor;
        foreach(DateTime d in fortDates)
        {
          listBox1.Items.Add(d.ToShortDateString());
        }
      }
      jahresAnsicht1.ShowDates = fortDates;
    }

    private void _dtpStart_ValueChanged(object sender, EventArgs e)
    {
      // Keeps end not before start: when the start passes the end, the end is moved up to it, and
      // that raises _dtpDate_ValueChanged, which refreshes the preview, so each path refreshes
      // once.
      if(_dtpDate.Value.Date < _dtpStart.Value.Date)
        _dtpDate.Value = _dtpStart.Value;
      else
        GetFortDates();
    }

    private void _dtpDate_ValueChanged(object sender, EventArgs e)
    {
      // Mirror rule for the end picker: an end before the start pulls the start back, whose
      // handler then does the refresh.
      if(_dtpStart.Value.Date > _dtpDate.Value.Date)
        _dtpStart.Value = _dtpDate.Value;
      else
        GetFortDates();
    }

    private void _updownRepeatTimes_ValueChanged(object sender, EventArgs e)
    {
      GetFortDates();
    }

    private void _ddlColor_SelectedIndexChanged(object sender, EventArgs e)
    {
      GetFortDates();
    }

    private void _cbWorkingDay_CheckedChanged(object sender, EventArgs e)
    {
      GetFortDates();
    }

    private void _cbWorkingFreeDay_CheckedChanged(object sender, EventArgs e)
    {
      GetFortDates();
    }

    private void _cbFerien_CheckedChanged(object sender, EventArgs e)
    {
      GetFortDates();
    }

    private void _cbSaturdays_CheckedChanged(object sender, EventArgs e)
    {
      GetFortDates();
    }

    private void _cbSundays_CheckedChanged(object sender, EventArgs e)
    {
      GetFortDates();
    }

    private void button1_Click(object sender, EventArgs e)
    {
      ShowHideCalendar();
    }

    /// <summary>
    /// Needs a parent form. Expanding doubles the form's width and shifts it left by half the old
    /// width, so it grows on both sides; collapsing undoes this. For example, width 450 at left 300
    /// becomes width 900 at left 75, and collapsing gives width 450 at left 75 + 225 = 300.
    /// </summary>
    private void ShowHideCalendar()
    {
      if(expanded)
      {
        expanded = false;
        this.button1.Text = ">";
        jahresAnsicht1.Visible = false;
        this.ParentForm.Width = this.ParentForm.Width / 2;
        this.ParentForm.Left = this.ParentForm.Left + this.ParentForm.Width / 2;
      }
      else
      {
        expanded = true;
        this.button1.Text = "<";
        jahresAnsicht1.Visible = true;
        this.ParentForm.Left = this.ParentForm.Left - this.ParentForm.Width / 2;
        this.ParentForm.Width = 2 * this.ParentForm.Width;
      }
    }

    /// <summary>
    /// Only collapses; when the calendar is already folded in this does nothing, so it cannot open
    /// it by mistake.
    /// </summary>
    public void CloseCalendar()
    {
      if(expanded)
      {
        ShowHideCalendar();
      }
    }

    #endregion

    private void _btnParent_Click(object sender, EventArgs e)
    {
      // Opens a modal dialog for the current entry and releases it once the dialog closes.
      ParentFortDialog fortDialog = new ParentFortDialog(this.ZeitEintrag);
      fortDialog.ShowDialog();
      fortDialog.Dispose();
    }
	}
}
