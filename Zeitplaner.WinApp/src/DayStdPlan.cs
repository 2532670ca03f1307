/*
 * Draws one day as a header label above a scrollable 24-hour area. UpdateData splits the day's
 * Termine into all-day lines for the header and timed Termine sorted by start, then invalidates
 * the nested StundenFeld. StundenFeld paints through StundenMalen with the drawing shifted by the
 * scroll bar's Value. VonBis turns each Termin into minutes within the day, which feed the
 * columns, the rectangles and the initial scroll position. Data events received after
 * RegisterForEvents go through UpdateDataSafe, which moves the update to the control's thread when
 * needed.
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
    /// Stundenplan eines Tages: oben das Datum und die ganztägigen Termine, darunter die Stunden
    /// 0 bis 23 mit den Terminen des Tages (überlappende nebeneinander). Stunden außerhalb von
    /// STDStartAtTime..STDEndAtTime sind grau hinterlegt. Nach RegisterForEvents wird bei
    /// Änderungen der Tagesdaten neu gezeichnet, bis UnRegisterForEvents.
    /// </summary>
    public class DayStdPlan : UserControl
    {
        /// <summary>
        /// Pixels per hour: the whole day is 24 * 20 = 480 pixels, and minutes map to pixels as
        /// minutes * 20 / 60.
        /// </summary>
        private const int StundenHoehe = 20;
        /// <summary>
        /// Width of the hour label column on the left; Termine are drawn to the right of it.
        /// </summary>
        private const int StundenBreite = 40;
        /// <summary>
        /// Thickness in pixels of the popup shadow, reserved by Padding and drawn in OnPaint.
        /// </summary>
        private const int Schatten = 4;

        private Label _lblKopf;
        private VScrollBar _scrollBar;
        private StundenFeld _stunden;

        private DateTime _date = DateTime.Today;
        private bool _fullBorderWithShadow;
        private bool _scrollToTermin;

        public DayStdPlan()
        {
            InitializeComponent();
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            // Plan must be set before the first paint, since StundenFeld reaches the scroll bar
            // and StundenMalen through it.
            _stunden.Plan = this;
            // A resize changes the visible height, so LargeChange and the clamped Value are
            // recomputed; a scroll change only repaints the hour area.
            _stunden.Resize += (sender, e) => ScrollBarAnpassen();
            _scrollBar.ValueChanged += (sender, e) => _stunden.Invalidate();
            UpdateData();
        }

        #region Eigenschaften

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime Date
        {
            get { return _date; }
            set { _date = value.Date; UpdateData(); }
        }

        /// <summary>
        /// Schwarzer Rahmen rundum und ein Schatten rechts und unten (für die Anzeige als Popup).
        /// </summary>
        public bool FullBorderWithShadow
        {
            get { return _fullBorderWithShadow; }
            set
            {
                _fullBorderWithShadow = value;
                // A padding of 1 keeps the docked children inside the black frame, and the extra 4
                // pixels on the right and bottom leave room for the shadow.
                Padding = value ? new Padding(1, 1, 1 + Schatten, 1 + Schatten) : Padding.Empty;
                Invalidate();
            }
        }

        /// <summary>
        /// Blättert zum ersten Termin mit Uhrzeit, ohne solchen zu STDStartAtTime.
        /// </summary>
        public bool ScrollToTermin
        {
            get { return _scrollToTermin; }
            // Setting true scrolls right away; setting false leaves the current position.
            set { _scrollToTermin = value; Scrollen(); }
        }

        #endregion

        #region Ereignisse

        public void RegisterForEvents()
        {
            DataContainer.Instance.Tage.TagesDatenChanged += Tage_TagesDatenChanged;
            DataContainer.Instance.DataCleared += DataContainer_DataCleared;
        }

        public void UnRegisterForEvents()
        {
            DataContainer.Instance.Tage.TagesDatenChanged -= Tage_TagesDatenChanged;
            DataContainer.Instance.DataCleared -= DataContainer_DataCleared;
        }

        private void Tage_TagesDatenChanged(object sender, DateListEventArgs e)
        {
            // A null DatesChanged list is treated as a change to any date and reloads; otherwise
            // only a changed date equal to _date, time ignored, triggers one reload.
            if (e.DatesChanged == null)
            {
                UpdateDataSafe();
                return;
            }
            foreach (DateTime dt in e.DatesChanged)
            {
                if (dt.Date == _date)
                {
                    UpdateDataSafe();
                    return;
                }
            }
        }

        private void DataContainer_DataCleared(object sender, EventArgs e)
        {
            UpdateDataSafe();
        }

        /// <summary>
        /// Datenereignisse können aus anderen Threads kommen.
        /// </summary>
        private void UpdateDataSafe()
        {
            // A disposed control is skipped; when InvokeRequired is true, UpdateData is queued
            // with BeginInvoke and runs later on the control's thread without blocking the caller.
            if (IsDisposed) return;
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(UpdateData));
            else
                UpdateData();
        }

        #endregion

        #region Daten und Zeichnen

        /// <summary>
        /// Die Termine des Tages mit Uhrzeit, nach Beginn sortiert.
        /// </summary>
        private readonly List<Termin> _zeitTermine = new List<Termin>();

        private void UpdateData()
        {
            // The list is rebuilt from scratch on every call.
            _zeitTermine.Clear();
            List<string> ganztaegig = new List<string>();
            KalenderTag tag = TagesTexte.Tag(_date);
            if (tag != null)
            {
                foreach (Termin t in tag.Termine)
                {
                    // All-day means either marked GanzTaegig or starting before and ending after
                    // this day. A Termin that starts the day before and ends this afternoon stays
                    // timed and is drawn from 0:00.
                    if (t.GanzTaegig || (t.Start.Date < _date && t.Ende.Date > _date))
                        ganztaegig.Add(TerminText(t));
                    else
                        _zeitTermine.Add(t);
                }
            }
            // The column assignment in StundenMalen walks the Termine in start order, and Scrollen
            // takes the first entry as the earliest.
            _zeitTermine.Sort((a, b) => a.Start.CompareTo(b.Start));

            string kopf = _date.ToString("ddd", CultureInfo.CurrentCulture) + ", " + _date.ToString("d", CultureInfo.CurrentCulture);
            foreach (string s in ganztaegig) kopf += Environment.NewLine + s;
            _lblKopf.Text = kopf;
            // The label grows by one line per all-day entry: with Font.Height 13 and two entries,
            // (2 + 1) * 15 + 2 = 47 pixels.
            _lblKopf.Height = (ganztaegig.Count + 1) * (Font.Height + 2) + 2;
            _stunden.Invalidate();
            Scrollen();
        }

        private void Scrollen()
        {
            if (!_scrollToTermin) return;
            // Uses the hour of the first start, rounded down: a Termin at 9:30 gives 570 / 60 = 9,
            // so the view moves to 9 * 20 = 180 pixels.
            int stunde = _zeitTermine.Count > 0 ? VonBis(_zeitTermine[0]).Item1 / 60 : Settings.Default.STDStartAtTime;
            // LargeChange is refreshed first, so Blaettern clamps against the current height.
            ScrollBarAnpassen();
            Blaettern(stunde * StundenHoehe);
        }

        /// <summary>
        /// Der Blätterbereich folgt der Höhe der Stundenfläche; passt alles hinein, ist die
        /// Leiste gesperrt.
        /// </summary>
        private void ScrollBarAnpassen()
        {
            // LargeChange equals the visible height, at least 1, so one thumb length is one screen
            // of hours.
            _scrollBar.LargeChange = Math.Max(_stunden.Height, 1);
            // The bar is enabled only while the hour area is shorter than the 480-pixel day.
            _scrollBar.Enabled = _stunden.Height < _scrollBar.Maximum;
            // Value is clamped again, since a larger LargeChange lowers the highest reachable
            // Value.
            Blaettern(_scrollBar.Value);
        }

        private void Blaettern(int wert)
        {
            // A scroll bar's highest Value is Maximum - LargeChange + 1: with Maximum 480 and a
            // 200-pixel area that is 281. The requested value is then clamped to 0 through max.
            int max = Math.Max(0, _scrollBar.Maximum - _scrollBar.LargeChange + 1);
            _scrollBar.Value = Math.Max(0, Math.Min(max, wert));
        }

        /// <summary>
        /// Erst jetzt hat die Stundenfläche ihre Höhe, so dass das Blättern greift.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Scrollen();
        }

        private string TerminText(Termin t)
        {
            Settings s = Settings.Default;
            return t.ToString(_date, s.STDStart, s.STDEnd, s.STDLocation, s.STDAdr, s.STDLocationPreName,
                s.STDLocationPreNameText, s.STDTwoLines, s.STDDuration, s.STDCategory, s.STDParticipants);
        }

        /// <summary>
        /// Beginn und Ende an diesem Tag in Minuten ab 0 Uhr; mindestens eine halbe Stunde lang.
        /// </summary>
        private Tuple<int, int> VonBis(Termin t)
        {
            // Minutes from midnight on _date; a start on an earlier day counts as 0, and an end on
            // a later day counts as 1440.
            int von = t.Start.Date < _date ? 0 : (int)t.Start.TimeOfDay.TotalMinutes;
            int bis = t.Ende.Date > _date ? 24 * 60 : (int)t.Ende.TimeOfDay.TotalMinutes;
            // Short entries are stretched to 30 minutes and capped at midnight: 10:00 to 10:10
            // gives 600 to 630, and 23:50 to 23:55 gives 1430 to 1440.
            bis = Math.Min(24 * 60, Math.Max(bis, von + 30));
            return Tuple.Create(von, bis);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_fullBorderWithShadow)
            {
                // r leaves Schatten plus 1 pixel free at the right and bottom, because
                // DrawRectangle covers one pixel beyond its width and height, so the frame ends
                // just before the shadow strips.
                Rectangle r = new Rectangle(0, 0, Width - Schatten - 1, Height - Schatten - 1);
                using (Brush schatten = new SolidBrush(Color.FromArgb(128, Color.Gray)))
                {
                    // Both half-transparent strips start Schatten pixels in from the top-left, so
                    // the frame appears to cast a shadow down and to the right.
                    e.Graphics.FillRectangle(schatten, Schatten, r.Bottom + 1, Width - Schatten, Schatten);
                    e.Graphics.FillRectangle(schatten, r.Right + 1, Schatten, Schatten, Height - 2 * Schatten);
                }
                e.Graphics.DrawRectangle(Pens.Black, r);
            }
        }

        /// <summary>
        /// Zeichnet die Stunden und die Termine mit Uhrzeit.
        /// </summary>
        private void StundenMalen(Graphics g, int breite)
        {
            Settings s = Settings.Default;
            // The whole surface is cleared first, since StundenFeld paints every pixel itself
            // (UserPaint, AllPaintingInWmPaint).
            g.Clear(s.STDBackColor);
            using (Brush frei = new SolidBrush(Color.FromArgb(235, 235, 235)))
            {
                for (int h = 0; h < 24; h++)
                {
                    int y = h * StundenHoehe;
                    // With STDStartAtTime 8 and STDEndAtTime 18, hours 0 to 7 and 18 to 23 get the
                    // light gray fill, only to the right of the label column.
                    if (h < s.STDStartAtTime || h >= s.STDEndAtTime)
                        g.FillRectangle(frei, StundenBreite, y, breite - StundenBreite, StundenHoehe);
                    g.DrawLine(Pens.LightGray, 0, y, breite, y);
                    TextRenderer.DrawText(g, h.ToString("00", CultureInfo.CurrentCulture) + ":00", Font,
                        new Rectangle(0, y, StundenBreite - 2, StundenHoehe), Color.Black, TextFormatFlags.Right | TextFormatFlags.Top);
                }
            }
            g.DrawLine(Pens.Gray, StundenBreite, 0, StundenBreite, 24 * StundenHoehe);

            // Überlappende Termine: jeder kommt in die erste Spalte, deren letzter Termin schon
            // zu Ende ist.
            List<int> spaltenEnde = new List<int>();
            int[] spalte = new int[_zeitTermine.Count];
            for (int i = 0; i < _zeitTermine.Count; i++)
            {
                Tuple<int, int> vb = VonBis(_zeitTermine[i]);
                // Example: 9:00-10:00, 9:30-11:00 and 10:00-10:30 get columns 0, 1 and 0, so two
                // columns are used.
                int sp = spaltenEnde.FindIndex(ende => ende <= vb.Item1);
                if (sp < 0)
                {
                    spaltenEnde.Add(vb.Item2);
                    sp = spaltenEnde.Count - 1;
                }
                else
                    spaltenEnde[sp] = vb.Item2;
                spalte[i] = sp;
            }
            // Returning here also keeps the column width below from dividing by a column count of
            // zero.
            if (_zeitTermine.Count == 0) return;

            // All columns share the width right of the labels: with a width of 200 and two
            // columns, (200 - 40 - 2) / 2 = 79 pixels each, at least 1.
            int spaltenBreite = Math.Max((breite - StundenBreite - 2) / spaltenEnde.Count, 1);
            for (int i = 0; i < _zeitTermine.Count; i++)
            {
                Termin t = _zeitTermine[i];
                Tuple<int, int> vb = VonBis(t);
                // Top and height convert minutes to pixels: a Termin from 600 to 630 minutes sits
                // at y 200 with a height of 10.
                Rectangle r = new Rectangle(StundenBreite + 1 + spalte[i] * spaltenBreite, vb.Item1 * StundenHoehe / 60,
                    spaltenBreite - 1, (vb.Item2 - vb.Item1) * StundenHoehe / 60);
                Color back = t.Farbe != null ? t.Farbe.BackColor : Color.LightSteelBlue;
                using (Brush b = new SolidBrush(back))
                    g.FillRectangle(b, r);
                g.DrawRectangle(Pens.DimGray, r);
                // The same 0.4 brightness threshold picks white or black text on the fill; Termine
                // without a colour use LightSteelBlue.
                Color text = back.GetBrightness() < 0.4f ? Color.White : Color.Black;
                TextRenderer.DrawText(g, TerminText(t), Font, r, text,
                    TextFormatFlags.WordBreak | TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.EndEllipsis);
            }
        }

        /// <summary>
        /// Die Stundenfläche; gezeichnet ab der Position der Bildlaufleiste.
        /// </summary>
        private class StundenFeld : Control
        {
            public DayStdPlan Plan;

            public StundenFeld()
            {
                SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
                         | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                // The shift by the scroll Value lets StundenMalen draw in whole-day coordinates (0
                // to 480) while only the scrolled part shows.
                e.Graphics.TranslateTransform(0, -Plan._scrollBar.Value);
                Plan.StundenMalen(e.Graphics, Width);
            }

            protected override void OnMouseWheel(MouseEventArgs e)
            {
                base.OnMouseWheel(e);
                // Delta is divided by 120 first, so each wheel notch of 120 moves three hours (60
                // pixels), upward for a positive Delta; Blaettern keeps the result in range.
                Plan.Blaettern(Plan._scrollBar.Value - e.Delta / 120 * 3 * StundenHoehe);
            }
        }

        #endregion

        /// <summary>
        /// The Fill control is added first, so it is docked last and takes the space left by the
        /// header at the top and the scroll bar at the right; the scroll range is 24 hours of 20
        /// pixels, one hour per arrow click.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblKopf = new System.Windows.Forms.Label();
            this._scrollBar = new System.Windows.Forms.VScrollBar();
            this._stunden = new StundenFeld();
            this.SuspendLayout();
            // 
            // _lblKopf
            // 
            this._lblKopf.BackColor = System.Drawing.Color.FromArgb(215, 215, 215);
            this._lblKopf.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblKopf.Name = "_lblKopf";
            this._lblKopf.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this._lblKopf.Height = 18;
            // 
            // _scrollBar
            // 
            this._scrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this._scrollBar.Maximum = 24 * StundenHoehe;
            this._scrollBar.Name = "_scrollBar";
            this._scrollBar.SmallChange = StundenHoehe;
            // 
            // _stunden
            // 
            this._stunden.Dock = System.Windows.Forms.DockStyle.Fill;
            this._stunden.Name = "_stunden";
            // 
            // DayStdPlan
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._stunden);
            this.Controls.Add(this._scrollBar);
            this.Controls.Add(this._lblKopf);
            this.Name = "DayStdPlan";
            this.Size = new System.Drawing.Size(200, 250);
            this.ResumeLayout(false);
        }
    }
}
