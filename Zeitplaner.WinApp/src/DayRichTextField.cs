/*
 * Builds a read-only rich-text summary of one day. It draws on the day record from TagesTexte.Tag,
 * the TagesTexte name lookups, and DataContainer's Ferientermine and open Aufgaben. Every property
 * setter ends in UpdateText, which clears the box and appends one line per shown item through
 * AppendNamen, AppendEintrag and AppendLine. Each line takes its font, colour and background from
 * a zero-length selection at the end of the text. Copy, SelectAll and HasFocus forward to the
 * inner text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Zeitplaner.Business;
using Zeitplaner.Data;
using Settings = Zeitplaner.WinApp.Properties.Settings;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Zeigt die Daten eines Tages als Text: Datum, Feiertage, Ferien, Geburts-, Namens-, Todes-
    /// und Jahrestage, Tagesinfo, Farbnamen, Termine und Aufgaben. Die Show-Eigenschaften wählen
    /// die Teile; jede Änderung (auch von Date) baut den Text neu auf. Der Rand (3 Pixel) zeigt
    /// den heutigen Tag (rot) und das Wochenende (KalBackColorWeekend), sonst BackColor.
    /// </summary>
    public class DayRichTextField : UserControl
    {
        private Panel _rand;
        private RichTextBox _richTextBox;
        /// <summary>
        /// Bold copy of the text box font, made once in the constructor, reused for every bold line
        /// and disposed in Dispose.
        /// </summary>
        private Font _fettSchrift;

        /// <summary>
        /// Holds only the date part, because the Date setter truncates with .Date; this is why
        /// UpdateText compares against DateTime.MaxValue.Date.
        /// </summary>
        private DateTime _date = DateTime.Now.Date;
        private string _startText = "";
        private Color _fontColor = Color.Black;
        private bool _longDateFormat;
        /// <summary>
        /// The display flags default to true except _showTodayText, so a new field shows every
        /// section with the short date format.
        /// </summary>
        private bool _showDate = true;
        private bool _showTodayText;
        private bool _showHolidays = true;
        private bool _showFerien = true;
        private bool _showBirthDays = true;
        private bool _showNameDays = true;
        private bool _showDeathDays = true;
        private bool _showAnniversaries = true;
        private bool _showTagesinfo = true;
        private bool _showColorNames = true;
        private bool _showTermine = true;
        private bool _showAufgaben = true;
        private bool _showAufgabenHeaderAlways = true;
        private bool _showBackColor = true;
        private bool _showDataColors = true;
        private bool _showWeekDayBackColor = true;
        private bool _showCurrentDay = true;

        public DayRichTextField()
        {
            InitializeComponent();
            // The bold font must exist before UpdateText runs, because the date line is appended
            // in bold.
            _fettSchrift = new Font(_richTextBox.Font, FontStyle.Bold);
            UpdateText();
        }

        #region Eigenschaften

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime Date
        {
            get { return _date; }
            // The time of day is dropped, so the today checks in UpdateText compare plain dates;
            // for example, 3 pm today equals DateTime.Today.
            set { _date = value.Date; UpdateText(); }
        }

        /// <summary>
        /// Eigene Zeile vor dem Datum; leer: keine.
        /// </summary>
        public string StartText
        {
            get { return _startText; }
            // Null is stored as "", so UpdateText can read its Length without a check.
            set { _startText = value ?? ""; UpdateText(); }
        }

        public Color FontColor
        {
            get { return _fontColor; }
            set { _fontColor = value; UpdateText(); }
        }

        /// <summary>
        /// Datum lang ("Montag, 3. März 2025") statt "Mo, 03.03.2025".
        /// </summary>
        public bool LongDateFormat
        {
            get { return _longDateFormat; }
            set { _longDateFormat = value; UpdateText(); }
        }

        public bool ShowDate
        {
            get { return _showDate; }
            set { _showDate = value; UpdateText(); }
        }

        /// <summary>
        /// "Heute, " vor dem Datum, wenn Date heute ist.
        /// </summary>
        public bool ShowTodayText
        {
            get { return _showTodayText; }
            set { _showTodayText = value; UpdateText(); }
        }

        public bool ShowHolidays
        {
            get { return _showHolidays; }
            set { _showHolidays = value; UpdateText(); }
        }

        public bool ShowFerien
        {
            get { return _showFerien; }
            set { _showFerien = value; UpdateText(); }
        }

        public bool ShowBirthDays
        {
            get { return _showBirthDays; }
            set { _showBirthDays = value; UpdateText(); }
        }

        public bool ShowNameDays
        {
            get { return _showNameDays; }
            set { _showNameDays = value; UpdateText(); }
        }

        public bool ShowDeathDays
        {
            get { return _showDeathDays; }
            set { _showDeathDays = value; UpdateText(); }
        }

        public bool ShowAnniversaries
        {
            get { return _showAnniversaries; }
            set { _showAnniversaries = value; UpdateText(); }
        }

        public bool ShowTagesinfo
        {
            get { return _showTagesinfo; }
            set { _showTagesinfo = value; UpdateText(); }
        }

        /// <summary>
        /// Namen der manuell eingetragenen Tagesfarben.
        /// </summary>
        public bool ShowColorNames
        {
            get { return _showColorNames; }
            set { _showColorNames = value; UpdateText(); }
        }

        public bool ShowTermine
        {
            get { return _showTermine; }
            set { _showTermine = value; UpdateText(); }
        }

        public bool ShowAufgaben
        {
            get { return _showAufgaben; }
            set { _showAufgaben = value; UpdateText(); }
        }

        /// <summary>
        /// Die Überschrift "Aufgaben:" auch an Tagen ohne Aufgaben.
        /// </summary>
        public bool ShowAufgabenHeaderAlways
        {
            get { return _showAufgabenHeaderAlways; }
            set { _showAufgabenHeaderAlways = value; UpdateText(); }
        }

        /// <summary>
        /// Hintergrund des Textes in der ersten Tagesfarbe.
        /// </summary>
        public bool ShowBackColor
        {
            get { return _showBackColor; }
            set { _showBackColor = value; UpdateText(); }
        }

        /// <summary>
        /// Termine und Aufgaben mit ihrer Farbe hinterlegt.
        /// </summary>
        public bool ShowDataColors
        {
            get { return _showDataColors; }
            set { _showDataColors = value; UpdateText(); }
        }

        public bool ShowWeekDayBackColor
        {
            get { return _showWeekDayBackColor; }
            set { _showWeekDayBackColor = value; UpdateText(); }
        }

        public bool ShowCurrentDay
        {
            get { return _showCurrentDay; }
            set { _showCurrentDay = value; UpdateText(); }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Focus, copying and selecting all act on the inner RichTextBox, since it, not the
        /// UserControl, holds the caret and selection.
        /// </summary>
        public bool HasFocus()
        {
            return _richTextBox.Focused;
        }

        public void Copy()
        {
            _richTextBox.Copy();
        }

        public void SelectAll()
        {
            _richTextBox.SelectAll();
        }

        /// <summary>
        /// Baut Text, Hintergrund und Rand für _date neu auf.
        /// </summary>
        private void UpdateText()
        {
            // DateTime.MaxValue: kein Tag (Maus außerhalb der Tage), das Feld bleibt leer.
            bool keinTag = _date == DateTime.MaxValue.Date;
            // With no day, tag stays null and TagesTexte.Tag is not called; every section below
            // that needs tag is then skipped.
            KalenderTag tag = keinTag ? null : TagesTexte.Tag(_date);

            // Today takes precedence over the weekend: a Saturday that is today gets the red
            // border, not KalBackColorWeekend.
            if (_showCurrentDay && _date == DateTime.Today)
                _rand.BackColor = Color.Red;
            else if (_showWeekDayBackColor && (_date.DayOfWeek == DayOfWeek.Saturday || _date.DayOfWeek == DayOfWeek.Sunday))
                _rand.BackColor = Settings.Default.KalBackColorWeekend;
            else
                _rand.BackColor = Color.Empty; // wie BackColor des Feldes

            // The box background is white unless ShowBackColor is set and the day has at least one
            // Tagesfarbe; then it uses the first one.
            Color backColor = Color.White;
            if (_showBackColor && tag != null && tag.Farben.Count > 0)
                backColor = tag.Farben[0].BackColor;

            _richTextBox.Clear();
            // BackColor is set before any AppendLine, because AppendLine copies it as the
            // background of lines that have no colour of their own.
            _richTextBox.BackColor = backColor;
            _richTextBox.ForeColor = _fontColor;
            // The no-day case returns after clearing, leaving an empty box with the border colour
            // already set.
            if (keinTag)
                return;

            if (_startText.Length > 0)
                AppendLine(_startText, false, Color.Empty);

            if (_showDate)
            {
                // The long form uses the culture's "D" pattern; the short form joins the
                // abbreviated weekday and the short date pattern with ", ".
                string datum = _longDateFormat
                    ? _date.ToString("D", CultureInfo.CurrentCulture)
                    : _date.ToString("ddd", CultureInfo.CurrentCulture) + ", " + _date.ToString("d", CultureInfo.CurrentCulture);
                if (_showTodayText && _date == DateTime.Today)
                    datum = "Heute, " + datum;
                AppendLine(datum, true, Color.Empty);
            }

            // AppendNamen writes "Titel: names" and drops the line when a lookup returns null or
            // an empty string, so sections without data leave no line.
            if (_showHolidays) AppendNamen("Feiertag", TagesTexte.FeiertagsNamen(_date));
            if (_showFerien) AppendNamen("Ferien", DataContainer.Instance.Ferientermine.FerienName(_date));
            if (_showBirthDays) AppendNamen("Geburtstag", TagesTexte.GeburtstagsNamen(_date));
            if (_showNameDays) AppendNamen("Namenstag", TagesTexte.NamenstagsNamen(_date));
            if (_showDeathDays) AppendNamen("Todestag", TagesTexte.TodestagsNamen(_date));
            if (_showAnniversaries) AppendNamen("Jahrestag", TagesTexte.JahrestagsNamen(_date));
            if (_showTagesinfo && tag != null) AppendNamen("Tagesinfo", tag.Tagesinfo);

            // Joins the Name of every Tagesfarbe with ", "; a day with no colours joins to "", and
            // AppendNamen writes nothing.
            if (_showColorNames && tag != null)
            {
                List<string> farben = new List<string>();
                foreach (IFarbe f in tag.Farben) farben.Add(f.Name);
                AppendNamen("Farben", string.Join(", ", farben));
            }

            // The "Termine:" header appears only when the day has at least one Termin, unlike the
            // Aufgaben header below.
            if (_showTermine && tag != null && tag.Termine.Count > 0)
            {
                AppendLine("Termine:", true, Color.Empty);
                foreach (Termin t in tag.Termine)
                    AppendEintrag(t);
            }

            if (_showAufgaben)
            {
                // Collects the day's own tasks first, then adds the open tasks for the date. Tasks
                // already in the list are skipped by List.Contains, so a task found in both
                // sources is shown once.
                List<Aufgabe> aufgaben = new List<Aufgabe>();
                if (tag != null) aufgaben.AddRange(tag.Aufgaben);
                // Offene Aufgaben gelten an jedem Tag ihres offenen Zeitraums.
                foreach (Aufgabe a in DataContainer.Instance.GetOpenAufgabenAtDate(_date))
                {
                    if (!aufgaben.Contains(a)) aufgaben.Add(a);
                }
                // With ShowAufgabenHeaderAlways the header is written even for an empty list, so
                // "Aufgaben:" can stand alone as the last line.
                if (aufgaben.Count > 0 || _showAufgabenHeaderAlways)
                    AppendLine("Aufgaben:", true, Color.Empty);
                foreach (Aufgabe a in aufgaben)
                    AppendEintrag(a);
            }

            // Moves the caret to the start with an empty selection, so the last appended line does
            // not stay selected.
            _richTextBox.Select(0, 0);
        }

        private void AppendNamen(string titel, string namen)
        {
            if (!string.IsNullOrEmpty(namen))
                AppendLine(titel + ": " + namen, false, Color.Empty);
        }

        /// <summary>
        /// Eine Zeile für einen Termin oder eine Aufgabe, formatiert wie in den Einstellungen für
        /// Textfelder (TF...).
        /// </summary>
        private void AppendEintrag(ZeitEintrag eintrag)
        {
            Settings s = Settings.Default;
            // Every TF setting is read from Settings.Default on each call, so changed settings
            // show after the next UpdateText.
            string text = eintrag.ToString(_date, s.TFStart, s.TFEnd, s.TFLocation, s.TFAdr, s.TFLocationPreName,
                s.TFLocationPreNameText, s.TFTwoLines, s.TFDuration, s.TFCategory, s.TFParticipants);
            // The entry colour is used only with ShowDataColors and a non-null Farbe; otherwise
            // Color.Empty makes AppendLine use the box background.
            Color back = _showDataColors && eintrag.Farbe != null ? eintrag.Farbe.BackColor : Color.Empty;
            AppendLine(text, false, back);
        }

        private void AppendLine(string text, bool bold, Color backColor)
        {
            // Every line except the first starts with "\n", so the text does not end with an empty
            // line.
            if (_richTextBox.TextLength > 0)
                text = "\n" + text;
            // A zero-length selection at the end makes the following Selection settings apply to
            // the text inserted by SelectedText, so they must be set before that assignment.
            _richTextBox.Select(_richTextBox.TextLength, 0);
            _richTextBox.SelectionFont = bold ? _fettSchrift : _richTextBox.Font;
            _richTextBox.SelectionColor = _fontColor;
            // An empty colour means the line has no background of its own. Otherwise the given
            // colour is used; Color.Navy (0, 0, 128) has a brightness of about 0.25, which is
            // below 0.4, so its text is white.
            if (backColor.IsEmpty)
            {
                _richTextBox.SelectionBackColor = _richTextBox.BackColor;
            }
            else
            {
                _richTextBox.SelectionBackColor = backColor;
                // Auf dunklen Farben wird der Text weiß.
                if (backColor.GetBrightness() < 0.4f) _richTextBox.SelectionColor = Color.White;
            }
            _richTextBox.SelectedText = text;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The bold font is created outside the designer code, so it is disposed here when
            // disposing is true, before the base class disposes the child controls.
            if (disposing) _fettSchrift.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The text box fills _rand, whose 3-pixel Padding leaves a frame in the panel's BackColor
        /// around it; the box is read-only, borderless and does not turn URLs into links.
        /// </summary>
        private void InitializeComponent()
        {
            this._rand = new System.Windows.Forms.Panel();
            this._richTextBox = new System.Windows.Forms.RichTextBox();
            this._rand.SuspendLayout();
            this.SuspendLayout();
            // 
            // _rand
            // 
            this._rand.Controls.Add(this._richTextBox);
            this._rand.Dock = System.Windows.Forms.DockStyle.Fill;
            this._rand.Name = "_rand";
            this._rand.Padding = new System.Windows.Forms.Padding(3);
            // 
            // _richTextBox
            // 
            this._richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._richTextBox.DetectUrls = false;
            this._richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._richTextBox.Name = "_richTextBox";
            this._richTextBox.ReadOnly = true;
            this._richTextBox.TabIndex = 0;
            this._richTextBox.Text = "";
            // 
            // DayRichTextField
            // 
            this.Controls.Add(this._rand);
            this.Name = "DayRichTextField";
            this.Size = new System.Drawing.Size(250, 130);
            this._rand.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
