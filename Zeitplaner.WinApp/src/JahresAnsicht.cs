/*
 * Renders a scrollable year calendar as a Windows Forms user control, with one row per displayed
 * month and one column per day slot: 37 weekday-aligned slots or 31 plain day numbers. On every
 * paint FensterGroessenBestimmen recomputes the layout and fills the per-slot width and per-month
 * height arrays. SumTage and SumMonate turn those arrays into pixel offsets, and painting,
 * printing, hit-testing and the day-detail popup all use those offsets. Month indices run past 12
 * into following years, and Jahr and Monat map them back. Mouse tools and the context menu edit
 * day colours in the shared DataContainer, while paging methods move the month range and raise
 * DateSpanChanged.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using log4net;
using Zeitplaner.Business;
using Zeitplaner.Business.CalendarCalc;
using Zeitplaner.Data;
using Zeitplaner.WinApp.Properties;

#endregion

namespace Zeitplaner.WinApp
{
    /// <summary>
    ///     Summary description for JahresAnsicht.
    /// </summary>
    public class JahresAnsicht : UserControl
    {
        #region Constructors

        /// <summary>
        /// InitializeComponent builds the context menu and wires its handlers.
        /// EnableShowStdPlanCtrl starts as true, so the day-detail popup can appear once the
        /// setting, the data version and a left click in the grid also allow it.
        /// </summary>
        public JahresAnsicht()
        {

            InitializeComponent();

            EnableShowStdPlanCtrl = true;
        }

        /// <summary>
        /// Chains to the default constructor and then assigns through the properties, not the
        /// fields. The year therefore goes through the 1583..9998 range check, and an out-of-range
        /// value silently keeps the current year. Setting the colour view raises AnsichtsArtChanged
        /// and forces the pointer tool for non-manual views.
        /// </summary>
        public JahresAnsicht(int jahr, FarbAnsichtsArt ansichtsart)
            : this()
        {
            Anzeigejahr = jahr;
            FarbAnsichtsArt = ansichtsart;
        }

        #endregion

        #region Attributes
        /// <summary>
        /// When true, the background paints transparent and the context menu opening handler hides
        /// every entry except the month-count and paging submenus.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseForShowDates = false;

        /// <summary>
        /// Dates painted as a solid black block over the cell's colour area. The paint loop looks
        /// up dates built as new DateTime(y, m, d), which are at midnight, so an entry with a time
        /// of day never matches Contains.
        /// </summary>
        private IList<DateTime> _showDates = new List<DateTime>();
        private bool _showBackGroundTransparent = false;
        private bool _printLegend = false;
        private bool _printBackgroundColors = false;
        /// <summary>
        /// Year of display month index 1; month indices 13 and above belong to the following years,
        /// e.g. index 14 is February of _anzeigeJahr + 1.
        /// </summary>
        private int _anzeigeJahr = DateTime.Now.Year;
        /// <summary>
        /// Selects between weekday-aligned columns, where a month is shifted right by the weekday
        /// offset of its 1st, and plain day-number columns 1..31.
        /// </summary>
        private YearDayOrder _dayOrder = YearDayOrder.WeekDayOrder;
        /// <summary>
        /// Phase flag flipped by the blink timer; while it is true, the day cells that contain
        /// _blinkingFarbe are painted with inverted background colours.
        /// </summary>
        private bool _blinkingInterval = false;
        private Farbe _blinkingFarbe = null;
        private Timer _blinkTimer;

        /// <summary>
        /// Number of day slots for the current DayOrder: 37 in weekday order, which is 31 days plus
        /// room for a first-of-month offset of up to 6 slots, and 31 in day-number order.
        /// </summary>
        private int _maxTage = 37;
        /// <summary>
        /// _startTag and _endTag form the visible 1-based slot range. A drag-zoom in
        /// JahresAnsicht_MouseUp narrows it, and a reverse drag or a DayOrder change resets it to
        /// the full range.
        /// </summary>
        private int _startTag = 1;
        private int _endTag = 37;
        /// <summary>
        /// _startMonat and _endMonat are 1-based display month indices relative to _anzeigeJahr.
        /// _endMonat may exceed 12, so 1..15 shows January of this year through March of the next.
        /// </summary>
        private int _startMonat = 1;
        private int _endMonat = 12;

        /// <summary>
        /// Layout results written by FensterGroessenBestimmen on every paint: total drawable size,
        /// grid size, uniform slot width (_optx) and month row height (_opty), and the grid origin
        /// (_startx, _starty).
        /// </summary>
        private int _gesamtbreite;
        private int _gesamthoehe;
        private int _breite;
        private int _hoehe;
        private int _optx;
        private int _opty;
        private int _startx;
        private int _starty;

        /// <summary>
        /// _monthBorder is the configured width of the month-name column exposed as MonatsRand;
        /// _monatsRand is the working value derived from it, with the left page margin added when
        /// printing.
        /// </summary>
        private int _monthBorder = 100;
        private int _monatsRand = 100;
        /// <summary>
        /// Height of the weekday header row, recomputed per layout and clamped between
        /// _minWochentagsRand and _maxWochentagsRand; the min and max shift down by the top margin
        /// when printing.
        /// </summary>
        private int _wochentagsRand = 43;
        private int _minWochentagsRand = 25;
        private int _maxWochentagsRand = 43;
        private int _monatsnamenAbstand = 12;
        private int _wochentagsnamenAbstand = 12;
        /// <summary>
        /// Outer margins top, left, right, bottom. They are zero or 5 px on screen and taken from
        /// the page margin bounds when printing. The _min variants are the extra gaps subtracted
        /// from the grid size.
        /// </summary>
        private int _rando = 0;
        private int _randl = 0;
        private int _randr = 5;
        private int _randu = 5;
        private int _minRandr = 5;
        private int _minRandu = 5;
        /// <summary>
        /// Horizontal and vertical inset of colour stripes inside a cell. The ring left around the
        /// stripes shows holiday and Ferien colours, and the usable stripe height is the row height
        /// minus 1 minus 2 * 8.
        /// </summary>
        private int _farbrandlr = 3;
        private int _farbrandou = 8;
        /// <summary>
        /// Row height per calendar month, indexed by (month - 1) % 12, so display index 13 shares
        /// the entry of index 1. FensterGroessenBestimmen writes the same value into all twelve
        /// entries.
        /// </summary>
        private int[] _monate = new int[12];
        /// <summary>
        /// Width per day slot, indexed by slot - 1; reallocated to _maxTage entries when DayOrder
        /// changes, and every entry set to _optx by FensterGroessenBestimmen.
        /// </summary>
        private int[] _tage = new int[37];
        /// <summary>
        /// Rubber-band drag state. _mouseDragRect is kept in screen coordinates because
        /// ControlPaint.DrawReversibleFrame draws in screen space, and it is drawn twice to erase.
        /// </summary>
        private bool _isMouseDragging = false;
        private Rectangle _mouseDragRect = new Rectangle(new Point(0, 0), new Size(0, 0));
        /// <summary>
        /// Today-frame pulse: grey level 0..255 used by DrawDayNow, its direction, and a step size
        /// that shrinks while brightening and grows back to 22 while darkening (see dayNowTick).
        /// </summary>
        private int _colorNrDayNow = 0;
        private bool _colorUp = true;
        private Timer _dayNow = null;
        private int _colordiff = 22;

        /// <summary>
        /// Point sizes for day numbers, weekday texts, calendar-week numbers and entry texts; the
        /// defaults of 5 are replaced in SetFontSettingValues only by positive settings (1..20 for
        /// the entry text).
        /// </summary>
        private int _fontSizeDayNo = 5;
        private int _fontSizeWeekDy = 5;
        private int _fontSizeKw = 5;
        private int _yearTextFontSize = 5;

        /// <summary>
        /// Fonts rebuilt from the settings in SetFontSettingValues; _dataFont is also replaced
        /// while drawing when text auto-sizing is on, so its size carries over from one cell to the
        /// next.
        /// </summary>
        private Font _tageszahlschrift;
        private Font _jahreszahlschrift = new Font("Times New Roman", 16, FontStyle.Bold);
        private Font _monatsschrift = new Font("MS Sans Serif", 9);
        private Font _kwschrift;
        private Font _dataFont;

        /// <summary>
        /// Date of the cell under the pointer, or DateTime.MaxValue outside any day cell.
        /// Comparisons use .Date, so a move within the same cell raises nothing.
        /// </summary>
        private DateTime _mouseDate = DateTime.Now;
        /// <summary>
        /// Target date for context-menu actions. PaintOnMouseClick refreshes it on every mouse move
        /// and click, falling back to DateTime.Now when the pointer is not over a day cell.
        /// </summary>
        private DateTime _contextDate = DateTime.Now;

        /// <summary>
        /// Colour applied by the FarbePlus, FarbeMinus and FarbeNeu tools. Farben_FarbListeChanged
        /// clears it when the colour leaves the colour list.
        /// </summary>
        private Farbe _selectedFarbe = null;
        private FarbTool _mausZeiger = FarbTool.Zeiger;

        /// <summary>
        /// Toggled by a left click in the grid; while true, hovering a day opens a DayStdPlan popup
        /// and highlights the cell.
        /// </summary>
        private bool _showDayDetails = false;
        private Point _mouseDragStartPoint;
        private Point _mouseStartPoint;
        private Point _mouseEndPoint;
        private FarbAnsichtsArt _ansichtsart = FarbAnsichtsArt.ManuelleFarben;

        /// <summary>
        /// Display options copied from the settings by SetOptionValues; the start, end, location,
        /// address, duration, category and attendee flags are passed on to the DataInformation text
        /// builders.
        /// </summary>
        private bool _showAllColorNames = true;
        private bool _showFirstColorName = false;
        private bool _showHolidays = true;
        private bool _showFerien = true;
        private bool _showBirthdays = true;
        private bool _showNamedays = true;
        private bool _showAnniversaries = true;
        private bool _showDeathdays = true;
        private bool _showStart;
        private bool _showEnd;
        private bool _showLocation;
        private bool _showAdr;
        private bool _showPreLocationText;
        private string _prelocationText = "Ort:";
        private bool _twolines = true;
        private bool _showDuration;
        private bool _showCategory;
        private bool _showAttendees;

        /// <summary>
        /// One-pixel offset subtracted in the grid closing lines and separators so that they stop
        /// just short of the grid origin.
        /// </summary>
        private int qx = 1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem ansichtÖffnenToolStripMenuItem;
        private ToolStripMenuItem monatsansichtToolStripMenuItem;
        private ToolStripMenuItem mowoansichtToolStripMenuItem;
        private ToolStripMenuItem zweiwochenAnsichtToolStripMenuItem;
          private ToolStripMenuItem wochenansichtToolStripMenuItem;
        private ToolStripMenuItem tagesansichtToolStripMenuItem1;
        private ToolStripMenuItem stundenplanToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem _menuItemDeleteAllFarben;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem _menuItemNewFarbe;
        private ToolStripMenuItem _menuItemAddFarbe;
        private ToolStripMenuItem _menuItemDeleteFarbe;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem neuerEintragToolStripMenuItem;
        private ToolStripMenuItem neuerTerminToolStripMenuItem;
        private ToolStripMenuItem neueAufgabeToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem anzahlMonateToolStripMenuItem;
        private ToolStripMenuItem einenMonatMehrToolStripMenuItem;
        private ToolStripMenuItem einenMonatWenigerToolStripMenuItem;
        private ToolStripMenuItem blätternToolStripMenuItem;
        private ToolStripMenuItem einJahrVorToolStripMenuItem;
        private ToolStripMenuItem einJahrZurückToolStripMenuItem;
        private ToolStripMenuItem einenMonatVorToolStripMenuItem;
        private ToolStripMenuItem einJahrVorToolStripMenuItem1;
        private ToolStripMenuItem aktuellesJahrToolStripMenuItem;
        private ToolStripMenuItem monatswandkalenderToolStripMenuItem;
        private ToolStripMenuItem arbeitswocheToolStripMenuItem;
        private ToolStripMenuItem planungsübersichtToolStripMenuItem;
        private ToolStripMenuItem _menuItemEditFarbe;
        /// <summary>
        /// Value passed to the data layer with every colour added through a mouse tool or the
        /// context menu.
        /// </summary>
        private TagesfarbenValue _tagesfarbenValue;
        private bool _enableShowStdPlanCtrl;
        private bool _printHeader;
        private string _printHeaderText;

        #endregion

        #region Events

        /// <summary>
        /// Raised with the first day of the start month and the last day of the end month whenever
        /// the year or the month range changes through the paging and month-count methods.
        /// </summary>
        public event EventHandler<DateSpanEventArgs> DateSpanChanged;

        /// <summary>
        /// Raised when the date under the pointer changes, with DateTime.MaxValue when the pointer
        /// leaves the day cells or the control.
        /// </summary>
        public event EventHandler<DateEventArgs> MouseDateChanged;

        /// <summary>
        /// Raised to ask the host to open another view for a date; this control never opens the
        /// views itself.
        /// </summary>
        public event EventHandler<AnsichtEventArgs> OpenAnsicht;

        public event EventHandler<AnsichtsArtEventArgs> AnsichtsArtChanged;

        /// <summary>
        /// Public so that the host can re-announce the current colour view; the FarbAnsichtsArt
        /// setter also calls it after every assignment.
        /// </summary>
        public void NotifyAnsichtsArtChanged(FarbAnsichtsArt ansichtsArt)
        {
            if (AnsichtsArtChanged != null)
                this.AnsichtsArtChanged(this, new AnsichtsArtEventArgs(ansichtsArt));
        }

        /// <summary>
        /// Notify helpers check for subscribers first, because raising an event that has no handler
        /// would throw a NullReferenceException.
        /// </summary>
        private void NotifyOpenAnsicht(Ansicht ansicht, DateTime date, bool openNewWindow)
        {
            if (OpenAnsicht != null)
                this.OpenAnsicht(this, new AnsichtEventArgs(ansicht, date, openNewWindow));
        }

        private void NotifyDateSpanChanged(DateTime start, DateTime ende)
        {
            if (DateSpanChanged != null)
                DateSpanChanged(this, new DateSpanEventArgs(start, ende));
        }

        private void NotifyMouseDateChanged(DateTime date)
        {
            if (MouseDateChanged != null)
                this.MouseDateChanged(this, new DateEventArgs(date));
        }
        /// <summary>
        /// Dates which should be shown in full black
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<DateTime> ShowDates
        {
            get
            {
                return _showDates;
            }
            set
            {
                // Replacing the list triggers a repaint; adding to or removing from the existing
                // list in place does not, so callers must call Invalidate themselves.
                _showDates = value;
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Anzeigejahr
        {
            get { return _anzeigeJahr; }
            set
            {
                // The first year must be at least 1583, and the year of the last displayed month,
                // value + (_endMonat - 1) / 12, must not pass 9998. With _endMonat 24, 9997 passes
                // (9998) but 9998 fails (9999). A rejected value changes nothing and raises no
                // event.
                if (value >= 1583 && value + (_endMonat - 1) / 12 <= 9998)
                {
                    _anzeigeJahr = value;
                    this.Invalidate();
                    // The span event follows the change so that listeners see the new year;
                    // UpdateCurrentMousePosition then re-reads the date under the stationary
                    // pointer, which now points at another year.
                    NotifyDateSpanChanged();
                    UpdateCurrentMousePosition();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FarbAnsichtsArt FarbAnsichtsArt
        {
            get
            {
                return _ansichtsart;
            }
            set
            {
                // Views other than manual colours switch to the pointer tool through MausZeiger,
                // whose setter applies the same rule, so a colour tool cannot remain active while
                // stripes come from Termine or Aufgaben.
                _ansichtsart = value;
                if (_ansichtsart != FarbAnsichtsArt.ManuelleFarben)
                {
                    MausZeiger = FarbTool.Zeiger;
                }
                this.Invalidate();
                NotifyAnsichtsArtChanged(_ansichtsart);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public YearDayOrder DayOrder
        {
            get { return _dayOrder; }
            set
            {
                // Switching order resizes the slot model. _maxTage becomes 37 or 31, any zoomed
                // day range is discarded, and _tage is reallocated. Its entries stay zero until
                // the next paint runs FensterGroessenBestimmen.
                _dayOrder = value;
                if (DayOrder == YearDayOrder.WeekDayOrder)
                    _maxTage = 37;
                else
                    _maxTage = 31;

                _startTag = 1;
                _endTag = _maxTage;
                _tage = new int[_maxTage];
                this.Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Farbe BlinkingFarbe
        {
            get
            {
                return _blinkingFarbe;
            }
            set
            {
                // The blink timer is created once, on the first non-null colour, and is owned by
                // the components container, so components.Dispose releases it. A null colour stops
                // it and clears the phase, and a colour starts it with the inverted phase first.
                _blinkingFarbe = value;
                if (_blinkTimer == null && _blinkingFarbe != null)
                {
                    _blinkTimer = new Timer(components);
                    _blinkTimer.Tick += new EventHandler(_blinkTimer_Tick);
                    _blinkTimer.Enabled = false;
                    _blinkTimer.Interval = 500;
                }
                if (_blinkingFarbe == null && _blinkTimer != null)
                {
                    _blinkTimer.Enabled = false;
                    _blinkingInterval = false;
                }
                else if (_blinkTimer != null)
                {
                    _blinkingInterval = true;
                    _blinkTimer.Enabled = true;
                }
                this.Invalidate();
            }
        }

        private void _blinkTimer_Tick(object sender, EventArgs e)
        {
            // Flips the inversion phase every 500 ms and repaints the whole control, because any
            // visible day may contain the blinking colour.
            _blinkingInterval = !_blinkingInterval;
            this.Invalidate();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Farbe SelectedFarbe
        {
            get { return _selectedFarbe; }
            set
            {
                // No repaint is needed, because the selected colour only affects what the next
                // tool click or drag writes.
                _selectedFarbe = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FarbTool MausZeiger
        {
            get { return _mausZeiger; }
            set
            {
                // Two overrides run in order: outside manual-colour view the tool falls back to
                // the pointer, and a non-pointer tool without the cursor file also falls back to
                // the pointer, with an error dialog.
                _mausZeiger = value;
                if (_ansichtsart != FarbAnsichtsArt.ManuelleFarben)
                {
                    _mausZeiger = FarbTool.Zeiger;
                }

                if (_mausZeiger != FarbTool.Zeiger && CursorFactory.CursorFileExists == false)
                {
                    _mausZeiger = FarbTool.Zeiger;
                    MessageDialog.ShowErrorNoCursorFileExists(this);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean ShowBackGroundTransparent
        {
            get { return _showBackGroundTransparent; }
            set { _showBackGroundTransparent = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MonatsRand
        {
            // Stored as the configured month-name column width; FensterGroessenBestimmen reads it
            // at the next paint, so callers should Invalidate after changing it.
            get { return _monthBorder; }
            set { _monthBorder = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean PrintLegend
        {
            get { return _printLegend; }
            set { _printLegend = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PrintBackgroundColors
        {
            get { return _printBackgroundColors; }
            set { _printBackgroundColors = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TagesfarbenValue TagesfarbenValue
        {
            get { return _tagesfarbenValue; }
            set { _tagesfarbenValue = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableShowStdPlanCtrl
        {
            get { return _enableShowStdPlanCtrl; }
            set { _enableShowStdPlanCtrl = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PrintHeader
        {
            get { return _printHeader; }
            set { _printHeader = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PrintHeaderText
        {
            get { return _printHeaderText; }
            set { _printHeaderText = value; }
        }

        #endregion

        #region EventHandler


        /// <summary>
        /// The setup order matters. Fonts and the provisional array sizes come first, then the
        /// paint styles, then the data-change subscriptions (Dispose removes each of them), then
        /// the option flags, the mouse handlers and the today-pulse timer. Menu visibility depends
        /// on the data version.
        /// </summary>
        private void JahresAnsicht_Load(object sender, EventArgs e)
        {
            if (DesignMode == false && CursorFactory.CursorFileExists == false)
            {
                MessageDialog.ShowErrorNoCursorFileExists(this);
            }

            // Fonts must exist before the first paint, which measures text with _monatsschrift and
            // draws day numbers with _tageszahlschrift.
            SetFontSettingValues();

            // Gives every slot and month a provisional 10 px size, so that hit-testing before the
            // first paint does not walk zero widths; the first layout overwrites these values.
            for (int i = 0; i < _tage.Length; i++)
                _tage[i] = 10;
            for (int i = 0; i < _monate.Length; i++)
                _monate[i] = 10;

            // Double buffering with AllPaintingInWmPaint and UserPaint avoids flicker from the
            // many FillRectangle calls; ResizeRedraw repaints on resize because all sizes derive
            // from the control size.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);

            // These handlers attach to the long-lived DataContainer singleton; Dispose removes the
            // same handlers, otherwise the singleton would keep the disposed control alive and
            // call into it.
            DataContainer.Instance.Tage.TagesDatenChanged += new EventHandler<DateListEventArgs>(Tage_TagesDatenChanged);
            DataContainer.Instance.Feiertage.DataListChanged += new EventHandler<BaseItemEventArgs<Feiertag>>(AnsichtAktualisieren);
            DataContainer.Instance.Farben.DataListChanged += Farben_FarbListeChanged;
            Helper.OptionsChanged += new EventHandler(Helper_OptionsChanged);

            SetOptionValues();

            this.MouseDown += new MouseEventHandler(JahresAnsicht_MouseDown);
            this.MouseUp += new MouseEventHandler(JahresAnsicht_MouseUp);
            this.MouseMove += new MouseEventHandler(JahresAnsicht_MouseMove);

            // The today-pulse timer belongs to the components container; its interval and enabled
            // state come from the settings and are updated again in Helper_OptionsChanged.
            _dayNow = new Timer(this.components);
            _dayNow.Interval = Zeitplaner.WinApp.Properties.Settings.Default.KalDayNowBlinkSpeed;
            _dayNow.Tick += new EventHandler(dayNowTick);
            _dayNow.Enabled = Zeitplaner.WinApp.Properties.Settings.Default.KalDayNowBlink;

            // The Arbeitswoche entry needs data version 3 or higher and the Planungsübersicht
            // entry version 4 or higher.
            arbeitswocheToolStripMenuItem.Visible = Data.DataContainer.Instance.VersionInfo >= 3;
            planungsübersichtToolStripMenuItem.Visible = Data.DataContainer.Instance.VersionInfo >= 4;
        }

        private void Tage_TagesDatenChanged(object sender, DateListEventArgs e)
        {
            AnsichtAktualisieren(sender, e);
        }

        /// <summary>
        /// Drops the selected colour when it was removed from the colour list, so the tools cannot
        /// write a deleted colour into days; then repaints.
        /// </summary>
        private void Farben_FarbListeChanged(object sender, BaseItemEventArgs<Farbe> e)
        {
            if (DataContainer.Instance.Farben.Contains(_selectedFarbe) == false)
            {
                _selectedFarbe = null;
            }

            AnsichtAktualisieren(sender, e);
        }

        private void Helper_OptionsChanged(object sender, EventArgs e)
        {
            // The day order is reassigned only when it differs, because the DayOrder setter resets
            // the zoomed day range and reallocates _tage.
            if (this.DayOrder != (YearDayOrder)Zeitplaner.WinApp.Properties.Settings.Default.KalDayOrder)
            {
                this.DayOrder = (YearDayOrder)Zeitplaner.WinApp.Properties.Settings.Default.KalDayOrder;
            }
            // When blinking is switched off, the grey level returns to 0. The static today frame
            // that the paint draws in non-blink mode then appears black rather than frozen at a
            // mid grey.
            if (_dayNow.Enabled != Zeitplaner.WinApp.Properties.Settings.Default.KalDayNowBlink)
            {
                if (Zeitplaner.WinApp.Properties.Settings.Default.KalDayNowBlink == false)
                {
                    _colorNrDayNow = 0;
                }
                _dayNow.Enabled = Zeitplaner.WinApp.Properties.Settings.Default.KalDayNowBlink;
            }
            SetOptionValues();
            SetFontSettingValues();
            AnsichtAktualisieren(sender, e);
        }
        /// <summary>
        /// Wheel up (positive Delta) pages back a year, or a month with Ctrl alone held; wheel down
        /// pages forward. It is public so a host can route wheel events here; InitializeComponent
        /// does not attach it.
        /// </summary>
        public void JahresansichtMouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta > 0)
            {
                if ((ModifierKeys == Keys.Control))
                    Blaettern(-1);
                else
                    Blaettern(-12);
            }
            else
            {
                if ((ModifierKeys == Keys.Control))
                    Blaettern(1);
                else
                    Blaettern(12);
            }
        }

        /// <summary>
        /// Settings of zero or less keep the previous size, and the entry-text size is accepted
        /// only in 1..20. _dataFont restarts at the configured size here, which undoes any
        /// auto-sizing done while drawing.
        /// </summary>
        private void SetFontSettingValues()
        {
            if (Zeitplaner.WinApp.Properties.Settings.Default.KalFontSizeDayNumber > 0)
                _fontSizeDayNo = Zeitplaner.WinApp.Properties.Settings.Default.KalFontSizeDayNumber;
            if (Zeitplaner.WinApp.Properties.Settings.Default.KalFontSizeWeekday > 0)
                _fontSizeWeekDy = Zeitplaner.WinApp.Properties.Settings.Default.KalFontSizeWeekday;
            if (Zeitplaner.WinApp.Properties.Settings.Default.KalKwFontSize > 0)
                _fontSizeKw = Zeitplaner.WinApp.Properties.Settings.Default.KalKwFontSize;
            if (Zeitplaner.WinApp.Properties.Settings.Default.YearTextFontSize >= 1 && Zeitplaner.WinApp.Properties.Settings.Default.YearTextFontSize <= 20)
                _yearTextFontSize = Zeitplaner.WinApp.Properties.Settings.Default.YearTextFontSize;
            this._dataFont = new Font("Times New Roman", _yearTextFontSize, FontStyle.Regular);

            // The day font draws day numbers in weekday order but weekday names in day-number
            // order, so it takes the size setting that matches the text it will show.
            if (_dayOrder == YearDayOrder.WeekDayOrder)
            {
                _tageszahlschrift = new Font("Times New Roman", _fontSizeDayNo, FontStyle.Regular);
            }
            else
            {
                _tageszahlschrift = new Font("Times New Roman", _fontSizeWeekDy, FontStyle.Regular);
            }
            // Calendar-week numbers on the cell border take the day font's size; week numbers
            // centred in the cell use their own KW size setting.
            if (Zeitplaner.WinApp.Properties.Settings.Default.KalKwOnBorder)
            {
                this._kwschrift = new Font("Times New Roman", _tageszahlschrift.Size, FontStyle.Regular);
            }
            else
            {
                this._kwschrift = new Font("Times New Roman", _fontSizeKw, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Stops, unhooks and disposes both timers and returns true, so the host may call it before
        /// closing; Dispose also calls it.
        /// </summary>
        public bool CheckForClosing()
        {
            if (_dayNow != null)
            {
                _dayNow.Enabled = false;
                _dayNow.Tick -= new EventHandler(dayNowTick);
                _dayNow.Dispose();
            }
            if (_blinkTimer != null)
            {
                _blinkTimer.Enabled = false;
                _blinkTimer.Tick -= new EventHandler(_blinkTimer_Tick);
                _blinkTimer.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Affects only the today-pulse timer; the colour blink timer keeps running.
        /// </summary>
        public void StopBlinkingTimer()
        {
            if (_dayNow != null)
            {
                _dayNow.Enabled = false;
            }
        }

        /// <summary>
        /// Re-enables the today pulse only if the blink setting is still on.
        /// </summary>
        public void RestartBlinkingTimer()
        {
            if (_dayNow != null)
            {
                _dayNow.Enabled = Zeitplaner.WinApp.Properties.Settings.Default.KalDayNowBlink;
            }
        }
        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        /// The guard uses the year of the month that would be added: with _anzeigeJahr 9998 and
        /// _endMonat 12 it gives 9998 + 12 / 12 = 9999 and refuses. Nothing else limits how many
        /// months are shown.
        /// </summary>
        public void EinenMonatMehr()
        {
            if (_anzeigeJahr + ((_endMonat - 1 + 1) / 12) <= 9998)
            {
                _endMonat++;
                NotifyDateSpanChanged();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Keeps at least one month visible; _endMonat never drops below _startMonat.
        /// </summary>
        public void EinenMonatWeniger()
        {
            if (_endMonat > _startMonat)
            {
                _endMonat--;
                NotifyDateSpanChanged();
                this.Invalidate();
            }
        }

        /// <summary>
        /// A count of 0 or less is ignored. The guard adds shownMonths to the current _endMonat.
        /// Example: start 1, end 12, year 2024, 6 months gives 2024 + 17 / 12 = 2025, which passes,
        /// and the end becomes 6.
        /// </summary>
        public void SetAnzahlMonate(int shownMonths)
        {
            if (shownMonths > 0 &&
              _anzeigeJahr + (_endMonat - 1 + shownMonths) / 12 <= 9998
              )
            {
                _endMonat = _startMonat + shownMonths - 1;
                NotifyDateSpanChanged();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Moves the start and the end by the same difference, so the number of months stays the
        /// same. With start 1, end 12 and month 4 the difference is 3, giving April through March
        /// of the next year (end index 15).
        /// </summary>
        public void SetStartMonat(int month)
        {
            int diff = month - _startMonat;
            if (month > 0 && (_anzeigeJahr + ((_endMonat + diff - 1) / 12) <= 9998))
            {
                _startMonat = month;
                _endMonat += diff;
                NotifyDateSpanChanged();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Moves both ends of the range by diffmonate. It then brings the start back into 1..12 and
        /// carries whole years into _anzeigeJahr. Example: start 11, end 22, year 2024, +3 gives
        /// start 14, end 25, then start 2, end 13 and year 2025, i.e. February 2025 to January
        /// 2026.
        /// </summary>
        public void Blaettern(int diffmonate)
        {
            int diffjahr = 0;
            int newstm = _startMonat;
            int newendm = _endMonat;

            newstm += diffmonate;
            newendm += diffmonate;

            while (newstm <= 0)
            {
                newstm += 12;
                newendm += 12;
                diffjahr--;
            }
            while (newstm > 12)
            {
                newstm -= 12;
                newendm -= 12;
                diffjahr++;
            }

            // diffjahr now holds the candidate year. The same range check as the Anzeigejahr
            // setter applies, and a refused move leaves year and months unchanged.
            diffjahr = _anzeigeJahr + diffjahr;

            if (diffjahr >= 1583 && diffjahr + (newendm - 1) / 12 <= 9998)
            {
                _anzeigeJahr = diffjahr;
                _startMonat = newstm;
                _endMonat = newendm;
                NotifyDateSpanChanged();
                this.Invalidate();
            }
            // Runs even when the move was refused, so the hover date is re-evaluated either way.
            UpdateCurrentMousePosition();
        }

        public void VorwaertsBlaettern()
        {
            Blaettern(+1);
        }

        public void RueckwaertsBlaettern()
        {
            Blaettern(-1);
        }

        public void MaxVorwaertsBlaettern()
        {
            Blaettern(+12);
        }

        public void MaxRueckwaertsBlaettern()
        {
            Blaettern(-12);
        }

        /// <summary>
        /// Keeps the number of months but starts them in January. Assigning Anzeigejahr repaints
        /// and raises DateSpanChanged even when the year does not change.
        /// </summary>
        public void ShowCurrentYear()
        {
            int anzahlMonate = this._startMonat - 1;
            this._startMonat = 1;
            this._endMonat = this._endMonat - anzahlMonate;
            this.Anzeigejahr = DateTime.Now.Year;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Converts display indices into real dates. Example: year 2024, start 11, end 14 gives
        /// 2024-11-01, then 2025-02-01 plus 27 days, i.e. 2025-02-28.
        /// </summary>
        private void NotifyDateSpanChanged()
        {
            DateTime start = new DateTime((_anzeigeJahr + (_startMonat - 1) / 12), ((_startMonat - 1) % 12) + 1, 1);
            DateTime ende = new DateTime((_anzeigeJahr + (_endMonat - 1) / 12), ((_endMonat - 1) % 12) + 1, 1);
            this.NotifyDateSpanChanged(start, ende.AddDays(DateTime.DaysInMonth(ende.Year, ende.Month) - 1));
        }

        /// <summary>
        /// The page handler is attached only for this print job and detached afterwards. A
        /// Win32Exception from Print, raised by the printing system, is logged and the print
        /// controller is told the job ended.
        /// </summary>
        public void Drucken(PrintDocument document)
        {
            document.DocumentName = "Jahresansicht " + Anzeigejahr.ToString(CultureInfo.CurrentCulture);
            document.PrintPage += JahresansichtDrucken;
            try
            {
                document.Print();
            }
            catch (Win32Exception e)
            {
                __logger.Warn("Fehler beim Drucken", e);
                document.PrintController.OnEndPrint(document, new PrintEventArgs());
            }
            document.PrintPage -= JahresansichtDrucken;
        }

        /// <summary>
        /// Only names the document and returns the page handler; the caller attaches it to its
        /// preview document and detaches it later.
        /// </summary>
        public PrintPageEventHandler DruckVorschau(PrintDocument document)
        {
            document.DocumentName = "Jahresansicht " + Anzeigejahr.ToString(CultureInfo.CurrentCulture);
            return JahresansichtDrucken;
        }

        /// <summary>
        /// The grid must be drawn before the legend, because JahresansichtMalen runs the layout
        /// that sets _gesamthoehe, which FarblegendeMalen uses to place the legend below the grid.
        /// HasMorePages is never set, so the job prints one page.
        /// </summary>
        private void JahresansichtDrucken(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            JahresansichtMalen(g, e);
            FarblegendeMalen(g, e);
            Helper.PrintCopyRightInfo(g, e);
            Helper.PrintZplVersionInfo(g, e);
            if (this.PrintHeader)
            {
                Helper.PrintHeaderText(g, e, this.PrintHeaderText, _anzeigeJahr
                  );
            }
        }

        /// <summary>
        /// Data-change events may arrive from a thread other than the UI thread; Invoke moves the
        /// Invalidate call onto the UI thread in that case.
        /// </summary>
        public void AnsichtAktualisieren(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new FileReloadDelegate(this.Invalidate));
            }
            else
            {
                this.Invalidate();
            }
        }

        /// <summary>
        /// Jahr(14) with _anzeigeJahr 2024 is 2024 + 13 / 12 = 2025, and Monat(14) is 2: together
        /// they map display index 14 to February 2025.
        /// </summary>
        private int Jahr(int monat)
        {
            return (_anzeigeJahr + (monat - 1) / 12);
        }

        private int Monat(int anzeigemonat)
        {
            return ((anzeigemonat - 1) % 12) + 1;
        }

        /// <summary>
        /// Sums the row heights from _startMonat through endmonat, which gives the offset from
        /// _starty to that month's bottom edge; SumMonate(m - 1) is month m's top edge. With start
        /// 1 and rows of 30 px, month 4 starts at _starty + 90. Values before the start give 0.
        /// </summary>
        private int SumMonate(int endmonat)
        {
            int sum = 0;

            if (_startMonat > endmonat)
                return 0;

            else
            {
                for (int i = _startMonat; i <= endmonat; i++)
                    sum += _monate[Monat(i) - 1];
                
                return sum;
            }
        }

        /// <summary>
        /// Same as SumMonate for day slots: SumTage(s) is the right edge of slot s relative to
        /// _startx, and SumTage(s - 1) is its left edge. It returns 0 for 0 or for values before
        /// _startTag; endtag must not exceed _tage.Length.
        /// </summary>
        private int SumTage(int endtag)
        {
            int sum = 0;

            if (_startTag > endtag ||
              endtag == 0
              )
                return 0;

            else
            {
                for (int i = _startTag; i <= endtag; i++)
                    sum += _tage[i - 1];
                
                return sum;
            }
        }
        #region FensterGroessenBestimmen
        /// <summary>
        /// Screen and print differ only in the area and the margins. The header then gets the same
        /// share of height as a month row, clamped, and the remaining width and height are split
        /// evenly. Example: 437x235 control, 12 months: header 230 / 13 = 17, clamped to 25; width
        /// 437 - 100 - 5 = 332, / 37 = 8, raised to 10; height 235 - 25 - 5 = 205, / 12 = 17.
        /// </summary>
        private void FensterGroessenBestimmen(Graphics g, PrintPageEventArgs e)
        {
            _gesamtbreite = this.Width;
            _gesamthoehe = this.Height;


            // When printing, the drawable area is the page margin box. The legend reserves 30 px
            // per colour row plus 10 px, and every border value is shifted by the page margins.
            if (e != null)  //bei Druck
            {
                _gesamtbreite = e.MarginBounds.Width;
                _gesamthoehe = e.MarginBounds.Height;

                if (_printLegend)
                {
                    _gesamthoehe = e.MarginBounds.Height - (30 * Zeitplaner.WinApp.Properties.Settings.Default.LegendColorsPerColumn) - 10;
                    //Höhe für FarbLegende
                }

                _randl = e.MarginBounds.X;
                _rando = e.MarginBounds.Y;
                _randr = _randl;
                _randu = _rando;
                _minRandr = 0;
                _minRandu = 0;

                _monatsRand = _monthBorder + _randl;
                _wochentagsRand = 43 + _rando;
                _minWochentagsRand = 25 + _rando;
                _maxWochentagsRand = 43 + _rando;
                _monatsnamenAbstand = 12 + _randl;
                _wochentagsnamenAbstand = 12 + _rando;
            }
            else
            {
                _gesamtbreite = this.Width;
                _gesamthoehe = this.Height;

                _randl = 0;
                _rando = 0; 
                _randr = 5;
                _randu = 5;

                _monatsRand = _monthBorder; //Bereich des Namensfeldes für den Monat
                _wochentagsRand = 43; //Höhe des Namensfeldes für Wochentagsnamen
                _minWochentagsRand = 25;
                _maxWochentagsRand = 43;

                _monatsnamenAbstand = 12; //Neutraler Abstand Monatsnamen
                _wochentagsnamenAbstand = 12; //Neutraler Abstand Tagesnamen

                _minRandu = 5;
                _minRandr = 5;
            }
            // Divides by the month count plus one, so the header behaves like one extra row before
            // clamping. The header text offset then moves up by half the shrink: (25 - 43) / 2 =
            // -9 gives 3 px on screen.
            _wochentagsRand = (_gesamthoehe - _randu) / (_endMonat - _startMonat + 2);

            if (_wochentagsRand < _minWochentagsRand)
                _wochentagsRand = _minWochentagsRand;
            else if (_wochentagsRand > _maxWochentagsRand)
                _wochentagsRand = _maxWochentagsRand;

            _wochentagsnamenAbstand = _rando + 12 + (_wochentagsRand - _maxWochentagsRand) / 2;

            _breite = _gesamtbreite - _monatsRand + _randl - _minRandr;
            _hoehe = _gesamthoehe - _wochentagsRand + _rando - _minRandu;

            // The minimums of 10 px per slot and 16 px per row keep the cells readable; on a small
            // control the grid then extends past the visible area instead of shrinking further.
            _optx = _breite / (_endTag - _startTag + 1);
            _opty = _hoehe / (_endMonat - _startMonat + 1);

            _startx = _monatsRand;
            _starty = _wochentagsRand;

            if (_optx < 10)
                _optx = 10;
            if (_opty < 16)
                _opty = 16;

            // Writes the uniform sizes into all entries, so SumTage and SumMonate grow linearly;
            // the per-entry arrays would allow varying sizes, but this layout never creates them.
            for (int k = 0; k < _monate.Length; k++)
                _monate[k] = _opty;

            for (int k = 0; k < _tage.Length; k++)
                _tage[k] = _optx;
        }
        #endregion
        /// <summary>
        /// Linear scan over the colour list: true when another colour names this one as its
        /// SuperItem. The legend uses it to leave out parent colours when the option asks for it.
        /// </summary>
        private static bool FarbeHasSubItems(Farbe farbe)
        {
            foreach (Farbe item in DataContainer.Instance.Farben)
            {
                if (item != farbe && item.SuperItem != null && item.SuperItem == farbe)
                    return true;
            }

            return false;
        }

        #region farblegende malen
        /// <summary>
        /// Prints a legend under the grid. The colours listed are those marked for the legend and
        /// valid somewhere in the span, optionally only colours without sub-colours. They are laid
        /// out column by column with a usage count. Example: 7 colours at 5 per column gives 2
        /// columns; index 6 lands in column 1, row 1. colorsPerColumn must be positive.
        /// </summary>
        private void FarblegendeMalen(Graphics g, PrintPageEventArgs e)
        {
            if (!_printLegend)
                return;

            // The span runs from the first day of the start month to the last day of the end
            // month, the same span that NotifyDateSpanChanged reports.
            DateTime start = new DateTime((_anzeigeJahr + (_startMonat - 1) / 12), ((_startMonat - 1) % 12) + 1, 1);
            DateTime end = new DateTime((_anzeigeJahr + (_endMonat - 1) / 12), ((_endMonat - 1) % 12) + 1, 1);
            end = end.AddMonths(1).AddDays(-1);

            // Starts 15 px below the grid, whose height FensterGroessenBestimmen already reduced
            // by the room reserved for the legend.
            int y = e.MarginBounds.Top + _gesamthoehe + 15;  //position y, 15 is der Abstand Farblegende zu diagramm

            int x = e.MarginBounds.Left;  //position x, also der Rand
            int colorsPerColumn = Zeitplaner.WinApp.Properties.Settings.Default.LegendColorsPerColumn; //farben pro Spalte
            //Anzahl berechnen
            List<Farbe> printFarbList = new List<Farbe>();
            foreach (Farbe farbe in DataContainer.Instance.Farben)
            {
                if (farbe.ShowInLegend)
                {
                    if (farbe.IsPartialValid(start, end))
                    {
                        if (!Zeitplaner.WinApp.Properties.Settings.Default.LegendShowOnlyFarbenWithoutSubFarben || !FarbeHasSubItems(farbe))
                        {
                            printFarbList.Add(farbe);
                        }
                    }
                }
            }

            // Nothing is printed when no colour qualifies, which also avoids dividing the page
            // width by zero columns.
            int anz = printFarbList.Count;
            if (anz == 0)
                return;
            // Rounds the column count up: 12 colours at 5 per column is 2 full columns plus a
            // remainder of 2, so 3 columns of one third of the page width each.
            int colums = anz / colorsPerColumn; ; //errechnet spaltenanzahl
            int tmp = anz % colorsPerColumn; //berechnet reste, reihen, die noch nicht spaltoptimiert sind

            if (tmp > 0) //wenn reste vorhanden
            {
                colums++; //für die Reste wird eine Spalte mehr eingeplant
            }

            int b = e.MarginBounds.Width / colums; //Breite einer Spalte
            int spalte = 0; //jeweilige Spalte
            int reihe = 0; //Jeweilige reihe
            int farbeIndex = 0;
            foreach (var farbe in printFarbList)
            {
                int cnt = 0;
                if (_ansichtsart == FarbAnsichtsArt.ManuelleFarben)
                    cnt = Statistic.CountTagesFarben(farbe, start, end, true);
                else if (_ansichtsart == FarbAnsichtsArt.TerminFarben)
                    cnt = Statistic.CountTerminFarben(farbe, start, end, true);
                else if (_ansichtsart == FarbAnsichtsArt.AufgabenFarben)
                    cnt = Statistic.CountAufgabenFarben(farbe, start, end, true);
                // Colours fill the legend column by column, one 30 px row per colour. The count in
                // brackets comes from the Statistic method for the current view, and stays 0 for
                // other views.
                spalte = (farbeIndex) / colorsPerColumn;
                reihe = (farbeIndex) % colorsPerColumn;
                farbeIndex++;
                Brush brush = null;
                // Hatched colours use their hatch style with the fore colour over the back colour,
                // the same way as the day cells, so swatch and cells look alike.
                if (farbe.WithHatch)
                {
                    brush = new HatchBrush((HatchStyle)farbe.HatchNumber, farbe.ForeColor,
                                           farbe.BackColor);
                }
                else
                {
                    brush = new SolidBrush(farbe.BackColor);
                }
                g.FillRectangle(brush, new Rectangle((x + spalte * b), y + reihe * 30, 20, 20));
                g.DrawRectangle(Pens.Black, new Rectangle((x + spalte * b), y + reihe * 30, 20, 20));
                string text = String.Format("{0} [{1}]", farbe.Name, cnt);
                g.DrawString(text, _monatsschrift, Brushes.Black, new RectangleF(x + spalte * b + 25, y + reihe * 30 + 2, b - 25, 16));
            }
        }

        #endregion

        #region JahresansichtMalen
        #region Events
        /// <summary>
        /// Screen painting passes no print arguments, which tells JahresansichtMalen to use the
        /// control's own size and always fill backgrounds.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            JahresansichtMalen(g, null);
        }

        /// <summary>
        /// Frames today's cell in the current grey level: left edge, bottom edge, right edge, and a
        /// top line from the right edge that stops cwlength px from the left, keeping clear of a
        /// one- or two-digit day number. Nothing is drawn when today's month is outside the
        /// displayed range.
        /// </summary>
        private void DrawDayNow(Graphics g)
        {
            int yOffset = 4;
            int xOffset = 1;
            DateTime dateTimeNow = DateTime.Now;
            int year = dateTimeNow.Year;
            int month = dateTimeNow.Month;
            int day = dateTimeNow.Day;
            int iCWorkaround = 0;
            int cwlength = 9;
            if (day < 10)
                cwlength = 5;
            if (_dayOrder == YearDayOrder.WeekDayOrder)
                iCWorkaround = Kalender.Wochentag(new DateTime(year, month, 1));
            // Converts today's month into a display index: with _anzeigeJahr 2024, March 2025
            // becomes 3 + 12 = 15, which is then compared with the start and end indices.
            month += (year - _anzeigeJahr) * 12;
            if (month >= _startMonat && month <= _endMonat && _startTag <= (day + iCWorkaround))
            {
                Pen penW = new Pen(new SolidBrush(Color.FromArgb(_colorNrDayNow, _colorNrDayNow, _colorNrDayNow)), 2);
                g.DrawLine(penW, _startx + SumTage(day + iCWorkaround - 1) + xOffset + 1,
                            _starty + SumMonate(month - 1) + yOffset + 5,
                            _startx + SumTage(day + iCWorkaround - 1) + xOffset + 1,
                            _starty + SumMonate(month - 1) + yOffset + 1
                                + _monate[dateTimeNow.Month - 1] - (2 * yOffset));
                g.DrawLine(penW, _startx + SumTage(day + iCWorkaround - 1) + xOffset + 1,
                            _starty + SumMonate(month - 1) + yOffset + 1 + _monate[dateTimeNow.Month - 1]
                                - (2 * yOffset) - 1,
                                _startx + SumTage(day + iCWorkaround - 1) + xOffset + 1
                                + _tage[iCWorkaround + day - 1] - (2 * xOffset) - 1,
                            _starty + SumMonate(month - 1) + yOffset + 1 + _monate[dateTimeNow.Month - 1]
                                - (2 * yOffset) - 1);
                g.DrawLine(penW, _startx + SumTage(day + iCWorkaround - 1) + xOffset + 1
                                + _tage[iCWorkaround + day - 1] - (2 * xOffset) - 1,
                            _starty + SumMonate(month - 1) + yOffset + _monate[dateTimeNow.Month - 1]
                                - (2 * yOffset) + 1,
                                _startx + SumTage(day + iCWorkaround - 1) + xOffset + 1 + _tage[iCWorkaround + day - 1]
                                - (2 * xOffset) - 1,
                            _starty + SumMonate(month - 1) + yOffset);
                g.DrawLine(penW, _startx + SumTage(day + iCWorkaround - 1) + xOffset + 1 + _tage[iCWorkaround + day - 1]
                              - (2 * xOffset) - 1,
                          _starty + SumMonate(month - 1) + yOffset + 1,
                          _startx + SumTage(day + iCWorkaround - 1) + xOffset + 1 + cwlength,
                          _starty + SumMonate(month - 1) + yOffset + 1);
                penW.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Draws the hover feedback straight onto the screen, outside the paint cycle. Highlight
        /// draws a black cell rectangle. Otherwise the cell's lines are repainted in grid colours
        /// (red top and bottom, silver or red sides) to cover a previous highlight. It does nothing
        /// while details are off or for MaxValue.
        /// </summary>
        private void DrawDayRect(Graphics g, DateTime datum, bool highlight)
        {
            if (_showDayDetails && datum != DateTime.MaxValue)
            {
                int benTag = datum.Day;
                int benMonat = datum.Month;
                // Turns the calendar month into a display index, as DrawDayNow does, so that
                // SumMonate can find the row.
                benMonat += (datum.Year - _anzeigeJahr) * 12; //bzw. Month(benmonat)
                int iCWorkaround = 0; //Korrekturwert
                if (_dayOrder == YearDayOrder.WeekDayOrder)
                    iCWorkaround = Kalender.Wochentag(new DateTime(datum.Year, datum.Month, 1));
                int y = benMonat; //Monatswert
                int x = benTag + iCWorkaround; //Tageswert
                if (highlight)
                {
                    g.DrawRectangle(Pens.Black, new Rectangle(_startx + SumTage(x - 1),
                                                              _starty + SumMonate(y - 1), _optx,
                                                              _monate[Monat(y) - 1]));
                }
                else
                {
                    //Oben
                    g.DrawLine(Pens.Red, _startx + SumTage(x - 1), _starty + SumMonate(y - 1),
                        _startx + SumTage(x), _starty + SumMonate(y - 1));
                    //Unten
                    g.DrawLine(Pens.Red, _startx + SumTage(x - 1), _starty + SumMonate(y), _startx + SumTage(x),
                        _starty + SumMonate(y));
                    // The sides stay silver except on a month boundary: red on the left for the
                    // 1st, red on the right when the following day's month differs from benMonat.
                    Pen penrand = Pens.Silver;
                    Pen pennextrand = Pens.Silver;

                    if (benTag == 1)    //Anfangsstrich rot
                    {
                        penrand = Pens.Red;
                    }
                    if (datum != DateTime.MaxValue &&
                      datum.AddDays(1).Month != benMonat
                      ) //Endstrich Rot
                    {
                        pennextrand = Pens.Red;
                    }
                    //Links
                    g.DrawLine(penrand,
                               _startx + SumTage(x - 1),
                               _starty + SumMonate(y - 1),
                               _startx + SumTage(x - 1),
                               _starty + SumMonate(y));

                    //Rechts
                    g.DrawLine(pennextrand,
                               _startx + SumTage(x),
                               _starty + SumMonate(y - 1),
                               _startx + SumTage(x),
                               _starty + SumMonate(y));
                }
            }
        }

        #region Color from Day draw
        /// <summary>
        /// Repaints one cell's stripes right after a tool or menu edit, without a full repaint. It
        /// reads the manual colours of the day regardless of the view. The stacking matches the
        /// main paint: h = row - 1 - 16, split evenly, with the remainder going one pixel at a time
        /// to the first stripes. Example: a 40 px row with 3 colours gives 23 = 8 + 8 + 7.
        /// </summary>
        private void DrawColorsAtDay(Graphics g, DateTime datum)
        {
            int benTag = datum.Day;
            int benMonat = datum.Month;
            benMonat += (datum.Year - _anzeigeJahr) * 12;

            //Tage-Index am aktuellen Tag
            int tagesnr = Kalender.KalenderTagesNr(datum);

            int anz = 0;

            int h;
            int h2;

            int tmp;
            int altestack = 0;

            int x, y;

            int iCWorkaround = 0;
            if (_dayOrder == YearDayOrder.WeekDayOrder)
                iCWorkaround = Kalender.Wochentag(new DateTime(datum.Year, datum.Month, 1));
            x = benTag + iCWorkaround;
            y = benMonat;
            var sortedFarben = new List<IFarbe>();
            // Days with no entry in Tage have no colours, so the empty branch below clears the
            // cell to the weekday or weekend background and erases stripes that were just removed.
            if (DataContainer.Instance.Tage.ContainsKey(tagesnr))
            {
                sortedFarben = DataContainer.Instance.Tage[tagesnr].Farben;
                anz = sortedFarben.Count;
            }
            else
                anz = 0;
            h = _monate[Monat(y) - 1] - 1 - (2 * _farbrandou);  //yRichtung Platz
            if (anz > 0) //Benötigt, da Tage ohne Farben überbleiben würden
            {
                h2 = h / anz;
                tmp = h - (h2 * anz);

                altestack = 0;

                for (int index = 0; index < anz; index++)
                {
                    int yStep = h2;
                    if (tmp > 0)
                    {
                        tmp--;
                        yStep = yStep + 1;
                    }

                    Brush brush = null;
                    if (sortedFarben[index].WithHatch == false)
                    {
                        brush = new SolidBrush(sortedFarben[index].BackColor);
                    }
                    else
                    {
                        brush = new HatchBrush((HatchStyle)sortedFarben[index].HatchNumber, sortedFarben[index].ForeColor, sortedFarben[index].BackColor);
                    }

                    bool drawn = false;
                    int localFillHeigth = yStep;

                    // Day colours with their own value draw a bar shorter than the band. The band
                    // is first cleared to the weekday or weekend colour. For the middle, top and
                    // bottom types the bar sits at the band's lower end while the stack still
                    // advances by the full band.
                    if (sortedFarben[index] is ITagesFarbe)
                    {
                        ITagesFarbe iTagesFarbe = sortedFarben[index] as ITagesFarbe;
                        localFillHeigth = iTagesFarbe.CalculateBarHeight(yStep);
                        // clear background in weekend color
                        Brush weekendBrush;
                        if (Kalender.Wochentag(datum) < (int)TagDerWoche.Samstag)
                            weekendBrush = Brushes.White;
                        else
                            weekendBrush = new SolidBrush(Zeitplaner.WinApp.Properties.Settings.Default.KalBackColorWeekend);
                        g.FillRectangle(weekendBrush, new Rectangle(_startx + _farbrandlr + SumTage(x - 1) + 1, _farbrandou + _starty + SumMonate(y - 1) + 1 + altestack, _optx - 1 - 2 * _farbrandlr, yStep));

                        // Adding the unused height to altestack before drawing moves the bar down;
                        // setting yStep to the bar height keeps the later altestack + yStep step
                        // equal to the original band.
                        if (iTagesFarbe.DrawingType == TagesFarbenDrawingType.StartInTheMiddle ||
                            iTagesFarbe.DrawingType == TagesFarbenDrawingType.StartOnTop ||
                            iTagesFarbe.DrawingType == TagesFarbenDrawingType.StartOnBottom)
                        {
                            altestack = altestack + yStep - localFillHeigth;
                            yStep = localFillHeigth;
                        }

                        // The slanted type fills the triangle top-left, top-right, bottom-left
                        // over the bar height instead of a rectangle, and marks the stripe as
                        // drawn.
                        if (iTagesFarbe.DrawingType == TagesFarbenDrawingType.StartOnTop_Slanted)
                        {
                            //top => topRight
                            g.FillPolygon(
                              brush,
                              new Point[]
                                {
                                    new Point(_startx + _farbrandlr + SumTage(x - 1) + 1,
                                        _farbrandou + _starty + SumMonate(y - 1) + 1 + altestack),
                                new Point(_startx - _farbrandlr + SumTage(x - 1) + _optx,
                                        _farbrandou + _starty + SumMonate(y - 1) + 1 + altestack),
                                new Point(_startx + _farbrandlr + SumTage(x - 1) + 1,
                                        _farbrandou + _starty + SumMonate(y - 1) + 1 + altestack + localFillHeigth)
                                }
                              );
                            drawn = true;
                        }
                        else if (iTagesFarbe.DrawingType == TagesFarbenDrawingType.StartOnTopRight)
                        {
                            // The top-right type fills the triangle top-right, bottom-right,
                            // bottom-left, the mirror of the slanted one.
                            g.FillPolygon(
                              brush,
                              new Point[]
                                {
                                    new Point(_startx - _farbrandlr + SumTage(x - 1) + _optx, // topRight
                                        _farbrandou + _starty + SumMonate(y - 1) + 1 + altestack),
                                    new Point(_startx - _farbrandlr + SumTage(x - 1) + _optx,
                                        _farbrandou + _starty + SumMonate(y - 1) + 1 + altestack + localFillHeigth),
                                    new Point(_startx + _farbrandlr + SumTage(x - 1) + 1,
                                        _farbrandou + _starty + SumMonate(y - 1) + 1 + altestack + localFillHeigth)
                                }
                              );
                            drawn = true;
                        }
                    }

                    // Plain colours, and day colours of the middle, top and bottom types, end up
                    // here as a rectangle of the bar height.
                    if (drawn == false)
                    {
                        g.FillRectangle(brush,
                            new Rectangle(_startx + _farbrandlr + SumTage(x - 1) + 1,
                                _farbrandou + _starty + SumMonate(y - 1) + 1 + altestack,
                                _optx - 1 - 2 * _farbrandlr, localFillHeigth));
                    }

                    altestack = altestack + yStep;
                }
            }
            else
            {   //Wochenende Farbe ausgeben, wenn sonst nichts vorhanden ist
                // A cell with no colours is cleared over the full usable height h to white on
                // weekdays or the weekend colour, erasing stripes from before the edit.
                Brush weekendBrush;
                if (Kalender.Wochentag(datum) < (int)TagDerWoche.Samstag)
                    weekendBrush = Brushes.White;
                else
                    weekendBrush = new SolidBrush(Zeitplaner.WinApp.Properties.Settings.Default.KalBackColorWeekend);
                g.FillRectangle(weekendBrush, new Rectangle(_startx + _farbrandlr + SumTage(x - 1) + 1, _farbrandou + _starty + SumMonate(y - 1) + 1, _optx - 1 - 2 * _farbrandlr, h));
            }
        }
        #endregion

        /// <summary>
        /// Shared by screen (e null) and print. It lays out, then draws in layers: headers and
        /// grid, month frames and backgrounds, holidays and Ferien. If a file is still opening it
        /// adds only day numbers. Otherwise it adds stripes with texts, day numbers and week
        /// numbers, entry triangles, show-dates, person markers and the static today frame. Later
        /// layers paint over earlier ones.
        /// </summary>
        private void JahresansichtMalen(Graphics g, PrintPageEventArgs e)
        {
            // The background colour is set inside the paint itself, from UseForShowDates, the
            // transparency flag or the configured calendar colour.
            if (UseForShowDates || ShowBackGroundTransparent)
            {
                this.BackColor = Color.Transparent;
            }
            else
            {
                this.BackColor = Zeitplaner.WinApp.Properties.Settings.Default.KalBackColor;
            }

            // The layout must run before anything is drawn, because every coordinate below comes
            // from _startx, _starty and the size arrays it fills.
            FensterGroessenBestimmen(g, e);

            // One slot past the last visible one, capped at _maxTage: with _endTag 20 it is 21,
            // with 37 it stays 37. It sets how far the header lines and weekday backgrounds reach.
            int endtagueachsen = Math.Min(_endTag + 1, _maxTage);

            //Jahreszahl ausgeben
            Rectangle br = new Rectangle(_randl, _rando, _startx - _randl, _starty - _rando);
            Brush brus;
            // Background fills are drawn on screen, and in print only when background colours are
            // requested; in print without them the paper stays white.
            if (e == null || _printBackgroundColors)
            {
                brus = null;
                if (Zeitplaner.WinApp.Properties.Settings.Default.KalShowYearColorPath)
                    brus = new LinearGradientBrush(br, Zeitplaner.WinApp.Properties.Settings.Default.KalYearColor1, Zeitplaner.WinApp.Properties.Settings.Default.KalYearColor2,
                                                   LinearGradientMode.ForwardDiagonal);
                else
                    brus = new SolidBrush(Zeitplaner.WinApp.Properties.Settings.Default.KalYearBackColor);
                g.FillRectangle(brus, br);
            }
            SolidBrush blaubrush = new SolidBrush(Color.Blue);
            // The corner shows the year of the first displayed month.
            g.DrawString(Jahr(_startMonat).ToString(CultureInfo.CurrentCulture), _jahreszahlschrift, blaubrush, _monatsnamenAbstand, _wochentagsnamenAbstand);

            //Wochentage ausgeben
            Rectangle br2 = new Rectangle(_startx, _rando, SumTage(_endTag), _starty - _rando);
            Brush brus2;
            if (e == null || _printBackgroundColors)
            {
                brus2 = null;
                if (Zeitplaner.WinApp.Properties.Settings.Default.KalShowWeekDayColorPath)
                    brus2 = new LinearGradientBrush(br2, Zeitplaner.WinApp.Properties.Settings.Default.KalWeekColor1, Zeitplaner.WinApp.Properties.Settings.Default.KalWeekColor2,
                                                   LinearGradientMode.Vertical);
                else
                    brus2 = new SolidBrush(Zeitplaner.WinApp.Properties.Settings.Default.KalBackColorWeekdays);
                g.FillRectangle(brus2, br2);
            }
            int i;
            // In weekday order the header columns for 1-based slots 6, 7, 13, 14 and so on (slot
            // number 6 or 0 mod 7) get the weekend colour; the i > 4 guard skips the first five
            // columns.
            if (_dayOrder == YearDayOrder.WeekDayOrder)
            {
                for (i = _startTag - 1; i <= _endTag; i++)
                {
                    if (i > 4)
                        if (((i + 1) % 7 == 0 || (i + 2) % 7 == 0)) //Sa/So
                        {
                            g.FillRectangle(new SolidBrush(Zeitplaner.WinApp.Properties.Settings.Default.KalBackColorWeekend), new Rectangle(_startx + SumTage(i), _rando, _tage[i - 1], _starty - _rando));
                        }
                }
            }
            Brush blackbrush = Brushes.Black;
            // Measures a sample text once to get the line height, used to centre each month name
            // in its row.
            int textHoehe = (int)g.MeasureString("Monatsnamentest", _monatsschrift).Height; //Texthöhe f. Namensausrichtung

            for (i = _startMonat; i <= _endMonat; i++)
            {
                Rectangle br3 = new Rectangle(_randl, _starty + SumMonate(i - 1), _startx - _randl, _monate[Monat(i) - 1]);
                Brush brush;
                if (e == null || _printBackgroundColors)
                {
                    brush = null;
                    if (Zeitplaner.WinApp.Properties.Settings.Default.KalShowMonthsColorPath)
                        brush = new LinearGradientBrush(br3, Zeitplaner.WinApp.Properties.Settings.Default.KalMonthColor1,
                                                        Zeitplaner.WinApp.Properties.Settings.Default.KalMonthColor2,
                                                        LinearGradientMode.Horizontal);
                    else
                        brush = new SolidBrush(Zeitplaner.WinApp.Properties.Settings.Default.KalBackColorMonthNames);
                    g.FillRectangle(brush,
                                    br3);
                }
                string jahreszahlkopf = "";
                // Months beyond index 12 get the two-digit year appended, e.g. index 14 in 2024
                // gets " 25"; the year range 1583..9998 keeps the year string four digits long for
                // Substring.
                if (i > 12)
                {
                    jahreszahlkopf = " " + Jahr(i).ToString(CultureInfo.CurrentCulture).Substring(2, 2);
                }
                g.DrawString(DateTimeFormatInfo.CurrentInfo.MonthNames[(i - 1) % 12] + jahreszahlkopf, _monatsschrift, blackbrush,
                            _monatsnamenAbstand, _starty + SumMonate(i) - _monate[Monat(i) - 1] / 2 - textHoehe / 2);
            }
            //3) Ausgabe Monats- Tagesnamen
            string txt = "";
            int len1 = 0;
            // In weekday order slot i is labelled ShortestDayNames[i % 7]; since that array starts
            // with Sunday, slot 1 gets Monday and slot 7 gets Sunday. In day-number order the
            // label is the number itself. Labels are centred on their slot.
            for (i = _startTag; i <= _endTag; i++)
            {
                if (_dayOrder == YearDayOrder.WeekDayOrder)
                    txt = DateTimeFormatInfo.CurrentInfo.ShortestDayNames[i % 7];
                else
                    txt = i.ToString(CultureInfo.CurrentCulture);

                len1 = (int)g.MeasureString(txt, _monatsschrift).Width;
                g.DrawString(
                    txt,
                    _monatsschrift, blackbrush,
                  _startx + SumTage(i) - _tage[i - 1] / 2 - len1 / 2 - 1, _wochentagsnamenAbstand);
            }
            //Raster zeichnen
            Pen raster = new Pen(new SolidBrush(System.Drawing.Color.Black), 2); //Linien für Ausdruck
            // The silver pen draws the overview grid; the 2 px black pen above draws the heavier
            // frames, which appear only when backgrounds are drawn.
            Pen uebersichtsRaster = Pens.Silver;          //Linien der Übersicht

            int xx = 0, yy = 0;
            //Horizontal
            yy = _starty + SumMonate(_startMonat - 1);
            // The first line runs across the whole top of the first month row. The separators in
            // the loop only cross the month-name column, because the month frames below draw the
            // grid part.
            g.DrawLine(uebersichtsRaster, _randl, yy, _startx + SumTage(endtagueachsen), yy);

            for (i = _startMonat - 1; i <= _endMonat; i++)
            {
                yy = _starty + SumMonate(i);
                g.DrawLine(uebersichtsRaster, _randl, yy, _startx - qx, yy);
            }

            if (e == null || _printBackgroundColors)
            {
                g.DrawLine(raster, _randl + 2, _starty + SumMonate(_endMonat) + 2, _startx + 2 - qx, _starty + SumMonate(_endMonat) + 2); //schönerer Abschluss
            }
            //Tages-Rasterlinien
            //Vertikal
            xx = _startx + SumTage(_startTag - 1);
            // The vertical lines in the loop cover only the header row; the day-cell separators
            // are drawn per month below, only where the month has days.
            g.DrawLine(uebersichtsRaster, xx, _rando, xx, _starty + SumMonate(_endMonat));

            for (i = _startTag - 1; i <= _endTag; i++)     //vertikale
            {
                xx = _startx + SumTage(i);
                g.DrawLine(uebersichtsRaster, xx, _rando, xx, _starty - qx);
            }

            if (e == null || _printBackgroundColors)
            {
                // The closing frame on the right is added only when the last slot is visible, i.e.
                // no zoom cut off the right side.
                if (_endTag == _maxTage)
                {
                    g.DrawLine(raster, _startx + SumTage(_endTag) + 2, _rando + 2, _startx + SumTage(_endTag) + 2, _starty + 2); //schönerer Abschluss
                }
                g.DrawLine(raster, _startx + 1 - qx, _starty + 2 - qx, _startx + SumTage(endtagueachsen) + 3, _starty + 2 - qx); //schönerer Wochenabschluss
                g.DrawLine(raster, _startx + 2 - qx, _starty + 1 - qx, _startx + 2 - qx, _starty + SumMonate(_endMonat) + 3); //schönerer Monatsabschluss
            }

            //Monatsrahmen + Hintergrund
            Pen redraster = Pens.Red;   //Rahmen um Monate
            int iCWorkaround2 = 0;
            int tageImMonat = 0;
            // In weekday order a month occupies slots offset + 1 through offset + days, where
            // offset is the Kalender.Wochentag value of the 1st. With offset 2 and 31 days, that
            // is slots 3 to 33; the slots outside stay empty.
            for (i = _startMonat; i <= _endMonat; i++)
            {
                if (_dayOrder == YearDayOrder.WeekDayOrder)
                    iCWorkaround2 = Kalender.Wochentag(1, Monat(i), Jahr(i));
                else
                    iCWorkaround2 = 0;
                tageImMonat = DateTime.DaysInMonth(Jahr(i), Monat(i));
                if (e == null || _printBackgroundColors)
                {
                    g.DrawRectangle(raster, new Rectangle(_startx + SumTage(iCWorkaround2) + 3, _starty + SumMonate(i - 1) + 2, SumTage(iCWorkaround2 + tageImMonat) - SumTage(iCWorkaround2) - 1, _monate[Monat(i) - 1]));
                }

                // Weekday cells are filled white and weekend cells with the weekend colour. The
                // later stripe and holiday layers paint over this base.
                for (int j = _startTag; j <= endtagueachsen; j++)
                {
                    if (j > iCWorkaround2 && j <= iCWorkaround2 + tageImMonat)
                    {
                        int weekday = Kalender.Wochentag(j - iCWorkaround2, Monat(i), Jahr(i));

                        if (weekday == (int)TagDerWoche.Samstag || weekday == (int)TagDerWoche.Sonntag)	//-->Markieren von Samstag und Sonntag
                        {
                            Brush Wtg = new SolidBrush(Zeitplaner.WinApp.Properties.Settings.Default.KalBackColorWeekend);
                            xx = _startx + SumTage(j - 1);
                            //Hintergrund einfärben Wochenende
                            g.FillRectangle(Wtg, new Rectangle(xx, _starty + SumMonate(i - 1), _tage[j - 1], _monate[Monat(i) - 1]));
                        }
                        else
                        {
                            Brush Wtg = new SolidBrush(System.Drawing.Color.White);
                            xx = _startx + SumTage(j - 1);
                            //Hintergrund einfärben Werktag
                            g.FillRectangle(Wtg, new Rectangle(xx, _starty + SumMonate(i - 1), _tage[j - 1], _monate[Monat(i) - 1]));
                        }
                    }
                }

                // Separators are drawn only between in-month cells, so the empty lead-in and
                // trailing slots of a month show no grid.
                for (int j = _startTag; j <= _endTag; j++)
                {
                    if (j > iCWorkaround2 && j <= iCWorkaround2 + tageImMonat)
                    {
                        xx = _startx + SumTage(j);
                        g.DrawLine(uebersichtsRaster, xx, _starty + SumMonate(i - 1), xx, _starty + SumMonate(i)); //hori
                    }
                }

                // The red frame wraps exactly the month's day span, from the left edge of its
                // first day to the right edge of its last.
                g.DrawRectangle(redraster, new Rectangle(_startx + SumTage(iCWorkaround2), _starty + SumMonate(i - 1), SumTage(iCWorkaround2 + tageImMonat) - SumTage(iCWorkaround2), _monate[Monat(i) - 1]));
            }

            //Feiertage Färben
            for (i = _startMonat; i <= _endMonat; i++)
            {
                // Holiday and Ferien colours are drawn as a ring. The whole cell is filled with
                // the special colour, then the inner area inset by _farbrandlr and _farbrandou is
                // filled with the day's weekday or weekend colour again, so stripes drawn later
                // sit inside the ring.
                if (_dayOrder == YearDayOrder.WeekDayOrder)
                    iCWorkaround2 = Kalender.Wochentag(1, Monat(i), Jahr(i));
                else
                    iCWorkaround2 = 0;
                tageImMonat = System.DateTime.DaysInMonth(Jahr(i), Monat(i));
                for (int j = _startTag; j <= endtagueachsen; j++)
                {
                    if (j > iCWorkaround2 && j <= iCWorkaround2 + tageImMonat)
                    {
                        DateTime dt = new DateTime(Jahr(i), Monat(i), j - iCWorkaround2);
                        int wdKW = Kalender.Wochentag(dt);
                        Color fwk;
                        // Offsets 0..4 are treated as weekdays and 5 and 6 as weekend days,
                        // matching the Saturday/Sunday tests elsewhere in the paint.
                        if (wdKW < 5)
                        {
                            //Tag "Weiss"
                            fwk = Color.White;
                        }
                        else
                        {
                            //sonntag+samstag
                            fwk = Zeitplaner.WinApp.Properties.Settings.Default.KalBackColorWeekend;
                        }

                        //Feiertag
                        Color feiertagsFarbe = DataContainer.Instance.Feiertage.AnzeigeFeierFarbe(dt);
                        // KeineFarbe is the "no colour" marker. When the holiday list has no
                        // colour for the date, the special days list is asked next.
                        if (feiertagsFarbe == Zeitplaner.WinApp.Properties.Settings.Default.KeineFarbe)
                            feiertagsFarbe = DataContainer.Instance.SpecialDays.AnzeigeFeierFarbe(dt);

                        if (feiertagsFarbe != Zeitplaner.WinApp.Properties.Settings.Default.KeineFarbe)
                        {
                            g.FillRectangle(new SolidBrush(feiertagsFarbe),
                                _startx + SumTage(j - 1) + 1,
                                _starty + SumMonate(i - 1) + 1,
                                _tage[j - 1] - 1,
                                _monate[Monat(i) - 1] - 1);
                            g.FillRectangle(new SolidBrush(fwk),
                                _startx + _farbrandlr + SumTage(j - 1) + 1,
                                _starty + _farbrandou + SumMonate(i - 1) + 1,
                                _tage[j - 1] - 2 * _farbrandlr - 1,
                                _monate[Monat(i) - 1] - 2 * _farbrandou - 1);
                        }
                        // Sonderurlaub etc.
                        Ferientermin ferientermin = DataContainer.Instance.Ferientermine.FerienTerminAtDate(dt);
                        // A Ferien date gets a hatch in the Ferien fore colour. Its background is
                        // the holiday colour when there is one, else the Ferien back colour unless
                        // NoBackColor is set, in which case it is the day colour. The inner fill
                        // afterwards leaves the hatch visible only as a ring.
                        if (ferientermin != null)
                        {
                            Color backColor = fwk;
                            if (feiertagsFarbe == Zeitplaner.WinApp.Properties.Settings.Default.KeineFarbe)
                            {
                                if (ferientermin.NoBackColor)
                                    backColor = fwk;
                                else
                                    backColor = ferientermin.BackColor;

                            }
                            else
                                backColor = feiertagsFarbe;
                            g.FillRectangle(new HatchBrush((HatchStyle)ferientermin.HatchNumber, ferientermin.ForeColor, backColor),
                                _startx + SumTage(j - 1) + 1,
                                _starty + SumMonate(i - 1) + 1,
                                _tage[j - 1] - 1,
                                _monate[Monat(i) - 1] - 1);
                            g.FillRectangle(new SolidBrush(fwk),
                                _startx + _farbrandlr + SumTage(j - 1) + 1,
                                _starty + _farbrandou + SumMonate(i - 1) + 1,
                                _tage[j - 1] - 2 * _farbrandlr - 1,
                                _monate[Monat(i) - 1] - 2 * _farbrandou - 1);
                        }
                    }
                }
            }

            // While a file is still being opened, this branch draws only day numbers and week
            // numbers, and reads no Tage data. The stripes, triangles, markers and today frame
            // come with the first paint after loading.
            if (DataContainer.Instance.FileOpening)
            {
                //Tageszahlen und Kalenderwochen
                for (i = _startMonat; i <= _endMonat; i++)
                {
                    if (_dayOrder == YearDayOrder.WeekDayOrder)
                        iCWorkaround2 = Kalender.Wochentag(1, Monat(i), Jahr(i));
                    else
                        iCWorkaround2 = 0;
                    tageImMonat = System.DateTime.DaysInMonth(Jahr(i), Monat(i));
                    for (int j = _startTag; j <= _endTag; j++)
                    {
                        if (j > iCWorkaround2 && j <= iCWorkaround2 + tageImMonat)
                        {
                            int wdKW = Kalender.Wochentag(j - iCWorkaround2, Monat(i), Jahr(i));
                            // Day numbers get an 8 px-high white box behind them so that they stay
                            // readable over the weekend colour. In day-number order the slot shows
                            // the weekday name instead, if the setting allows it.
                            if (_dayOrder == YearDayOrder.WeekDayOrder && Zeitplaner.WinApp.Properties.Settings.Default.KalShowDayNumbers)
                            {
                                txt = (j - iCWorkaround2).ToString(CultureInfo.CurrentCulture);
                                int dayNoWidth = (int)g.MeasureString(txt, _tageszahlschrift).Width + 1;
                                g.FillRectangle(new SolidBrush(System.Drawing.Color.White),
                                            new Rectangle(_startx + SumTage(j - 1) + 1,
                                                          _starty + SumMonate(i - 1) + 1, dayNoWidth, 8)
                                                        );
                                g.DrawString(txt, _tageszahlschrift, blackbrush, _startx + SumTage(j - 1) + 1, _starty + SumMonate(i - 1) + 1);
                            }
                            else if (_dayOrder == YearDayOrder.DayNumberOrder && Zeitplaner.WinApp.Properties.Settings.Default.KalShowWeekdayText)
                            {
                                // ShortestDayNames starts with Sunday, so wdKW is shifted by one:
                                // 0 becomes index 1 and 6 wraps to index 0.
                                txt = DateTimeFormatInfo.CurrentInfo.ShortestDayNames[(wdKW + 1) % 7];
                                g.DrawString(txt, _tageszahlschrift, blackbrush, _startx + SumTage(j - 1) + 1, _starty + SumMonate(i - 1) + 1);
                            }
                            // The week number appears in the cell whose weekday offset equals
                            // KalKwWeekday. On the border it sits at the bottom-left, otherwise it
                            // is centred in the cell.
                            if (Zeitplaner.WinApp.Properties.Settings.Default.KalShowKw && wdKW == Zeitplaner.WinApp.Properties.Settings.Default.KalKwWeekday)
                            {
                                int calw = Kalender.KW(
                                           new DateTime(Jahr(i), Monat(i), j - iCWorkaround2));
                                int kwBreite = (int)g.MeasureString(calw.ToString(CultureInfo.CurrentCulture), _kwschrift).Width;
                                int kwHoehe = (int)g.MeasureString(calw.ToString(CultureInfo.CurrentCulture), _kwschrift).Height;
                                if (Zeitplaner.WinApp.Properties.Settings.Default.KalKwOnBorder)
                                {
                                    g.DrawString(calw.ToString(CultureInfo.CurrentCulture),
                                                 _kwschrift, blackbrush,
                                                 _startx + SumTage(j - 1) + 1,
                                                 _starty + SumMonate(i - 1) + _monate[Monat(i) - 1] - kwHoehe + 1);
                                }
                                else
                                {
                                    g.DrawString(calw.ToString(CultureInfo.CurrentCulture),
                                                 _kwschrift, blackbrush,
                                                 _startx + SumTage(j - 1) + _tage[j - 1] / 2 - kwBreite / 2 + 1 + 1,
                                                 _starty + SumMonate(i - 1) + _monate[Monat(i) - 1] / 2 - kwHoehe / 2 + 1);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Normal paint path. It runs four passes over the visible days in this order:
                // colour stripes with texts, day and week numbers over them, entry triangles and
                // show-dates, then person markers.
                int tagesnr;
                int termineAnz = 0;
                int aufgabenAnz = 0;
                int anzfarben = 0;
                int h, h2, tmp, altestack;
                bool termineWarningExists = false;
                bool pastUndoneTermineExists = false;
                bool comingDoneTermineExists = false;
                bool pastUndoneAufgabenExists = false;
                bool comingDoneAufgabenExists = false;

                Point[] dreieck = new Point[3];
                for (i = _startMonat; i <= _endMonat; i++)
                {
                    if (_dayOrder == YearDayOrder.WeekDayOrder)
                        iCWorkaround2 = Kalender.Wochentag(1, Monat(i), Jahr(i));
                    else
                        iCWorkaround2 = 0;
                    tageImMonat = DateTime.DaysInMonth(Jahr(i), Monat(i));
                    for (int j = _startTag; j <= _endTag; j++)
                    {
                        if (j > iCWorkaround2 && j <= iCWorkaround2 + tageImMonat)
                        {
                            DateTime dt = new DateTime(Jahr(i), Monat(i), j - iCWorkaround2);

                            //Farben für Datum basteln
                            tagesnr = Kalender.KalenderTagesNr(dt);

                            var farben = new List<IFarbe>();

                            // The source of the stripes depends on the view: the day's manual
                            // colour list, or the non-null colour of each Termin or Aufgabe. Two
                            // entries with the same colour give two stripes.
                            if (DataContainer.Instance.Tage.ContainsKey(tagesnr))
                            {
                                if (this.FarbAnsichtsArt == FarbAnsichtsArt.ManuelleFarben)
                                {
                                    farben = DataContainer.Instance.Tage[tagesnr].Farben;
                                }
                                else if (this.FarbAnsichtsArt == FarbAnsichtsArt.TerminFarben)
                                {
                                    foreach (Termin termin in DataContainer.Instance.Tage[tagesnr].Termine)
                                        if (termin.Farbe != null)
                                            farben.Add(termin.Farbe);
                                }
                                else if (this.FarbAnsichtsArt == FarbAnsichtsArt.AufgabenFarben)
                                {
                                    foreach (Aufgabe aufgabe in DataContainer.Instance.Tage[tagesnr].Aufgaben)
                                        if (aufgabe.Farbe != null)
                                            farben.Add(aufgabe.Farbe);
                                }
                                anzfarben = farben.Count;
                            }
                            else
                                anzfarben = 0;
                            // The usable height is the same as in DrawColorsAtDay: row height
                            // minus 1 minus twice the vertical inset.
                            h = _monate[Monat(i) - 1] - 1 - (2 * _farbrandou);  //yRichtung Platz
                            if (anzfarben > 0) //Benötigt, da Tage ohne Farben überbleiben würden
                            {
                                // Computed per day: in the on phase, when the day contains the
                                // blinking colour, every stripe of that day is drawn with its back
                                // colour inverted, not just the matching one.
                                bool invertBlinkingFarbe =
                                    _blinkingFarbe != null
                                    && _blinkingInterval
                                    && farben.Contains(_blinkingFarbe);

                                // Even split with the remainder spread over the first stripes: a
                                // 23 px height with 3 colours gives 8, 8 and 7.
                                h2 = h / anzfarben;
                                tmp = h - (h2 * anzfarben);
                                altestack = 0;

                                for (int index = 0; index < anzfarben; index++)
                                {
                                    int yStep = h2;
                                    if (tmp > 0)
                                    {
                                        tmp--;
                                        yStep = yStep + 1;
                                    }

                                    Brush brush2 = null;
                                    if (farben[index].WithHatch == false)
                                    {
                                        if (invertBlinkingFarbe == false) brush2 = new SolidBrush(farben[index].BackColor);
                                        else brush2 = new SolidBrush(ColorHelper.Invert(farben[index].BackColor));
                                    }
                                    else
                                    {
                                        if (invertBlinkingFarbe == false) brush2 = new HatchBrush((HatchStyle)farben[index].HatchNumber, farben[index].ForeColor, farben[index].BackColor);
                                        else brush2 = new HatchBrush((HatchStyle)farben[index].HatchNumber, farben[index].ForeColor, ColorHelper.Invert(farben[index].BackColor));
                                    }
                                    #region process special kind of drawing day colors
                                    bool drawn = false;
                                    int localFillHeigth = yStep;

                                    if (farben[index] is ITagesFarbe)
                                    {
                                        ITagesFarbe iTagesFarbe = farben[index] as ITagesFarbe;
                                        localFillHeigth = iTagesFarbe.CalculateBarHeight(yStep);
                                        // clear background in weekend color
                                        Brush weekendBrush;
                                        if (Kalender.Wochentag(dt) < (int)TagDerWoche.Samstag)
                                            weekendBrush = Brushes.White;
                                        else
                                            weekendBrush = new SolidBrush(Zeitplaner.WinApp.Properties.Settings.Default.KalBackColorWeekend);
                                        // Clears the whole band before drawing a bar that may be
                                        // shorter or triangular, so the band is not left showing
                                        // the ring or a previous paint.
                                        g.FillRectangle(weekendBrush, new Rectangle(_startx + _farbrandlr + SumTage(j - 1) + 1, _farbrandou + _starty + SumMonate(i - 1) + 1 + altestack, _optx - 1 - 2 * _farbrandlr, yStep));

                                        // Same placement rule as in DrawColorsAtDay: the bar is
                                        // moved to the lower end of its band, and the band height
                                        // is still consumed in full.
                                        if (iTagesFarbe.DrawingType == TagesFarbenDrawingType.StartInTheMiddle ||
                                            iTagesFarbe.DrawingType == TagesFarbenDrawingType.StartOnTop ||
                                            iTagesFarbe.DrawingType == TagesFarbenDrawingType.StartOnBottom)
                                        {
                                            altestack = altestack + yStep - localFillHeigth;
                                            yStep = localFillHeigth;
                                        }

                                        if (iTagesFarbe.DrawingType == TagesFarbenDrawingType.StartOnTop_Slanted)
                                        {
                                            //top => topRight
                                            g.FillPolygon(
                                              brush2,
                                              new Point[]
                                                {
                                                    new Point(_startx + _farbrandlr + SumTage(j - 1) + 1,
                                                        _farbrandou + _starty + SumMonate(i - 1) + 1 + altestack),
                                                  new Point(_startx - _farbrandlr + SumTage(j - 1) + _optx,
                                                        _farbrandou + _starty + SumMonate(i - 1) + 1 + altestack),
                                                  new Point(_startx + _farbrandlr + SumTage(j - 1) + 1,
                                                        _farbrandou + _starty + SumMonate(i - 1) + 1 + altestack + localFillHeigth )
                                                }
                                              );
                                            drawn = true;
                                        }
                                        else if (iTagesFarbe.DrawingType == TagesFarbenDrawingType.StartOnTopRight)
                                        {
                                            g.FillPolygon(
                                              brush2,
                                              new Point[]
                                                {
                                                    new Point(_startx - _farbrandlr + SumTage(j - 1) + _optx, // topRight
                                                        _farbrandou + _starty + SumMonate(i - 1) + 1 + altestack),
                                                  new Point(_startx - _farbrandlr + SumTage(j - 1) + _optx,
                                                        _farbrandou + _starty + SumMonate(i - 1) + 1 + altestack + localFillHeigth),
                                                  new Point(_startx + _farbrandlr + SumTage(j - 1) + 1,
                                                        _farbrandou + _starty + SumMonate(i - 1) + 1 + altestack + localFillHeigth)
                                                }
                                              );
                                            drawn = true;
                                        }
                                    }

                                    if (drawn == false)
                                    {
                                        g.FillRectangle(brush2,
                                            new Rectangle(_startx + _farbrandlr + SumTage(j - 1) + 1,
                                                _farbrandou + _starty + SumMonate(i - 1) + 1 + altestack,
                                                _optx - 1 - 2 * _farbrandlr, localFillHeigth));
                                    }

                                    #endregion

                                    #region draw text at the day

                                    // In Termin and Aufgaben views the stripe index goes to the
                                    // text builder as fnr; manual colours pass -1.
                                    int fnr = -1;

                                    if (this.FarbAnsichtsArt == FarbAnsichtsArt.TerminFarben ||
                                      this.FarbAnsichtsArt == FarbAnsichtsArt.AufgabenFarben
                                      )
                                    {
                                        fnr = index;
                                    }
                                    // Text placement 0 writes each stripe's text inside its own
                                    // band; 1 writes once over the full usable height after the
                                    // stripes, and only on days that have colours.
                                    if (Zeitplaner.WinApp.Properties.Settings.Default.YearTextPlace == 0)	//nach farbbalken auf im Tag im vorhandenen platz
                                    {
                                        DrawDataTexteAtDay(g, dt, farben[index], fnr, _startx + _farbrandlr + SumTage(j - 1) + 1,
                                                       _farbrandou + _starty + SumMonate(i - 1) + 1 + altestack, _optx - 1 - (2 * _farbrandlr),
                                                       yStep);
                                    }

                                    #endregion

                                    altestack = altestack + yStep;
                                }

                                #region text auf die ganze Tageshöhe oben schreiben
                                if (Zeitplaner.WinApp.Properties.Settings.Default.YearTextPlace == 1)	//auf die ganze Höhe des Tages schreiben
                                {
                                    DrawDataTexteAtDay(g, dt, null, -1, _startx + _farbrandlr + SumTage(j - 1) + 1,
                                        _farbrandou + _starty + SumMonate(i - 1) + 1, _optx - 1 - (2 * _farbrandlr), h);
                                }
                                #endregion
                            }

                            #region text auf die ganze Tageshöhe unten schreiben
                            // Placement 2 writes over the full usable height on every in-month
                            // day, coloured or not, and passes no colour.
                            if (Zeitplaner.WinApp.Properties.Settings.Default.YearTextPlace == 2)	//auf die ganze Höhe des Tages schreiben
                            {
                                DrawDataTexteAtDay(g, dt, null, -1, _startx + _farbrandlr + SumTage(j - 1) + 1,
                                    _farbrandou + _starty + SumMonate(i - 1) + 1, _optx - 1 - (2 * _farbrandlr), h);
                            }
                            #endregion
                        }
                    }
                }

                //Tageszahlen und Kalenderwochen
                for (i = _startMonat; i <= _endMonat; i++)
                {
                    // Numbers are drawn in a separate pass after the colour pass, so they sit on
                    // top of the stripes instead of being covered by the next cell's drawing.
                    if (_dayOrder == YearDayOrder.WeekDayOrder)
                        iCWorkaround2 = Kalender.Wochentag(1, Monat(i), Jahr(i));
                    else
                        iCWorkaround2 = 0;
                    tageImMonat = System.DateTime.DaysInMonth(Jahr(i), Monat(i));
                    for (int j = _startTag; j <= _endTag; j++)
                    {
                        if (j > iCWorkaround2 && j <= iCWorkaround2 + tageImMonat)
                        {
                            int wdKW = Kalender.Wochentag(j - iCWorkaround2, Monat(i), Jahr(i));
                            if (_dayOrder == YearDayOrder.WeekDayOrder && Zeitplaner.WinApp.Properties.Settings.Default.KalShowDayNumbers)
                            {
                                txt = (j - iCWorkaround2).ToString(CultureInfo.CurrentCulture);
                                int dayNoWidth = (int)g.MeasureString(txt, _tageszahlschrift).Width + 1;
                                g.FillRectangle(new SolidBrush(System.Drawing.Color.White),
                                            new Rectangle(_startx + SumTage(j - 1) + 1,
                                                          _starty + SumMonate(i - 1) + 1, dayNoWidth, 8)
                                                        );
                                g.DrawString(txt, _tageszahlschrift, blackbrush, _startx + SumTage(j - 1) + 1, _starty + SumMonate(i - 1) + 1);
                            }
                            else if (_dayOrder == YearDayOrder.DayNumberOrder && Zeitplaner.WinApp.Properties.Settings.Default.KalShowWeekdayText)
                            {
                                txt = DateTimeFormatInfo.CurrentInfo.ShortestDayNames[(wdKW + 1) % 7];
                                g.DrawString(txt, _tageszahlschrift, blackbrush, _startx + SumTage(j - 1) + 1, _starty + SumMonate(i - 1) + 1);
                            }
                            if (Zeitplaner.WinApp.Properties.Settings.Default.KalShowKw && wdKW == Zeitplaner.WinApp.Properties.Settings.Default.KalKwWeekday)
                            {
                                int calw = Kalender.KW(
                                           new DateTime(Jahr(i), Monat(i), j - iCWorkaround2));
                                int kwBreite = (int)g.MeasureString(calw.ToString(CultureInfo.CurrentCulture), _kwschrift).Width;
                                int kwHoehe = (int)g.MeasureString(calw.ToString(CultureInfo.CurrentCulture), _kwschrift).Height;
                                if (Zeitplaner.WinApp.Properties.Settings.Default.KalKwOnBorder)
                                {
                                    g.DrawString(calw.ToString(CultureInfo.CurrentCulture),
                                                 _kwschrift, blackbrush,
                                                 _startx + SumTage(j - 1) + 1,
                                                 _starty + SumMonate(i - 1) + _monate[Monat(i) - 1] - kwHoehe + 1);
                                }
                                else
                                {
                                    g.DrawString(calw.ToString(CultureInfo.CurrentCulture),
                                                 _kwschrift, blackbrush,
                                                 _startx + SumTage(j - 1) + _tage[j - 1] / 2 - kwBreite / 2 + 1 + 1,
                                                 _starty + SumMonate(i - 1) + _monate[Monat(i) - 1] / 2 - kwHoehe / 2 + 1);
                                }
                            }
                        }
                    }
                }

                //Markierungen für Termine und Aufgaben
                for (i = _startMonat; i <= _endMonat; i++)
                {
                    // Third pass: a triangle in the cell's top-right corner marks Termine,
                    // Aufgaben or a day info, coloured by whether the date is past or coming;
                    // show-dates blacken the cell's colour area.
                    if (_dayOrder == YearDayOrder.WeekDayOrder)
                        iCWorkaround2 = Kalender.Wochentag(1, Monat(i), Jahr(i));
                    else
                        iCWorkaround2 = 0;
                    tageImMonat = System.DateTime.DaysInMonth(Jahr(i), Monat(i));
                    for (int j = _startTag; j <= _endTag; j++)
                    {
                        if (j > iCWorkaround2 && j <= iCWorkaround2 + tageImMonat)
                        {
                            DateTime dt = new DateTime(Jahr(i), Monat(i), j - iCWorkaround2);

                            // Days with no Tage entry have no entries; the flags are reset in the
                            // else branch so that values from the previous day do not carry over.
                            tagesnr = Kalender.KalenderTagesNr(dt);
                            if (DataContainer.Instance.Tage.ContainsKey(tagesnr))
                            {
                                //Wenn inhalt vorhanden
                                termineAnz = DataContainer.Instance.Tage[tagesnr].Termine.Count;
                                aufgabenAnz = DataContainer.Instance.Tage[tagesnr].Aufgaben.Count;

                                // A non-empty day info counts as a reason for the Termin triangle
                                // when YearShowTagesinfo is on, even if the day has no Termine.
                                termineWarningExists = string.IsNullOrEmpty(DataContainer.Instance.Tage[tagesnr].Tagesinfo) == false;

                                pastUndoneTermineExists = false;
                                comingDoneTermineExists = false;
                                pastUndoneAufgabenExists = false;
                                comingDoneAufgabenExists = false;

                                bool notAllTermineFinished;
                                // comingDoneTermineExists becomes true when the setting is on, the
                                // date is today or later, and AllTermineAreFinished reports true.
                                // In every other case the past-undone test below runs instead.
                                if (Zeitplaner.WinApp.Properties.Settings.Default.YearShowComingDoneDatesAsPastDates && dt >= DateTime.Now.Date)
                                    notAllTermineFinished = DataContainer.Instance.Tage[tagesnr].Termine.AllTermineAreFinished() == false;
                                else
                                    notAllTermineFinished = true;
                                if (notAllTermineFinished == false)
                                {
                                    comingDoneTermineExists = true;
                                }
                                else
                                {
                                    bool noUndoneTermin;
                                    // pastUndoneTermineExists becomes true when the setting is on,
                                    // the date lies before today, and at least one Termin is not
                                    // finished.
                                    if (Zeitplaner.WinApp.Properties.Settings.Default.YearShowPastUndoneDatesAsComingDates && dt < DateTime.Now.Date)
                                        noUndoneTermin = DataContainer.Instance.Tage[tagesnr].Termine.AtLeastOneNotFinishedTerminExists() == false;
                                    else
                                        noUndoneTermin = true;
                                    if (noUndoneTermin == false)
                                    {
                                        pastUndoneTermineExists = true;
                                    }
                                }

                                // The same two tests for Aufgaben, with their own settings,
                                // producing comingDoneAufgabenExists and pastUndoneAufgabenExists.
                                bool notAllAufgabenFinished;
                                if (Zeitplaner.WinApp.Properties.Settings.Default.YearShowComingDoneAufgabenAsPast && dt >= DateTime.Now.Date)
                                    notAllAufgabenFinished = DataContainer.Instance.Tage[tagesnr].Aufgaben.AllAufgabenAreFinished() == false;
                                else
                                    notAllAufgabenFinished = true;
                                if (notAllAufgabenFinished == false)
                                {
                                    comingDoneAufgabenExists = true;
                                }
                                else
                                {
                                    bool noUndoneAufgabe;
                                    if (Zeitplaner.WinApp.Properties.Settings.Default.YearShowPastUndoneAufgabenAsComing && dt < DateTime.Now.Date)
                                        noUndoneAufgabe = DataContainer.Instance.Tage[tagesnr].Aufgaben.AtLeastOneNotFinishedAufgabeExists() == false;
                                    else
                                        noUndoneAufgabe = true;
                                    if (noUndoneAufgabe == false)
                                    {
                                        pastUndoneAufgabenExists = true;
                                    }
                                }
                            }
                            else
                            {
                                //Wenn nicht vorhanden
                                termineAnz = 0;
                                aufgabenAnz = 0;
                                termineWarningExists = false;
                                pastUndoneTermineExists = false;
                                comingDoneTermineExists = false;
                            }

                            // The Termin triangle is drawn outside the Aufgaben view. A pending
                            // past date uses the coming colour and a finished coming date uses the
                            // past colour; otherwise the date decides, if the matching show
                            // setting is on.
                            if (FarbAnsichtsArt != FarbAnsichtsArt.AufgabenFarben
                                && (termineAnz > 0 || (termineWarningExists && Settings.Default.YearShowTagesinfo)))
                            {
                                #region draw
                                // The triangle leg is half the cell width or half the row height,
                                // whichever is smaller, and at most 14 px.
                                int half1 = Math.Min(_tage[j - 1] / 2, _monate[Monat(i) - 1] / 2);
                                half1 = Math.Min(half1, 14);
                                dreieck[0] = new Point(_startx + SumTage(j) - half1 + 1, _starty + SumMonate(i - 1) + 1);
                                dreieck[1] = new Point(_startx + SumTage(j), _starty + SumMonate(i - 1) + 1);
                                dreieck[2] = new Point(_startx + SumTage(j), _starty + SumMonate(i - 1) + half1);
                                if (pastUndoneTermineExists)
                                    g.FillPolygon(new SolidBrush(Zeitplaner.WinApp.Properties.Settings.Default.YearComingDateColor), dreieck);
                                else if (comingDoneTermineExists)
                                    g.FillPolygon(new SolidBrush(Zeitplaner.WinApp.Properties.Settings.Default.YearPastDateColor), dreieck);
                                else if (Settings.Default.YearShowComingDates && dt.Date >= DateTime.Now.Date)
                                    g.FillPolygon(new SolidBrush(Zeitplaner.WinApp.Properties.Settings.Default.YearComingDateColor), dreieck);
                                else if (Settings.Default.YearShowPastDates && dt.Date < DateTime.Now.Date)
                                    g.FillPolygon(new SolidBrush(Zeitplaner.WinApp.Properties.Settings.Default.YearPastDateColor), dreieck);
                                // In manual view, Aufgaben on a day that also has a Termin
                                // triangle get a diagonal hatch over the same triangle, using the
                                // same colour choice rules.
                                if (this.FarbAnsichtsArt == FarbAnsichtsArt.ManuelleFarben && aufgabenAnz > 0)
                                {
                                    if (pastUndoneAufgabenExists)
                                        g.FillPolygon(new HatchBrush(HatchStyle.LightUpwardDiagonal, Color.White, Zeitplaner.WinApp.Properties.Settings.Default.YearComingAufgabenFarbe), dreieck);
                                    else if (comingDoneAufgabenExists)
                                        g.FillPolygon(new HatchBrush(HatchStyle.LightUpwardDiagonal, Color.White, Zeitplaner.WinApp.Properties.Settings.Default.YearPastAufgabenFarbe), dreieck);
                                    else if (Settings.Default.YearShowComingAufgaben && dt.Date >= DateTime.Now.Date)
                                        g.FillPolygon(new HatchBrush(HatchStyle.LightUpwardDiagonal, Color.White, Zeitplaner.WinApp.Properties.Settings.Default.YearComingAufgabenFarbe), dreieck);
                                    else if (Settings.Default.YearShowPastAufgaben && dt.Date < DateTime.Now.Date)
                                        g.FillPolygon(new HatchBrush(HatchStyle.LightUpwardDiagonal, Color.White, Zeitplaner.WinApp.Properties.Settings.Default.YearPastAufgabenFarbe), dreieck);
                                }
                                #endregion
                            }
                            else if (this.FarbAnsichtsArt != FarbAnsichtsArt.TerminFarben && aufgabenAnz > 0)
                            {
                                #region draw
                                // A day with Aufgaben but no Termin triangle gets a Percent25
                                // hatched triangle, except in the Termin view.
                                int half1 = Math.Min(_tage[j - 1] / 2, _monate[Monat(i) - 1] / 2);
                                half1 = Math.Min(half1, 14);
                                dreieck[0] = new Point(_startx + SumTage(j) - half1 + 1, _starty + SumMonate(i - 1) + 1);
                                dreieck[1] = new Point(_startx + SumTage(j), _starty + SumMonate(i - 1) + 1);
                                dreieck[2] = new Point(_startx + SumTage(j), _starty + SumMonate(i - 1) + half1);
                                if (pastUndoneAufgabenExists)
                                    g.FillPolygon(new HatchBrush(HatchStyle.Percent25, Color.White, Zeitplaner.WinApp.Properties.Settings.Default.YearComingAufgabenFarbe), dreieck);
                                else if (comingDoneAufgabenExists)
                                    g.FillPolygon(new HatchBrush(HatchStyle.Percent25, Color.White, Zeitplaner.WinApp.Properties.Settings.Default.YearPastAufgabenFarbe), dreieck);
                                else if (Settings.Default.YearShowComingAufgaben && dt.Date >= DateTime.Now.Date)
                                    g.FillPolygon(new HatchBrush(HatchStyle.Percent25, Color.White, Zeitplaner.WinApp.Properties.Settings.Default.YearComingAufgabenFarbe), dreieck);
                                else if (Settings.Default.YearShowPastAufgaben && dt.Date < DateTime.Now.Date)
                                    g.FillPolygon(new HatchBrush(HatchStyle.Percent25, Color.White, Zeitplaner.WinApp.Properties.Settings.Default.YearPastAufgabenFarbe), dreieck);
                                #endregion
                            }

                            // Show-dates are filled black over the inset colour area, after the
                            // triangles in the same cell.
                            if (this.ShowDates.Contains(dt))
                            {
                                g.FillRectangle(Brushes.Black, new Rectangle(_startx + _farbrandlr + SumTage(j - 1) + 1,
                                    _farbrandou + _starty + SumMonate(i - 1) + 1, _optx - 1 - (2 * _farbrandlr), _monate[Monat(i) - 1] - 1 - (2 * _farbrandou)
                                  ));
                            }
                        }
                    }
                }

                #region Geburtstagsdarstellungen
                // Person and anniversary markers sit on the cell's bottom edge: a candle at the
                // left for birthdays, a full circle at one third for name days, a circle at two
                // thirds for anniversaries, and a cross at the right for death days.
                for (i = _startMonat; i <= _endMonat; i++)
                {
                    if (_dayOrder == YearDayOrder.WeekDayOrder)
                        iCWorkaround2 = Kalender.Wochentag(1, Monat(i), Jahr(i));
                    else
                        iCWorkaround2 = 0;
                    tageImMonat = System.DateTime.DaysInMonth(Jahr(i), Monat(i));
                    for (int j = _startTag; j <= _endTag; j++)
                    {
                        if (j > iCWorkaround2 && j <= iCWorkaround2 + tageImMonat)
                        {
                            DateTime dt = new DateTime(Jahr(i), Monat(i), j - iCWorkaround2);
                            if (Settings.Default.YearShowBirthdays && DataContainer.Instance.Persons.HasSomeoneBirthDay(dt))
                                DrawImages.DrawCandle(g, _startx + SumTage(j - 1) + 1, _starty + SumMonate(i - 1) + _monate[Monat(i) - 1] - 1);
                            if (Settings.Default.YearShowNameDays && DataContainer.Instance.Persons.HasSomeoneNameDay(dt))
                                DrawImages.DrawFullCircle(g, _startx + SumTage(j - 1) + _tage[j - 1] / 3 - 3, _starty + SumMonate(i - 1) + _monate[Monat(i) - 1] - 1);
                            if (Settings.Default.YearShowAnniversary && DataContainer.Instance.Anniversaries.HasSomeoneAnniversary(dt))
                                DrawImages.DrawCircle(g, _startx + SumTage(j - 1) + _tage[j - 1] * 2 / 3 - 5, _starty + SumMonate(i - 1) + _monate[Monat(i) - 1] - 1);
                            if (Settings.Default.YearDeathDates && DataContainer.Instance.Persons.IsSomeOnesDeathDay(dt))
                                DrawImages.DrawCross(g, _startx + SumTage(j - 1) + _tage[j - 1] - 6, _starty + SumMonate(i - 1) + _monate[Monat(i) - 1] - 1);
                        }
                    }
                }
                #endregion

                // The static today frame is drawn only on screen and only when blinking is off; in
                // blink mode dayNowTick draws it directly on every tick.
                if (Zeitplaner.WinApp.Properties.Settings.Default.KalDayNowBlink == false && e == null)
                {
                    DrawDayNow(g);
                }

                // The black frame pen is released here, at the end of this branch.
                raster.Dispose();
            }
        }

        /// <summary>
        /// With auto-size on, the entry font changes in 1 pt steps until the text, wrapped at width
        /// - 5, fits the height. It shrinks while too tall, down to 1 pt, or grows while it fits
        /// and is at most 12 pt, then steps back once. Example: 9 pt fits, 10 pt is too tall, so 9
        /// pt is used.
        /// </summary>
        private void DrawTexteAtDay(Graphics g, string dataText, int x, int y, int width, int height)
        {
            int maxFontSize = 12;
            if (Settings.Default.YearTextFontAutoSize)
            {
                bool somethingchanged = false;
                int maxwidth = width - 5;
                // The size reached is stored back into _dataFont, so the next cell starts from
                // this cell's size, not from the configured size.
                SizeF stringSize = g.MeasureString(dataText, this._dataFont, maxwidth);
                int maxheight = height;
                if (stringSize.Height > maxheight)
                {
                    while (stringSize.Height > maxheight && _dataFont.Size > 1f)
                    {
                        _dataFont = new Font("Times New Roman", _dataFont.Size - 1, FontStyle.Regular);
                        stringSize = g.MeasureString(dataText, _dataFont, maxwidth);
                    }
                }
                else
                {
                    while (stringSize.Height < maxheight && _dataFont.Size <= maxFontSize)
                    {
                        _dataFont = new Font("Times New Roman", _dataFont.Size + 1, FontStyle.Regular);
                        stringSize = g.MeasureString(dataText, _dataFont, maxwidth);
                        somethingchanged = true;
                    }
                    if (somethingchanged)		//erste größere font size zurücksetzen
                        _dataFont = new Font("Times New Roman", _dataFont.Size - 1, FontStyle.Regular);
                }
            }
            // Drawing into a rectangle wraps the text and clips whatever still does not fit.
            g.DrawString(dataText, this._dataFont, Brushes.Black, new RectangleF(x, y, width, height));
        }

        #endregion

        /// <summary>
        /// Copies the text options once at load and again on each options change, so painting reads
        /// fields instead of the settings object for every cell.
        /// </summary>
        private void SetOptionValues()
        {
            _showAllColorNames = Zeitplaner.WinApp.Properties.Settings.Default.YDAllColors;
            _showFirstColorName = Zeitplaner.WinApp.Properties.Settings.Default.YDFirstColor;
            _showHolidays = Zeitplaner.WinApp.Properties.Settings.Default.YDHolidays;
            _showFerien = Zeitplaner.WinApp.Properties.Settings.Default.YDFerien;
            _showBirthdays = Zeitplaner.WinApp.Properties.Settings.Default.YDBirthDays;
            _showNamedays = Zeitplaner.WinApp.Properties.Settings.Default.YDNamedays;
            _showAnniversaries = Zeitplaner.WinApp.Properties.Settings.Default.YDAnniversaries;
            _showDeathdays = Zeitplaner.WinApp.Properties.Settings.Default.YDDeathdays;
            _showCategory = Zeitplaner.WinApp.Properties.Settings.Default.YDKategorie;
            _showStart = Zeitplaner.WinApp.Properties.Settings.Default.YDStart;
            _showEnd = Zeitplaner.WinApp.Properties.Settings.Default.YDEnd;
            _showLocation = Zeitplaner.WinApp.Properties.Settings.Default.YDLocation;
            _showAdr = Zeitplaner.WinApp.Properties.Settings.Default.YDAdr;
            _showPreLocationText = Zeitplaner.WinApp.Properties.Settings.Default.YDPreLocation;
            _prelocationText = Zeitplaner.WinApp.Properties.Settings.Default.YDPreLocationText;
            _twolines = Zeitplaner.WinApp.Properties.Settings.Default.YDTwoLines;
            _showDuration = Zeitplaner.WinApp.Properties.Settings.Default.YDDuration;
            _showAttendees = Zeitplaner.WinApp.Properties.Settings.Default.YDAttendees;
        }
        /// <summary>
        /// Builds the text for a stripe or a whole cell. Mode 2 asks DataInformation for formatted
        /// Termin or Aufgaben text, using the Termin builder for both the manual and the Termin
        /// view. Mode 1 uses the colour's own text when a colour is given. Empty text draws
        /// nothing.
        /// </summary>
        private void DrawDataTexteAtDay(Graphics g, DateTime date, IFarbe f, int fnr, int x, int y, int width, int height)
        {
            int wartungsAnsicht = Zeitplaner.WinApp.Properties.Settings.Default.ShowWartungsDataInAnsichten;
            string dataText = "";
            if (Zeitplaner.WinApp.Properties.Settings.Default.YearDateText == 2)
            {
                bool withLocation = Zeitplaner.WinApp.Properties.Settings.Default.YearTextPlace == 2;
                bool breakAtFarbe = Zeitplaner.WinApp.Properties.Settings.Default.YearTextPlace == 1;
                if (FarbAnsichtsArt == FarbAnsichtsArt.ManuelleFarben)
                    dataText = DataInformation.TermineAtDateWithFarbeToString(date, f, fnr, false,
                        false, this._showStart, this._showEnd, this._showLocation, this._showAdr, this._showPreLocationText,
                        this._prelocationText, this._twolines, this._showDuration, this._showCategory, this._showAttendees, wartungsAnsicht);
                else if (FarbAnsichtsArt == FarbAnsichtsArt.TerminFarben)
                    dataText = DataInformation.TermineAtDateWithFarbeToString(date, f, fnr, false,
                        false, this._showStart, this._showEnd, this._showLocation, this._showAdr, this._showPreLocationText,
                        this._prelocationText, this._twolines, this._showDuration, this._showCategory, this._showAttendees, wartungsAnsicht);
                else
                    dataText = DataInformation.AufgabenAtDateWithFarbeToString(date, f, fnr, false,
                        false, this._showStart, this._showEnd, this._showLocation, this._showAdr, this._showPreLocationText,
                        this._prelocationText, this._twolines, this._showDuration, this._showCategory, this._showAttendees, wartungsAnsicht);
            }
            else if (Zeitplaner.WinApp.Properties.Settings.Default.YearDateText == 1 && f != null)
            {
                // Full-height placements pass no colour, so mode 1 produces text only for the
                // per-stripe placement.
                dataText = f.ToString();
            }
            if (string.IsNullOrEmpty(dataText) == false)
            {
                DrawTexteAtDay(g, dataText, x, y, width, height);
            }
        }
        #region MausPosition Berechnungen
        /// <summary>
        /// Walks slot widths from _startTag until the offset is used up and returns the slot
        /// containing it. With 10 px slots, 25 gives slot 3 (20..30). Zero or negative gives
        /// _startTag - 1, past the last slot gives _maxTage, and callers reject both through their
        /// range checks.
        /// </summary>
        private int GetMousePositionDayNr(int posx)
        {
            int pos = this._startTag;
            while (posx > 0)
            {
                if (pos > _maxTage)	//für vergleich mit für jahreübersicht auf wochenebene
                    return _maxTage;

                posx = posx - _tage[pos - 1];
                pos++;
            }
            return pos - 1;
        }

        /// <summary>
        /// Same walk over month rows. Above the grid it returns _startMonat - 1, and below the last
        /// month _endMonat + 1, so the callers' range checks reject both.
        /// </summary>
        private int GetMousePositionMonth(int posy)
        {
            int pos = this._startMonat;
            while (posy > 0)
            {
                if (pos > _endMonat)
                    return pos;

                posy = posy - _monate[(pos - 1) % 12];
                pos++;
            }
            return pos - 1;
        }

        /// <summary>
        /// Returns the control y of the bottom edge of the month row under posy; ShowDayDetails
        /// uses it to place the popup below that row.
        /// </summary>
        private int GetCurrentMonthBorderBottom(int posy)
        {
            posy = posy - _starty;
            int pos = 0;
            int poscalc = this._startMonat;
            while (posy > 0)
            {
                pos = pos + _monate[((poscalc - 1) % 12)];
                if (poscalc > _endMonat)
                    return pos + _starty;

                posy = posy - _monate[((poscalc - 1) % 12)];
                poscalc++;
            }
            return pos + _starty;
        }

        /// <summary>
        /// Walks past the row containing posy, then subtracts that row's height again to return the
        /// control y of its top edge; used to place the popup above the row when it would run off
        /// the bottom.
        /// </summary>
        private int GetCurrentMonthBorderTop(int posy)
        {
            posy = posy - _starty;
            int pos = 0;
            int poscalc = this._startMonat;
            while (posy > 0)
            {
                if (poscalc > _endMonat)
                    return pos + _starty;

                posy = posy - _monate[((poscalc - 1) % 12)];
                pos = pos + _monate[((poscalc - 1) % 12)];
                poscalc++;
            }
            poscalc--;
            pos = pos - _monate[((poscalc - 1) % 12)];
            return pos + _starty;
        }

        /// <summary>
        /// Left edge of the slot under posx in control coordinates, found like the month top edge:
        /// walk one slot too far, then step back.
        /// </summary>
        private int GetCurrentDayBorderLeft(int posx)
        {
            posx = posx - _startx;
            int pos = _startx;
            int poscalc = this._startTag;
            while (posx > 0)
            {
                if (poscalc > _maxTage)
                    return pos;

                posx = posx - _tage[poscalc - 1];
                pos = pos + _tage[poscalc - 1];
                poscalc++;
            }
            poscalc--;
            pos = pos - _tage[poscalc - 1];
            return pos;
        }

        /// <summary>
        /// Right edge of the slot under posx in control coordinates; past the last slot it returns
        /// the accumulated edge.
        /// </summary>
        private int GetCurrentDayBorderRight(int posx)
        {
            posx = posx - _startx;
            int pos = _startx;
            int poscalc = this._startTag;
            while (posx > 0)
            {
                if (poscalc > _maxTage)
                    return pos;

                posx = posx - _tage[poscalc - 1];
                pos = pos + _tage[poscalc - 1];
                poscalc++;
            }
            return pos;
        }

        /// <summary>
        /// Maps a mouse position to a date, returning DateTime.Now, with its time of day, for
        /// headers, margins and empty lead-in or trailing slots. Double-clicks and _contextDate use
        /// this fallback so an action always has a date.
        /// </summary>
        private DateTime GetMousePositionDateOrNow(MouseEventArgs e)
        {
            int tag = this.GetMousePositionDayNr(e.X - _startx);
            int abszmonat = this.GetMousePositionMonth(e.Y - _starty);
            int ejahr = _anzeigeJahr + ((abszmonat - 1) / 12);
            int iCWorkaround2;
            DateTime pos = DateTime.Now;
            // The month must be in the displayed range and the slot minus the weekday offset must
            // fall in 1..days of that month; with offset 2, slots 1 and 2 of the row are outside
            // the month.
            if (abszmonat >= _startMonat && abszmonat <= _endMonat)
            {
                if (_dayOrder == YearDayOrder.WeekDayOrder)
                    iCWorkaround2 = Kalender.Wochentag(1, Monat(abszmonat), ejahr);
                else
                    iCWorkaround2 = 0;
                int tageImMonat = System.DateTime.DaysInMonth(ejahr, Monat(abszmonat));
                if (tag - iCWorkaround2 > 0 && tag - iCWorkaround2 <= tageImMonat && tag >= _startTag &&
                    tag <= _endTag)
                {
                    pos = new DateTime(ejahr, Monat(abszmonat), tag - iCWorkaround2);
                }

            }
            return pos;
        }

        /// <summary>
        /// can return Datetime.MaxValue  if MousePosition is not inside a day of the month rectanges
        /// </summary>
        private DateTime GetMousePositionDateOrMaxValue(MouseEventArgs e)
        {
            // Same mapping as GetMousePositionDateOrNow but with DateTime.MaxValue as the "no day"
            // marker, which the hover, tool and popup code test for.
            int tag = this.GetMousePositionDayNr(e.X - _startx);
            int abszmonat = this.GetMousePositionMonth(e.Y - _starty);
            int ejahr = _anzeigeJahr + ((abszmonat - 1) / 12);
            int iCWorkaround2;
            DateTime pos = DateTime.MaxValue;
            if (abszmonat >= _startMonat && abszmonat <= _endMonat)
            {
                if (_dayOrder == YearDayOrder.WeekDayOrder)
                    iCWorkaround2 = Kalender.Wochentag(1, Monat(abszmonat), ejahr);
                else
                    iCWorkaround2 = 0;
                int tageImMonat = System.DateTime.DaysInMonth(ejahr, Monat(abszmonat));
                if (tag - iCWorkaround2 > 0 && tag - iCWorkaround2 <= tageImMonat && tag >= _startTag &&
                    tag <= _endTag)
                {
                    pos = new DateTime(ejahr, Monat(abszmonat), tag - iCWorkaround2);
                }

            }
            return pos;
        }

        /// <summary>
        /// First day of the month row under the pointer, or DateTime.MaxValue outside the displayed
        /// months; the day slot is ignored.
        /// </summary>
        private DateTime GetMouseMonthDateOrMaxValue(MouseEventArgs e)
        {
            int abszmonat = this.GetMousePositionMonth(e.Y - _starty);
            int ejahr = _anzeigeJahr + ((abszmonat - 1) / 12);
            DateTime pos = DateTime.MaxValue;
            if (abszmonat >= _startMonat && abszmonat <= _endMonat)
            {
                pos = new DateTime(ejahr, Monat(abszmonat), 1);
            }
            return pos;
        }
        #endregion

        /// <summary>
        /// First day of the month row under the pointer, with today's date at midnight as the
        /// fallback; used by double-clicks in the month-name column.
        /// </summary>
        private DateTime GetMouseMonthDateOrNow(MouseEventArgs e)
        {
            int abszmonat = this.GetMousePositionMonth(e.Y - _starty);
            int ejahr = _anzeigeJahr + ((abszmonat - 1) / 12);
            DateTime pos = DateTime.Now.Date;
            if (abszmonat >= _startMonat && abszmonat <= _endMonat)
            {
                pos = new DateTime(ejahr, Monat(abszmonat), 1);
            }
            return pos;
        }

        /// <summary>
        /// Double-click regions: the top-left year box opens the go-to-year dialog; the grid opens
        /// the day view, or the week view with Ctrl; the month-name column opens the Mowo view, or
        /// the month view with Ctrl. The weekday header row does nothing.
        /// </summary>
        private void JahresansichtMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // ModifierKeys must equal Control alone; Ctrl combined with another modifier key is
            // treated like no modifier.
            if (e.X < _startx && e.Y < _starty)
            {
                GeheZuJahrFenster f = new GeheZuJahrFenster(_anzeigeJahr, null);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    this.Anzeigejahr = f.Jahr;
                }
                f.Dispose();
            }
            else if (e.X > _startx && e.Y > _starty)
            {
                if (ModifierKeys == Keys.Control)
                {
                    NotifyOpenAnsicht(Ansicht.WochenAnsicht, GetMousePositionDateOrNow(e), false);
                }
                else
                {
                    NotifyOpenAnsicht(Ansicht.TagesAnsicht, GetMousePositionDateOrNow(e), false);
                }
            }
            else if ((e.X < _startx))
            {
                if (ModifierKeys == Keys.Control)
                {
                    NotifyOpenAnsicht(Ansicht.MonatsAnsicht, GetMouseMonthDateOrNow(e), false);
                }
                else
                {
                    NotifyOpenAnsicht(Ansicht.MowoAnsicht, GetMouseMonthDateOrNow(e), false);
                }
            }
        }

        /// <summary>
        /// Acts only with the pointer tool and inside the grid. A left click toggles day-detail
        /// mode, if the setting is on or the mode is already on, and the data version is 3 or
        /// higher. It clears popups when the mode goes off and starts a rubber-band drag.
        /// </summary>
        private void JahresAnsicht_MouseDown(object sender, MouseEventArgs e)
        {
            if (_mausZeiger == FarbTool.Zeiger && e.X > _startx && e.Y > _starty)
            {
                if (e.Button == MouseButtons.Left)
                {
                    if ((Settings.Default.ViewYearShowDayStdPlan || _showDayDetails) && 
                      Data.DataContainer.Instance.VersionInfo >= 3)
                    {
                        _showDayDetails = !_showDayDetails;
                    }
                    if (_showDayDetails == false)
                    {
                        ClearDayDetails();
                    }
                    _isMouseDragging = true;
                }
                // The drag origin is stored in screen coordinates for the reversible frame and in
                // client coordinates for the zoom hit tests at MouseUp.
                _mouseDragStartPoint = PointToScreen(new Point(e.X, e.Y));
                _mouseStartPoint = new Point(e.X, e.Y);
            }
        }

        /// <summary>
        /// Removes every child control, not only DayStdPlan popups, after unregistering each popup
        /// from its event sources, so that disposed popups are not called back.
        /// </summary>
        private void ClearDayDetails()
        {
            foreach (Control control in this.Controls)
            {
                DayStdPlan dayStdPlan = control as DayStdPlan;
                if (dayStdPlan != null)
                {
                    dayStdPlan.UnRegisterForEvents();
                }
                control.Dispose();
            }
            this.Controls.Clear();
        }

        /// <summary>
        /// Ends the drag by drawing the last reversible frame again, which erases it. A drag more
        /// than 5 px right and down zooms to the months and slots it covers. A drag up and left
        /// restores months 1..12 and all slots, dropping any extra months. Other directions keep
        /// the range. No DateSpanChanged is raised here.
        /// </summary>
        private void JahresAnsicht_MouseUp(object sender, MouseEventArgs e)
        {
            if (_isMouseDragging)
            {
                _isMouseDragging = false;
                Cursor.Hide();
                ControlPaint.DrawReversibleFrame(_mouseDragRect, this.BackColor, FrameStyle.Dashed);
                Cursor.Show();
                _mouseDragRect = new Rectangle(0, 0, 0, 0);
                _mouseEndPoint = new Point(e.X, e.Y);

                if (_mouseStartPoint.X + 5 < _mouseEndPoint.X && _mouseStartPoint.Y + 5 < _mouseEndPoint.Y)
                {
                    int startmonat = GetMousePositionMonth(_mouseStartPoint.Y - _starty);
                    int startday;
                    int endmonat = GetMousePositionMonth(e.Y - _starty);
                    startday = GetMousePositionDayNr(_mouseStartPoint.X - _startx);
                    int endday = GetMousePositionDayNr(e.X - _startx);
                    _startMonat = startmonat;
                    _startTag = startday;
                    _endMonat = endmonat;
                    _endTag = endday;
                }
                else if (_mouseStartPoint.X > _mouseEndPoint.X && _mouseStartPoint.Y > _mouseEndPoint.Y)
                {
                    _startMonat = 1;
                    _endMonat = 12;
                    _startTag = 1;
                    _endTag = _maxTage;
                }

                // The zoom changes _startMonat, _endMonat and the slot range, so the whole layout
                // is recomputed on the repaint.
                Invalidate();
            }
            // Opens the popup at the release point when detail mode is on; ShowDayDetails itself
            // checks the setting, the version, the tool and the date again.
            if (_showDayDetails && EnableShowStdPlanCtrl)
            {
                ShowDayDetails(GetMousePositionDateOrMaxValue(e), e.X, e.Y);
            }
        }

        /// <summary>
        /// Re-evaluates the hover date without a mouse event by building a MouseEventArgs from the
        /// current cursor position. After paging, the same pointer position may now lie over
        /// another day.
        /// </summary>
        private void UpdateCurrentMousePosition()
        {
            // Without a handle the view is not on screen. PointToClient would create one, under Mono
            // outside its parent window, and the view stayed blank once shown (Fortschreibung ">").
            if (!IsHandleCreated)
                return;
            Point point = this.PointToClient(Control.MousePosition);
            MouseEventArgs args = new MouseEventArgs(
                MouseButtons.None, 0, point.X, point.Y, 0);
            var newMouseDate = GetMousePositionDateOrMaxValue(args);
            // The event is raised only when the date part changes; a change to or from MaxValue
            // counts as a change.
            if (_mouseDate.Date != newMouseDate.Date)
            {
                _mouseDate = newMouseDate;
                if (MouseDateChanged != null)
                    MouseDateChanged(this, new DateEventArgs(_mouseDate));
            }
        }

        /// <summary>
        /// On a change of cell, the old cell's highlight is covered, popups are removed and
        /// listeners are told. During a drag the rubber band follows the pointer, clamped to the
        /// control. Otherwise a popup opens for the new day. Every move also goes through
        /// PaintOnMouseClick, so dragging with the left button and a colour tool paints each cell
        /// crossed.
        /// </summary>
        private void JahresAnsicht_MouseMove(object sender, MouseEventArgs e)
        {

            bool doShowRefresh = false;
            // DrawDayRect and the popup draw straight onto the screen, so the old cell must be
            // repainted before _mouseDate is replaced by the new date.
            var newMouseDate = GetMousePositionDateOrMaxValue(e);
            if (_mouseDate.Date != newMouseDate.Date)
            {
                // draw rectangle at old position
                DrawDayRect(CreateGraphics(), _mouseDate, false);
                // clear drawing of day details
                ClearDayDetails();
                doShowRefresh = true;
                // set new mouse date
                _mouseDate = newMouseDate;
                if (MouseDateChanged != null)
                    MouseDateChanged(this, new DateEventArgs(_mouseDate));
            }

            // Clamping keeps the rubber band inside the control when the pointer leaves it during
            // a drag.
            int posx;
            if (e.X < 0)
                posx = 0;
            else if (e.X > this.Width)
                posx = this.Width;
            else
                posx = e.X;

            int posy;
            if (e.Y < 0)
                posy = 0;
            else if (e.Y > this.Height)
                posy = this.Height;
            else
                posy = e.Y;

            // Dragging turns detail mode off. The previous frame is drawn again to erase it before
            // the new one is drawn; the two reversible draws must stay paired.
            if (_isMouseDragging)
            {
                _showDayDetails = false;
                ClearDayDetails();
                Cursor.Hide();
                ControlPaint.DrawReversibleFrame(_mouseDragRect, this.BackColor, FrameStyle.Dashed);
                Cursor.Show();
                Point pt = PointToScreen(new Point(posx, posy));
                int widthbew = pt.X - _mouseDragStartPoint.X;
                int heightbew = pt.Y - _mouseDragStartPoint.Y;
                _mouseDragRect = new Rectangle(_mouseDragStartPoint.X, _mouseDragStartPoint.Y, widthbew, heightbew);
                Cursor.Hide();
                ControlPaint.DrawReversibleFrame(_mouseDragRect, this.BackColor, FrameStyle.Dashed);
                Cursor.Show();
            }
            else
            {

                // A popup opens only when the cell actually changed, so staying inside one day
                // does not create duplicate DayStdPlan controls.
                if (_showDayDetails && EnableShowStdPlanCtrl &&
                    doShowRefresh != false && newMouseDate != DateTime.MaxValue && this._mausZeiger == FarbTool.Zeiger)
                {
                    ShowDayDetails(newMouseDate, e.X, e.Y);
                }
            }

            this.PaintOnMouseClick(sender, e);
        }

        /// <summary>
        /// Adds a 200x250 DayStdPlan child under the hovered day's month row, or above the row when
        /// the bottom would pass the control's height. It is centred on the day, kept between the
        /// grid's left edge and the control's right edge. Example: middle 400, width 437 gives
        /// min(300, 237) = 237, then max(100, 237) = 237.
        /// </summary>
        private void ShowDayDetails(DateTime newMouseDate, int eX, int eY)
        {
            if (_showDayDetails && Zeitplaner.WinApp.Properties.Settings.Default.ViewYearShowDayStdPlan && Zeitplaner.Data.DataContainer.Instance.VersionInfo >= 3 && newMouseDate != DateTime.MaxValue && this._mausZeiger == FarbTool.Zeiger)
            {
                DayStdPlan dayStdPlan = new DayStdPlan();
                dayStdPlan.Date = newMouseDate;
                dayStdPlan.Width = 200;
                dayStdPlan.Height = 250;
                dayStdPlan.FullBorderWithShadow = true;
                dayStdPlan.ScrollToTermin = true;
                dayStdPlan.RegisterForEvents();
                this.Controls.Add(dayStdPlan);
                // The borders are computed from the raw mouse coordinates, so they match the cell
                // the date was read from.
                int bottom = GetCurrentMonthBorderBottom(eY);
                int top = GetCurrentMonthBorderTop(eY);
                int left = GetCurrentDayBorderLeft(eX);
                int right = GetCurrentDayBorderRight(eX);
                int middle = (left + right) / 2;
                if (bottom + dayStdPlan.Height > Height)
                    dayStdPlan.Top = top - dayStdPlan.Height + 1;
                else
                    dayStdPlan.Top = bottom;
                dayStdPlan.Left = Math.Max(_startx, Math.Min(middle - dayStdPlan.Width / 2, Width - dayStdPlan.Width));
                // The black highlight is drawn after the popup is added, straight onto the control
                // surface.
                DrawDayRect(CreateGraphics(), newMouseDate, true);
            }
        }

        /// <summary>
        /// Updates the context-menu date and the cursor on every move and click, then applies the
        /// active tool to the day under the pointer while the left button is down. The erase-all
        /// tool works without a selected colour; the other tools need one.
        /// </summary>
        private void PaintOnMouseClick(object sender, MouseEventArgs e)
        {
            _contextDate = GetMousePositionDateOrNow(e);
            DateTime tag = GetMousePositionDateOrMaxValue(e);
            this.ChangeCursor(tag);
            if (tag != DateTime.MaxValue && e.Button == MouseButtons.Left &&
               (_selectedFarbe != null || _mausZeiger == FarbTool.AlleFarbenLoeschen))
            {
                int tagesnr = Kalender.KalenderTagesNr(tag);
                // Adding and new-setting check that the colour is valid on that date. The cell is
                // redrawn only when the data layer reports a change, using the cheap single-cell
                // repaint.
                if (_mausZeiger == FarbTool.FarbePlus)
                {
                    if (_selectedFarbe.IsValid(tag))
                    {
                        if (DataContainer.Instance.Tage.AddFarbe(tagesnr, tag, _selectedFarbe, TypeOfDrawing.HatchBrush, TagesfarbenValue, true))
                        {
                            DrawColorsAtDay(CreateGraphics(), tag);
                        }
                    }
                }
                else if (_mausZeiger == FarbTool.FarbeMinus)
                {
                    // Removal skips the validity check, so a colour can be taken off a date where
                    // it is no longer valid.
                    if (DataContainer.Instance.Tage.DeleteFarbe(tagesnr, tag, _selectedFarbe, true))
                    {
                        DrawColorsAtDay(CreateGraphics(), tag);
                    }
                }
                else if (_mausZeiger == FarbTool.FarbeNeu)
                {
                    if (_selectedFarbe.IsValid(tag))
                    {
                        if (DataContainer.Instance.Tage.FarbeNeu(tagesnr, tag, _selectedFarbe, TypeOfDrawing.HatchBrush, TagesfarbenValue))
                        {
                            DrawColorsAtDay(CreateGraphics(), tag);
                        }
                    }
                }
                else if (_mausZeiger == FarbTool.AlleFarbenLoeschen)
                {
                    if (DataContainer.Instance.Tage.AlleFarbenLoeschen(tagesnr, tag, true))
                    {
                        DrawColorsAtDay(CreateGraphics(), tag);
                    }
                }
            }
        }
        /// <summary>
        /// Shows the tool's cursor only over a day cell; over headers and margins the default
        /// cursor signals that a click there will not paint.
        /// </summary>
        private void ChangeCursor(DateTime mouseDay)
        {
            if (mouseDay == DateTime.MaxValue || this._mausZeiger == FarbTool.Zeiger)
                this.Cursor = System.Windows.Forms.Cursors.Default;
            else
                this.Cursor = CursorFactory.Create((int)this._mausZeiger);
        }

        /// <summary>
        /// Sends DateTime.MaxValue so that listeners clear their hover display when the pointer
        /// leaves the control, and restores the default cursor.
        /// </summary>
        private void JahresAnsicht_MouseLeave(object sender, EventArgs e)
        {
            if (this.MouseDateChanged != null) this.MouseDateChanged(this, new DateEventArgs(DateTime.MaxValue));
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// A click also runs the tool, since a click without movement raises no MouseMove.
        /// </summary>
        private void JahresAnsichtMouseClick(object sender, MouseEventArgs e)
        {
            PaintOnMouseClick(sender, e);
        }


        private void JahresAnsichtPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // The main menu's shortcuts (Ctrl+Left/Right/Add/Subtract) page already; else one press would move two steps.
            if (e.KeyData == (Keys.Control | Keys.Left) || e.KeyData == (Keys.Control | Keys.Right)
                || e.KeyData == (Keys.Control | Keys.Add) || e.KeyData == (Keys.Control | Keys.Subtract))
                return;
            // Up and Down page a year, Left and Right page a month, and the numeric-pad and
            // main-keyboard plus and minus keys add or remove a displayed month.
            switch (e.KeyCode)
            {
                case Keys.Up:
                    Blaettern(-12);
                    break;
                case Keys.Down:
                    Blaettern(12);
                    break;
                case Keys.Left:
                    Blaettern(-1);
                    break;
                case Keys.Right:
                    Blaettern(1);
                    break;
                case Keys.Add:
                    EinenMonatMehr();
                    break;
                case Keys.Subtract:
                    EinenMonatWeniger();
                    break;
                case Keys.Oemplus:
                    EinenMonatMehr();
                    break;
                case Keys.OemMinus:
                    EinenMonatWeniger();
                    break;
                // Separator and comma are accepted without any action.
                case Keys.Separator:
                    break;
                case Keys.Oemcomma:
                    break;
            }
        }

        /// <summary>
        /// Matches the signature of Invalidate() so that AnsichtAktualisieren can pass it to
        /// Invoke.
        /// </summary>
        private delegate void FileReloadDelegate();

        /// <summary>
        /// Moves the grey level with an easing step. Rising starts at 22 and shrinks by 1 per tick
        /// down to 1, e.g. 0, 22, 43, 63. Falling grows the step back toward 22. At 255 or 0 the
        /// value is clamped and the direction flips. Only today's frame is redrawn, straight onto
        /// the screen.
        /// </summary>
        private void dayNowTick(object sender, EventArgs e)
        {
            if (_colorUp)
            {
                _colorNrDayNow += _colordiff;
                if (_colordiff > 1)
                    _colordiff--;
            }
            else
            {
                _colorNrDayNow -= _colordiff;
                if (_colordiff < 22)
                    _colordiff++;
            }
            // Clamping keeps the value a valid colour component for Color.FromArgb in DrawDayNow.
            if (_colorNrDayNow > 255)
            {
                _colorNrDayNow = 255;
                _colorUp = false;
            }
            else if (_colorNrDayNow < 0)
            {
                _colorNrDayNow = 0;
                _colorUp = true;
            }
            DateTime dateTimeNow = DateTime.Now;
            int year = dateTimeNow.Year;
            int month = dateTimeNow.Month;
            int day = dateTimeNow.Day;

            // The weekday offset is computed first and then dropped in day-number order, so the
            // visibility test uses the same slot arithmetic as DrawDayNow.
            int iCWorkaround = Kalender.Wochentag(new DateTime(year, month, 1));
            if (_dayOrder == YearDayOrder.DayNumberOrder)
                iCWorkaround = 0;
            month += (year - _anzeigeJahr) * 12;
            if (month >= _startMonat && month <= _endMonat && _startTag <= (day + iCWorkaround))
            {
                DrawDayNow(CreateGraphics());
            }
        }

        #region Context_Menu_Click_Events

        /// <summary>
        /// Builds the colour submenus afresh on every opening from the day under the pointer. The
        /// lists are: every valid choosable colour as "new", colours already on the day as "delete"
        /// and "edit", and the remaining valid choosable colours as "add". Outside any day the
        /// colour entries are disabled.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DateTime date = this._mouseDate.Date;
            // _mouseDate is DateTime.MaxValue when the menu is opened outside a day cell; its date
            // part then equals DateTime.MaxValue.Date.
            bool doOpen = date != DateTime.MaxValue.Date;

            int posi = Kalender.KalenderTagesNr(_mouseDate);
            contextMenuStrip1.Tag = posi;

            // Clearing first prevents entries from earlier openings from piling up in the
            // submenus.
            _menuItemAddFarbe.DropDownItems.Clear();
            _menuItemNewFarbe.DropDownItems.Clear();
            _menuItemDeleteFarbe.DropDownItems.Clear();
            _menuItemEditFarbe.DropDownItems.Clear();

            _menuItemDeleteAllFarben.Enabled = doOpen;
            _menuItemAddFarbe.Enabled = doOpen;
            _menuItemNewFarbe.Enabled = doOpen;
            _menuItemDeleteFarbe.Enabled = doOpen;
            _menuItemEditFarbe.Enabled = doOpen;

            // In show-dates mode every entry is hidden except the month-count and paging submenus.
            if (UseForShowDates)
            {
                foreach (ToolStripItem item in this.contextMenuStrip1.Items)
                {
                    item.Visible = false;
                }
                this.anzahlMonateToolStripMenuItem.Visible = true;
                this.blätternToolStripMenuItem.Visible = true;
            }

            if (doOpen)
            {
                foreach (Farbe farbe in DataContainer.Instance.Farben) //erstellen des Menüs der verwendbaren Farben im gewähltem Tagesitem
                {
                    bool valid = farbe.IsValid(_mouseDate);
                    if (valid && farbe.ShowAsChoice)
                    {
                        ToolStripMenuItem newFarbEintrag = new ToolStripMenuItem(farbe.Name, farbe.FarbImage);
                        newFarbEintrag.Click += new EventHandler(menuNew_Click);
                        newFarbEintrag.Tag = farbe;
                        _menuItemNewFarbe.DropDownItems.Add(newFarbEintrag);
                    }

                    // A colour already on the day can be deleted or edited but is not offered
                    // again under "add".
                    if (DataContainer.Instance.Tage.ContainsKey(posi) && DataContainer.Instance.Tage[posi].Farben.Contains(farbe))
                    {
                        ToolStripMenuItem delFarbEintrag = new ToolStripMenuItem(farbe.Name, farbe.FarbImage);
                        delFarbEintrag.Click += new EventHandler(menuDel_Click);
                        delFarbEintrag.Tag = farbe;
                        _menuItemDeleteFarbe.DropDownItems.Add(delFarbEintrag);

                        // The edit entry carries the day's own stored instance, found by Equals,
                        // not the list colour, so the edit dialog changes the value stored for
                        // that day.
                        IFarbe oldFarbe = null;
                        foreach (IFarbe item in DataContainer.Instance.Tage[posi].Farben)
                        {
                            if (item.Equals(farbe))
                            {
                                oldFarbe = item;
                                break;
                            }
                        }

                        if (oldFarbe != null)
                        {
                            // Edit
                            ToolStripMenuItem editItem = new ToolStripMenuItem(farbe.Name, farbe.FarbImage);
                            editItem.Click += new EventHandler(menuEdit_Click);
                            editItem.Tag = oldFarbe;
                            _menuItemEditFarbe.DropDownItems.Add(editItem);
                        }
                    }
                    else if (valid && farbe.ShowAsChoice)
                    {
                        ToolStripMenuItem addFarbEintrag = new ToolStripMenuItem(farbe.Name, farbe.FarbImage);
                        addFarbEintrag.Click += new EventHandler(menuAdd_Click);
                        addFarbEintrag.Tag = farbe;
                        _menuItemAddFarbe.DropDownItems.Add(addFarbEintrag);
                    }
                }
            }
        }

        /// <summary>
        /// The open-view entries pass _contextDate, which the last mouse move over the grid set, to
        /// the host through OpenAnsicht.
        /// </summary>
        private void monatsansichtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NotifyOpenAnsicht(Ansicht.MonatsAnsicht, this._contextDate, false);
        }

        private void mowoansichtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NotifyOpenAnsicht(Ansicht.MowoAnsicht, this._contextDate, false);
        }

        /// <summary>
        /// Wired to the Zweiwochenansicht entry, so it requests the two-week view.
        /// </summary>
        private void tagesansichtToolStripMenuItemClick(object sender, EventArgs e)
        {
            NotifyOpenAnsicht(Ansicht.ZwowoAnsicht, this._contextDate, false);
        }

        private void wochenansichtToolStripMenuItemClick(object sender, EventArgs e)
        {
            NotifyOpenAnsicht(Ansicht.WochenAnsicht, this._contextDate, false);
        }

        private void tagesansichtToolStripMenuItem1Click(object sender, EventArgs e)
        {
            NotifyOpenAnsicht(Ansicht.TagesAnsicht, this._contextDate, false);
        }

        private void stundenplanToolStripMenuItemClick(object sender, EventArgs e)
        {
            NotifyOpenAnsicht(Ansicht.Stundenplan, this._contextDate, false);
        }

        private void arbeitswocheToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.NotifyOpenAnsicht(Ansicht.Arbeitswoche, this._contextDate, false);
        }

        private void monatswandkalenderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NotifyOpenAnsicht(Ansicht.WandKalender, this._contextDate, false);
        }
        private void planungsübersichtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NotifyOpenAnsicht(Ansicht.PlanungsOverview, this._contextDate, false);
        }

        /// <summary>
        /// Every colour-editing menu action first checks that the current file may be edited, then
        /// repaints just the one cell if the data layer reports a change.
        /// </summary>
        private void alleFarbenLöschenToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (CurrentZplFileUser.CanEditCurrentFile(this))
            {
                int posi = Kalender.KalenderTagesNr(_contextDate);

                if (DataContainer.Instance.Tage.AlleFarbenLoeschen(posi, _contextDate, true))
                {
                    DrawColorsAtDay(CreateGraphics(), _contextDate);
                }
            }
        }

        private void menuAdd_Click(object sender, EventArgs e)
        {
            if (CurrentZplFileUser.CanEditCurrentFile(this))
            {
                int posi = Kalender.KalenderTagesNr(_contextDate);

                ToolStripMenuItem selected = sender as ToolStripMenuItem;
                Farbe farbe = selected.Tag as Farbe;
                if (DataContainer.Instance.Tage.AddFarbe(posi, _contextDate, farbe, TypeOfDrawing.HatchBrush, TagesfarbenValue, true))
                {
                    DrawColorsAtDay(CreateGraphics(), _contextDate);
                }
            }
        }

        private void menuDel_Click(object sender, EventArgs e)
        {
            if (CurrentZplFileUser.CanEditCurrentFile(this))
            {
                int posi = Kalender.KalenderTagesNr(_contextDate);

                ToolStripMenuItem selected = sender as ToolStripMenuItem;
                Farbe farbe = selected.Tag as Farbe;
                if (DataContainer.Instance.Tage.DeleteFarbe(posi, _contextDate, farbe, true))
                {
                    DrawColorsAtDay(CreateGraphics(), _contextDate);
                }
            }
        }

        private void menuEdit_Click(object sender, EventArgs e)
        {
            if (CurrentZplFileUser.CanEditCurrentFile(this))
            {
                int posi = Kalender.KalenderTagesNr(_contextDate);
                ToolStripMenuItem selected = sender as ToolStripMenuItem;
                // The Tag holds the day's colour instance; edits change it directly, so after OK
                // the whole control is repainted instead of one cell.
                ITagesFarbe tagesFarbe = selected.Tag as ITagesFarbe;
                if (tagesFarbe != null)
                {
                    EditTagesFarbeDialog dialog = new EditTagesFarbeDialog(tagesFarbe, _contextDate);
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        this.Invalidate();
                    }
                }
            }
        }

        private void menuNew_Click(object sender, EventArgs e)
        {
            if (CurrentZplFileUser.CanEditCurrentFile(this))
            {
                int posi = Kalender.KalenderTagesNr(_contextDate);

                ToolStripMenuItem selected = sender as ToolStripMenuItem;
                Farbe farbe = selected.Tag as Farbe;
                if (DataContainer.Instance.Tage.FarbeNeu(posi, _contextDate, farbe, TypeOfDrawing.HatchBrush, TagesfarbenValue))
                {
                    DrawColorsAtDay(CreateGraphics(), _contextDate);
                }
            }
        }

        /// <summary>
        /// Opens a modal dialog for a new Termin at the context date and disposes it afterwards.
        /// </summary>
        private void neuerTerminToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TerminDialog dialog = new TerminDialog(_contextDate);
            dialog.ShowDialog();
            dialog.Dispose();
        }

        private void neueAufgabeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AufgabenDialog dialog = new AufgabenDialog(_contextDate);
            dialog.ShowDialog();
            dialog.Dispose();
        }

        private void einenMonatMehrToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EinenMonatMehr();
        }

        private void einenMonatWenigerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EinenMonatWeniger();
        }

        private void einJahrVorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Blaettern(12);
        }

        private void einJahrZurückToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Blaettern(-12);
        }

        private void einenMonatVorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Blaettern(1);
        }

        /// <summary>
        /// Wired to the "Einen Monat zurück" entry, so it pages back one month.
        /// </summary>
        private void einJahrVorToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Blaettern(-1);
        }

        private void aktuellesJahrToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowCurrentYear();
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Tears down in reverse of Load: timers stop, singleton and options subscriptions are
        /// removed, popups are disposed, then the designer components, fonts and context menu are
        /// released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CheckForClosing();

            // Removal works with new delegate instances because delegates compare equal when
            // target and method match.
            DataContainer.Instance.Tage.TagesDatenChanged -= new EventHandler<DateListEventArgs>(Tage_TagesDatenChanged);
            DataContainer.Instance.Feiertage.DataListChanged -= new EventHandler<BaseItemEventArgs<Feiertag>>(AnsichtAktualisieren);
            DataContainer.Instance.Farben.DataListChanged -= Farben_FarbListeChanged;
            Helper.OptionsChanged -= new EventHandler(Helper_OptionsChanged);

            ClearDayDetails();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                if (this._dataFont != null) this._dataFont.Dispose();
                if (this._kwschrift != null) this._kwschrift.Dispose();
                if (this._jahreszahlschrift != null) this._jahreszahlschrift.Dispose();
                if (this._monatsschrift != null) this._monatsschrift.Dispose();
                if (this._tageszahlschrift != null) this._tageszahlschrift.Dispose();
                if (this.contextMenuStrip1 != null) this.contextMenuStrip1.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Designer code that builds the context menu tree and wires the click, double-click, leave
        /// and preview-key handlers; MouseDown, MouseUp and MouseMove are attached later in
        /// JahresAnsicht_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ansichtÖffnenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.monatsansichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mowoansichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.monatswandkalenderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zweiwochenAnsichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wochenansichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.arbeitswocheToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.planungsübersichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stundenplanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tagesansichtToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemDeleteAllFarben = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemNewFarbe = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemAddFarbe = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemEditFarbe = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemDeleteFarbe = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.neuerEintragToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.neuerTerminToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.neueAufgabeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.anzahlMonateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einenMonatMehrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einenMonatWenigerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.blätternToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einJahrZurückToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einJahrVorToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aktuellesJahrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einenMonatVorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einJahrVorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ansichtÖffnenToolStripMenuItem,
            this.toolStripMenuItem1,
            this._menuItemDeleteAllFarben,
            this.toolStripMenuItem2,
            this._menuItemNewFarbe,
            this._menuItemAddFarbe,
            this._menuItemEditFarbe,
            this._menuItemDeleteFarbe,
            this.toolStripMenuItem3,
            this.neuerEintragToolStripMenuItem,
            this.toolStripMenuItem4,
            this.anzahlMonateToolStripMenuItem,
            this.blätternToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(178, 226);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // ansichtÖffnenToolStripMenuItem
            // 
            this.ansichtÖffnenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.monatsansichtToolStripMenuItem,
            this.mowoansichtToolStripMenuItem,
            this.monatswandkalenderToolStripMenuItem,
            this.zweiwochenAnsichtToolStripMenuItem,
            this.wochenansichtToolStripMenuItem,
            this.arbeitswocheToolStripMenuItem,
            this.planungsübersichtToolStripMenuItem,
            this.stundenplanToolStripMenuItem,
            this.tagesansichtToolStripMenuItem1});
            this.ansichtÖffnenToolStripMenuItem.Name = "ansichtÖffnenToolStripMenuItem";
            this.ansichtÖffnenToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.ansichtÖffnenToolStripMenuItem.Text = "Ansicht öffnen";
            // 
            // monatsansichtToolStripMenuItem
            // 
            this.monatsansichtToolStripMenuItem.Name = "monatsansichtToolStripMenuItem";
            this.monatsansichtToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.monatsansichtToolStripMenuItem.Text = "Monatsansicht";
            this.monatsansichtToolStripMenuItem.Click += new System.EventHandler(this.monatsansichtToolStripMenuItem_Click);
            // 
            // mowoansichtToolStripMenuItem
            // 
            this.mowoansichtToolStripMenuItem.Name = "mowoansichtToolStripMenuItem";
            this.mowoansichtToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.mowoansichtToolStripMenuItem.Text = "Monatswochenansicht";
            this.mowoansichtToolStripMenuItem.Click += new System.EventHandler(this.mowoansichtToolStripMenuItem_Click);
            // 
            // monatswandkalenderToolStripMenuItem
            // 
            this.monatswandkalenderToolStripMenuItem.Name = "monatswandkalenderToolStripMenuItem";
            this.monatswandkalenderToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.monatswandkalenderToolStripMenuItem.Text = "Monatswandkalender";
            this.monatswandkalenderToolStripMenuItem.Click += new System.EventHandler(this.monatswandkalenderToolStripMenuItem_Click);
            // 
            // zweiwochenAnsichtToolStripMenuItem
            // 
            this.zweiwochenAnsichtToolStripMenuItem.Name = "zweiwochenAnsichtToolStripMenuItem";
            this.zweiwochenAnsichtToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.zweiwochenAnsichtToolStripMenuItem.Text = "Zweiwochenansicht";
            this.zweiwochenAnsichtToolStripMenuItem.Click += new System.EventHandler(this.tagesansichtToolStripMenuItemClick);
            // 
            // wochenansichtToolStripMenuItem
            // 
            this.wochenansichtToolStripMenuItem.Name = "wochenansichtToolStripMenuItem";
            this.wochenansichtToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.wochenansichtToolStripMenuItem.Text = "Wochenansicht";
            this.wochenansichtToolStripMenuItem.Click += new System.EventHandler(this.wochenansichtToolStripMenuItemClick);
            // 
            // arbeitswocheToolStripMenuItem
            // 
            this.arbeitswocheToolStripMenuItem.Name = "arbeitswocheToolStripMenuItem";
            this.arbeitswocheToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.arbeitswocheToolStripMenuItem.Text = "Arbeitswoche";
            this.arbeitswocheToolStripMenuItem.Click += new System.EventHandler(this.arbeitswocheToolStripMenuItem_Click);
            // 
            // planungsübersichtToolStripMenuItem
            // 
            this.planungsübersichtToolStripMenuItem.Name = "planungsübersichtToolStripMenuItem";
            this.planungsübersichtToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.planungsübersichtToolStripMenuItem.Text = "Planungsübersicht";
            this.planungsübersichtToolStripMenuItem.Click += new System.EventHandler(this.planungsübersichtToolStripMenuItem_Click);
            // 
            // stundenplanToolStripMenuItem
            // 
            this.stundenplanToolStripMenuItem.Name = "stundenplanToolStripMenuItem";
            this.stundenplanToolStripMenuItem.Size = new System.Drawing.Size(194, 22);
            this.stundenplanToolStripMenuItem.Text = "Stundenplan";
            this.stundenplanToolStripMenuItem.Click += new System.EventHandler(this.stundenplanToolStripMenuItemClick);
            // 
            // tagesansichtToolStripMenuItem1
            // 
            this.tagesansichtToolStripMenuItem1.Name = "tagesansichtToolStripMenuItem1";
            this.tagesansichtToolStripMenuItem1.Size = new System.Drawing.Size(194, 22);
            this.tagesansichtToolStripMenuItem1.Text = "Tagesansicht";
            this.tagesansichtToolStripMenuItem1.Click += new System.EventHandler(this.tagesansichtToolStripMenuItem1Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(174, 6);
            // 
            // _menuItemDeleteAllFarben
            // 
            this._menuItemDeleteAllFarben.Name = "_menuItemDeleteAllFarben";
            this._menuItemDeleteAllFarben.Size = new System.Drawing.Size(177, 22);
            this._menuItemDeleteAllFarben.Text = "Alle Farben löschen";
            this._menuItemDeleteAllFarben.Click += new System.EventHandler(this.alleFarbenLöschenToolStripMenuItemClick);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(174, 6);
            // 
            // _menuItemNewFarbe
            // 
            this._menuItemNewFarbe.Name = "_menuItemNewFarbe";
            this._menuItemNewFarbe.Size = new System.Drawing.Size(177, 22);
            this._menuItemNewFarbe.Text = "Neue Farbe";
            // 
            // _menuItemAddFarbe
            // 
            this._menuItemAddFarbe.Name = "_menuItemAddFarbe";
            this._menuItemAddFarbe.Size = new System.Drawing.Size(177, 22);
            this._menuItemAddFarbe.Text = "Farbe hinzufügen";
            // 
            // _menuItemEditFarbe
            // 
            this._menuItemEditFarbe.Name = "_menuItemEditFarbe";
            this._menuItemEditFarbe.Size = new System.Drawing.Size(177, 22);
            this._menuItemEditFarbe.Text = "Farbe ändern";
            // 
            // _menuItemDeleteFarbe
            // 
            this._menuItemDeleteFarbe.Name = "_menuItemDeleteFarbe";
            this._menuItemDeleteFarbe.Size = new System.Drawing.Size(177, 22);
            this._menuItemDeleteFarbe.Text = "Farbe löschen";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(174, 6);
            // 
            // neuerEintragToolStripMenuItem
            // 
            this.neuerEintragToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.neuerTerminToolStripMenuItem,
            this.neueAufgabeToolStripMenuItem});
            this.neuerEintragToolStripMenuItem.Name = "neuerEintragToolStripMenuItem";
            this.neuerEintragToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.neuerEintragToolStripMenuItem.Text = "Neuer Eintrag";
            // 
            // neuerTerminToolStripMenuItem
            // 
            this.neuerTerminToolStripMenuItem.Image = global::Zeitplaner.WinApp.Properties.Resources.clock;
            this.neuerTerminToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.neuerTerminToolStripMenuItem.Name = "neuerTerminToolStripMenuItem";
            this.neuerTerminToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.neuerTerminToolStripMenuItem.Text = "Neuer Termin";
            this.neuerTerminToolStripMenuItem.Click += new System.EventHandler(this.neuerTerminToolStripMenuItem_Click);
            // 
            // neueAufgabeToolStripMenuItem
            // 
            this.neueAufgabeToolStripMenuItem.Image = global::Zeitplaner.WinApp.Properties.Resources.Task;
            this.neueAufgabeToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.neueAufgabeToolStripMenuItem.Name = "neueAufgabeToolStripMenuItem";
            this.neueAufgabeToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.neueAufgabeToolStripMenuItem.Text = "Neue Aufgabe";
            this.neueAufgabeToolStripMenuItem.Click += new System.EventHandler(this.neueAufgabeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(174, 6);
            // 
            // anzahlMonateToolStripMenuItem
            // 
            this.anzahlMonateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.einenMonatMehrToolStripMenuItem,
            this.einenMonatWenigerToolStripMenuItem});
            this.anzahlMonateToolStripMenuItem.Name = "anzahlMonateToolStripMenuItem";
            this.anzahlMonateToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.anzahlMonateToolStripMenuItem.Text = "Anzahl Monate";
            // 
            // einenMonatMehrToolStripMenuItem
            // 
            this.einenMonatMehrToolStripMenuItem.Name = "einenMonatMehrToolStripMenuItem";
            this.einenMonatMehrToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.einenMonatMehrToolStripMenuItem.Text = "Einen Monat mehr";
            this.einenMonatMehrToolStripMenuItem.Click += new System.EventHandler(this.einenMonatMehrToolStripMenuItem_Click);
            // 
            // einenMonatWenigerToolStripMenuItem
            // 
            this.einenMonatWenigerToolStripMenuItem.Name = "einenMonatWenigerToolStripMenuItem";
            this.einenMonatWenigerToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.einenMonatWenigerToolStripMenuItem.Text = "Einen Monat weniger";
            this.einenMonatWenigerToolStripMenuItem.Click += new System.EventHandler(this.einenMonatWenigerToolStripMenuItem_Click);
            // 
            // blätternToolStripMenuItem
            // 
            this.blätternToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.einJahrZurückToolStripMenuItem,
            this.einJahrVorToolStripMenuItem1,
            this.aktuellesJahrToolStripMenuItem,
            this.einenMonatVorToolStripMenuItem,
            this.einJahrVorToolStripMenuItem});
            this.blätternToolStripMenuItem.Name = "blätternToolStripMenuItem";
            this.blätternToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.blätternToolStripMenuItem.Text = "Blättern";
            // 
            // einJahrZurückToolStripMenuItem
            // 
            this.einJahrZurückToolStripMenuItem.Name = "einJahrZurückToolStripMenuItem";
            this.einJahrZurückToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.einJahrZurückToolStripMenuItem.Text = "Ein Jahr zurück";
            this.einJahrZurückToolStripMenuItem.Click += new System.EventHandler(this.einJahrZurückToolStripMenuItem_Click);
            // 
            // einJahrVorToolStripMenuItem1
            // 
            this.einJahrVorToolStripMenuItem1.Name = "einJahrVorToolStripMenuItem1";
            this.einJahrVorToolStripMenuItem1.Size = new System.Drawing.Size(179, 22);
            this.einJahrVorToolStripMenuItem1.Text = "Einen Monat zurück";
            this.einJahrVorToolStripMenuItem1.Click += new System.EventHandler(this.einJahrVorToolStripMenuItem1_Click);
            // 
            // aktuellesJahrToolStripMenuItem
            // 
            this.aktuellesJahrToolStripMenuItem.Name = "aktuellesJahrToolStripMenuItem";
            this.aktuellesJahrToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.aktuellesJahrToolStripMenuItem.Text = "Aktuelles Jahr";
            this.aktuellesJahrToolStripMenuItem.Click += new System.EventHandler(this.aktuellesJahrToolStripMenuItem_Click);
            // 
            // einenMonatVorToolStripMenuItem
            // 
            this.einenMonatVorToolStripMenuItem.Name = "einenMonatVorToolStripMenuItem";
            this.einenMonatVorToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.einenMonatVorToolStripMenuItem.Text = "Einen Monat vor";
            this.einenMonatVorToolStripMenuItem.Click += new System.EventHandler(this.einenMonatVorToolStripMenuItem_Click);
            // 
            // einJahrVorToolStripMenuItem
            // 
            this.einJahrVorToolStripMenuItem.Name = "einJahrVorToolStripMenuItem";
            this.einJahrVorToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.einJahrVorToolStripMenuItem.Text = "Ein Jahr vor";
            this.einJahrVorToolStripMenuItem.Click += new System.EventHandler(this.einJahrVorToolStripMenuItem_Click);
            // 
            // JahresAnsicht
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Name = "JahresAnsicht";
            this.Size = new System.Drawing.Size(437, 235);
            this.Load += new System.EventHandler(this.JahresAnsicht_Load);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.JahresAnsichtMouseClick);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.JahresansichtMouseDoubleClick);
            this.MouseLeave += new System.EventHandler(this.JahresAnsicht_MouseLeave);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.JahresAnsichtPreviewKeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Logger used by Drucken to record printing failures.
        /// </summary>
        private static readonly ILog __logger = LogManager.GetLogger(typeof(JahresAnsicht));
    }
}
