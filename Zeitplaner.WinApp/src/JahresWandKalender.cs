/*
 * Paints a year wall calendar as a custom-drawn control and prints the same drawing. OnPaint and
 * the print handler both call KalenderMalen, which lays out month columns and 31 day rows and
 * passes each existing day to TagMalen. TagMalen colours the cell, writes the day and weekday, can
 * draw symbols through SymboleMalen, and fills the remaining space with TagesText. DatumAn
 * reverses the same layout to turn mouse positions into dates for MouseDateChanged and
 * OpenAnsicht. Printing keeps its page position in _druckSeite, which Drucken and DruckVorschau
 * set to 0 before the first page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using log4net;
using Zeitplaner.Business;
using Zeitplaner.Data;
using Settings = Zeitplaner.WinApp.Properties.Settings;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Jahreswandkalender: je Monat eine Spalte, je Tag (1 bis 31) eine Zeile, beginnend mit dem
    /// Monat von Date. Wochenenden sind in KalBackColorWeekend hinterlegt, Feiertage in ihrer
    /// Farbe, der heutige Tag rot umrahmt. Jeder Tag zeigt die Daten, die WandKalenderType wählt;
    /// SettingValues nimmt die Auswahl aus der Einstellung WandData. Gedruckt wird dieselbe
    /// Zeichnung, verteilt auf WandPrintPages Seiten.
    /// </summary>
    public class JahresWandKalender : UserControl
    {
        private static readonly ILog __logger = LogManager.GetLogger(typeof(JahresWandKalender));

        /// <summary>
        /// Raised only when the pointer moves onto a different existing day, not on every mouse
        /// move.
        /// </summary>
        public event EventHandler<DateEventArgs> MouseDateChanged;
        public event EventHandler<AnsichtEventArgs> OpenAnsicht;

        /// <summary>
        /// Die Bits der Einstellung WandData (Vorgabe 256: Termine).
        /// </summary>
        [Flags]
        private enum WandDaten
        {
            /// <summary>
            /// Each value is its own bit, so WandData can combine them. For example, 2 | 8 = 10
            /// shows holidays and birthdays.
            /// </summary>
            TagesInfo = 1,
            Feiertage = 2,
            Ferien = 4,
            Geburtstage = 8,
            Namenstage = 16,
            Jahrestage = 32,
            Todestage = 64,
            Aufgaben = 128,
            Termine = 256
        }

        /// <summary>
        /// The upper bound that AddMonth enforces on _anzahlMonate.
        /// </summary>
        private const int MaxMonate = 24;

        private DateTime _date = DateTime.Today;
        private int _anzahlMonate = 12;
        private WandKalenderType _wandKalenderType = WandKalenderType.SettingValues;
        /// <summary>
        /// The last date reported through MouseDateChanged. It stays MinValue until the pointer
        /// first reaches a day.
        /// </summary>
        private DateTime _mouseDate = DateTime.MinValue;
        /// <summary>
        /// The zero-based index of the next page to print. Print runs share it, so each run must
        /// reset it.
        /// </summary>
        private int _druckSeite;

        public JahresWandKalender()
        {
            // Double buffering with all painting in OnPaint avoids flicker. ResizeRedraw repaints
            // the whole control, because every column and row size depends on the client size.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
                     | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
        }

        #region Eigenschaften

        /// <summary>
        /// Der Monat dieses Datums ist die erste Spalte. Jedes Setzen zeichnet neu.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime Date
        {
            get { return _date; }
            set
            {
                _date = value;
                Invalidate();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WandKalenderType WandKalenderType
        {
            get { return _wandKalenderType; }
            set
            {
                _wandKalenderType = value;
                Invalidate();
            }
        }

        private DateTime ErsterMonat
        {
            // The day is set to 1 so that AddMonths in the loops never clamps. Starting from 31
            // January, adding one month would otherwise give 28 February.
            get { return new DateTime(_date.Year, _date.Month, 1); }
        }

        #endregion

        #region Monate

        /// <summary>
        /// Eine Spalte mehr, höchstens 24.
        /// </summary>
        public void AddMonth()
        {
            if (_anzahlMonate < MaxMonate)
            {
                _anzahlMonate++;
                Invalidate();
            }
        }

        /// <summary>
        /// Eine Spalte weniger, mindestens eine.
        /// </summary>
        public void RemoveMonth()
        {
            if (_anzahlMonate > 1)
            {
                _anzahlMonate--;
                Invalidate();
            }
        }

        #endregion

        #region Zeichnen

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The screen passes the client area and the control's font. Printing calls the same
            // method with the page margins and its own font.
            KalenderMalen(e.Graphics, ClientRectangle, ErsterMonat, _anzahlMonate, Font);
        }

        private static int KopfHoehe(Font font)
        {
            // Header height is the font height plus 6 pixels. DatumAn uses the same value, so hit
            // testing matches the drawing.
            return font.Height + 6;
        }

        /// <summary>
        /// Zeichnet monate Spalten ab ersterMonat in bereich.
        /// </summary>
        private void KalenderMalen(Graphics g, Rectangle bereich, DateTime ersterMonat, int monate, Font font)
        {
            int kopf = KopfHoehe(font);
            // Columns and rows are fractional. Each position is rounded from the running total, so
            // the cells fill the area exactly without drift.
            float spaltenBreite = bereich.Width / (float)monate;
            // There are always 31 rows, whatever the month's length, so every day number sits at
            // the same height in every column.
            float zeilenHoehe = (bereich.Height - kopf) / 31f;
            Settings s = Settings.Default;

            using (Font fett = new Font(font, FontStyle.Bold))
            using (Font klein = new Font(font.FontFamily, Math.Max(font.Size - 1, 5f)))
            using (Brush kopfBrush = new SolidBrush(s.KalBackColorMonthNames))
            using (Brush leerBrush = new SolidBrush(s.KalBackColor))
            using (Pen rotPen = new Pen(Color.Red, 2))
            {
                for (int m = 0; m < monate; m++)
                {
                    DateTime monat = ersterMonat.AddMonths(m);
                    // Width is the difference of two rounded edges. For 1000 pixels and 12 months
                    // (83.33 each), column 1 runs from 83 with width 83, and column 2 from 166
                    // with width 250 − 166 = 84.
                    int x = bereich.Left + (int)(m * spaltenBreite);
                    int breite = bereich.Left + (int)((m + 1) * spaltenBreite) - x;

                    Rectangle kopfRect = new Rectangle(x, bereich.Top, breite, kopf);
                    g.FillRectangle(kopfBrush, kopfRect);
                    string monatsName = monat.ToString("MMMM yyyy", CultureInfo.CurrentCulture);
                    // If the full month name does not fit the column in bold, it falls back to the
                    // short form, for example "Jan 25".
                    if (g.MeasureString(monatsName, fett).Width > breite)
                        monatsName = monat.ToString("MMM yy", CultureInfo.CurrentCulture);
                    TextMalen(g, monatsName, fett, Brushes.Black, kopfRect, StringAlignment.Center, false);
                    g.DrawRectangle(Pens.Gray, kopfRect);

                    int tage = DateTime.DaysInMonth(monat.Year, monat.Month);
                    for (int d = 1; d <= 31; d++)
                    {
                        // Rows use the same running-total rounding as the columns, so the cells
                        // touch without gaps.
                        int y = bereich.Top + kopf + (int)((d - 1) * zeilenHoehe);
                        Rectangle zelle = new Rectangle(x, y, breite, bereich.Top + kopf + (int)(d * zeilenHoehe) - y);
                        // Day numbers past the month's end, such as 30 and 31 in February, become
                        // blank cells in KalBackColor.
                        if (d > tage)
                        {
                            g.FillRectangle(leerBrush, zelle);
                            g.DrawRectangle(Pens.LightGray, zelle);
                            continue;
                        }
                        DateTime datum = new DateTime(monat.Year, monat.Month, d);
                        TagMalen(g, zelle, datum, font, klein);
                        // Today's frame is drawn after the day, so it lies on top. It is inset by
                        // one pixel so the 2-pixel pen stays inside the cell.
                        if (datum == DateTime.Today)
                            g.DrawRectangle(rotPen, zelle.X + 1, zelle.Y + 1, zelle.Width - 2, zelle.Height - 2);
                    }
                }
            }
        }

        private void TagMalen(Graphics g, Rectangle zelle, DateTime datum, Font font, Font klein)
        {
            Settings s = Settings.Default;
            // Background priority: white, then the weekend colour, then a holiday colour from
            // Feiertage. SpecialDays is asked only when Feiertage returns KeineFarbe, which means
            // no colour.
            Color back = Color.White;
            if (datum.DayOfWeek == DayOfWeek.Saturday || datum.DayOfWeek == DayOfWeek.Sunday)
                back = s.KalBackColorWeekend;
            Color feiertag = DataContainer.Instance.Feiertage.AnzeigeFeierFarbe(datum);
            if (feiertag == s.KeineFarbe)
                feiertag = DataContainer.Instance.SpecialDays.AnzeigeFeierFarbe(datum);
            if (feiertag != s.KeineFarbe)
                back = feiertag;
            using (Brush b = new SolidBrush(back))
                g.FillRectangle(b, zelle);
            g.DrawRectangle(Pens.LightGray, zelle);

            // Tag und Wochentag, z.B. "03 Mo"; Sonn- und Feiertage rot.
            string tagText = datum.ToString("dd ddd", CultureInfo.CurrentCulture);
            // The width comes from fixed sample text, not the actual text, so the event text
            // starts at the same x in every row.
            int tagBreite = (int)g.MeasureString("00 Mo.", font).Width;
            // Only Sundays and Feiertage holidays get red text. A Saturday or a SpecialDays entry
            // stays black.
            Brush tagFarbe = datum.DayOfWeek == DayOfWeek.Sunday || DataContainer.Instance.Feiertage.IsAnzeigeFeierTag(datum)
                ? Brushes.Red : Brushes.Black;
            TextMalen(g, tagText, font, tagFarbe, new Rectangle(zelle.X, zelle.Y, tagBreite, zelle.Height), StringAlignment.Near, false);

            // The width the symbols take is kept free on the right, so the event text does not run
            // over them.
            int symbolBreite = s.WandEventSymbols ? SymboleMalen(g, zelle, datum) : 0;

            string text = TagesText(datum);
            if (text.Length > 0)
            {
                Rectangle textRect = new Rectangle(zelle.X + tagBreite, zelle.Y, zelle.Width - tagBreite - 1 - symbolBreite, zelle.Height);
                // Whether long text wraps inside the cell is decided by WandSingleLineBreak.
                TextMalen(g, text, klein, Brushes.Black, textRect, StringAlignment.Near, s.WandSingleLineBreak);
            }
        }

        /// <summary>
        /// Mit GDI+ (nicht TextRenderer), damit der Druck dieselben Maße hat. Ohne wrap bleibt
        /// jede Zeile einzeilig; was nicht passt, endet mit "...".
        /// </summary>
        private static void TextMalen(Graphics g, string text, Font font, Brush brush, Rectangle rect, StringAlignment ausrichtung, bool wrap)
        {
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = ausrichtung;
                format.LineAlignment = StringAlignment.Near;
                format.Trimming = StringTrimming.EllipsisCharacter;
                if (!wrap) format.FormatFlags |= StringFormatFlags.NoWrap;
                // A 1-pixel inset keeps the text off the grid lines. Math.Max keeps width and
                // height at least 1, so tiny cells never give an empty or negative rectangle.
                g.DrawString(text, font, brush, new RectangleF(rect.X + 1, rect.Y + 1, Math.Max(rect.Width - 2, 1), Math.Max(rect.Height - 1, 1)), format);
            }
        }

        /// <summary>
        /// Symbole rechts im Tag: Kerze (Geburtstag), Punkt (Namenstag), Kreis (Jahrestag), Kreuz
        /// (Todestag). Gibt die belegte Breite zurück.
        /// </summary>
        private static int SymboleMalen(Graphics g, Rectangle zelle, DateTime datum)
        {
            // The first symbol sits 10 pixels from the right edge and each further one moves 10
            // pixels left. The return value is 10 per symbol drawn, for example 20 for a birthday
            // and a death day.
            int x = zelle.Right - 10;
            int y = zelle.Bottom - 2;
            if (DataContainer.Instance.Persons.HasSomeoneBirthDay(datum)) { DrawImages.DrawCandle(g, x, y); x -= 10; }
            if (DataContainer.Instance.Persons.HasSomeoneNameDay(datum)) { DrawImages.DrawFullCircle(g, x, y); x -= 10; }
            if (DataContainer.Instance.Anniversaries.HasSomeoneAnniversary(datum)) { DrawImages.DrawCircle(g, x, y); x -= 10; }
            if (DataContainer.Instance.Persons.IsSomeOnesDeathDay(datum)) { DrawImages.DrawCross(g, x, y); x -= 10; }
            return zelle.Right - 10 - x;
        }

        /// <summary>
        /// Der Text eines Tages nach WandKalenderType. Die Einträge stehen mit WandDataMultiLine
        /// je in einer Zeile, sonst durch "; " getrennt.
        /// </summary>
        private string TagesText(DateTime datum)
        {
            WandDaten daten;
            // Fixed types pick a single group of data. Namenstagskalender returns its own text and
            // skips the joining below. SettingValues falls to default and reads the WandData bits.
            switch (_wandKalenderType)
            {
                case WandKalenderType.TagesInfo:
                    daten = WandDaten.TagesInfo;
                    break;
                case WandKalenderType.Termine:
                    daten = WandDaten.Termine;
                    break;
                case WandKalenderType.Aufgaben:
                    daten = WandDaten.Aufgaben;
                    break;
                case WandKalenderType.Ereignisse:
                    daten = WandDaten.Feiertage | WandDaten.Ferien | WandDaten.Geburtstage | WandDaten.Namenstage
                            | WandDaten.Jahrestage | WandDaten.Todestage;
                    break;
                case WandKalenderType.Namenstagskalender:
                    return TagesTexte.NamenstagskalenderNamen(datum);
                default:
                    daten = (WandDaten)Settings.Default.WandData;
                    break;
            }

            List<string> teile = new List<string>();
            // tag can be null. Then day info, appointments and tasks are left out, while holiday,
            // holiday-period and person names are still collected.
            KalenderTag tag = TagesTexte.Tag(datum);
            if ((daten & WandDaten.Feiertage) != 0) teile.Add(TagesTexte.FeiertagsNamen(datum));
            if ((daten & WandDaten.Ferien) != 0) teile.Add(DataContainer.Instance.Ferientermine.FerienName(datum));
            if ((daten & WandDaten.Geburtstage) != 0) teile.Add(TagesTexte.GeburtstagsNamen(datum));
            if ((daten & WandDaten.Namenstage) != 0) teile.Add(TagesTexte.NamenstagsNamen(datum));
            if ((daten & WandDaten.Jahrestage) != 0) teile.Add(TagesTexte.JahrestagsNamen(datum));
            if ((daten & WandDaten.Todestage) != 0) teile.Add(TagesTexte.TodestagsNamen(datum));
            if (tag != null)
            {
                if ((daten & WandDaten.TagesInfo) != 0) teile.Add(tag.Tagesinfo);
                if ((daten & WandDaten.Termine) != 0)
                    foreach (Termin t in tag.Termine) teile.Add(t.ToString(datum, true, false));
                if ((daten & WandDaten.Aufgaben) != 0)
                    foreach (Aufgabe a in tag.Aufgaben) teile.Add(a.ToString(datum, true, false));
            }
            // Empty parts are removed so no separator appears twice. An empty result makes
            // TagMalen skip the text completely.
            teile.RemoveAll(string.IsNullOrEmpty);
            return string.Join(Settings.Default.WandDataMultiLine ? "\n" : "; ", teile);
        }

        #endregion

        #region Maus

        /// <summary>
        /// Das Datum unter point; MinValue im Monatskopf, außerhalb oder auf einem Tag, den es im
        /// Monat nicht gibt.
        /// </summary>
        private DateTime DatumAn(Point point)
        {
            int kopf = KopfHoehe(Font);
            // Points above the header line or outside the client area give MinValue, so the
            // callers do nothing there.
            if (point.Y < kopf || point.X < 0 || point.X >= ClientSize.Width || point.Y >= ClientSize.Height)
                return DateTime.MinValue;
            // For 12 months in 1000 pixels, x = 500 gives 500 / 83.33 = 6, which is the seventh
            // column. Math.Min below keeps the index in range if float rounding ever reaches
            // _anzahlMonate.
            int m = (int)(point.X / (ClientSize.Width / (float)_anzahlMonate));
            // Row lookup mirrors KalenderMalen. With height 640 and header 20, rows are 20 pixels
            // high, and y = 100 gives 80 / 20 = 4, plus 1 = day 5.
            int d = (int)((point.Y - kopf) / ((ClientSize.Height - kopf) / 31f)) + 1;
            DateTime monat = ErsterMonat.AddMonths(Math.Min(m, _anzahlMonate - 1));
            if (d > DateTime.DaysInMonth(monat.Year, monat.Month))
                return DateTime.MinValue;
            return new DateTime(monat.Year, monat.Month, d);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            DateTime datum = DatumAn(e.Location);
            // MinValue is ignored, so moving over the header or a blank cell keeps the last
            // reported date instead of clearing it.
            if (datum != DateTime.MinValue && datum != _mouseDate)
            {
                _mouseDate = datum;
                MouseDateChanged?.Invoke(this, new DateEventArgs(datum));
            }
        }

        /// <summary>
        /// Ein Doppelklick auf einen Tag öffnet die Tagesansicht dieses Tages.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            DateTime datum = DatumAn(e.Location);
            // A double-click on the header or on a blank cell opens nothing.
            if (datum != DateTime.MinValue)
                OpenAnsicht?.Invoke(this, new AnsichtEventArgs(Ansicht.TagesAnsicht, datum, false));
        }

        /// <summary>
        /// Die Pfeiltasten blättern (das Fenster wertet sie in KeyDown aus), statt den Fokus zu
        /// bewegen.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        #endregion

        #region Drucken

        public void Drucken(PrintDocument document)
        {
            // The page counter is reset so that printing starts at the first page, even after a
            // preview stopped partway through.
            document.DocumentName = DokumentName();
            _druckSeite = 0;
            // Der Handler wird nach dem Druck wieder entfernt, damit er nicht doppelt hängt.
            document.PrintPage += WandKalenderDrucken;
            try
            {
                document.Print();
            }
            catch (Win32Exception e)
            {
                __logger.Warn("Fehler beim Drucken", e);
                // After a Win32Exception the print job is ended through the controller, so the
                // document does not stay in the middle of printing.
                document.PrintController.OnEndPrint(document, new PrintEventArgs());
            }
            document.PrintPage -= WandKalenderDrucken;
        }

        /// <summary>
        /// Der Aufrufer hängt den Handler an das Vorschau-Dokument.
        /// </summary>
        public PrintPageEventHandler DruckVorschau(PrintDocument document)
        {
            // This only resets the name and the counter. The caller must attach the returned
            // handler to the preview document itself.
            document.DocumentName = DokumentName();
            _druckSeite = 0;
            return WandKalenderDrucken;
        }

        private string DokumentName()
        {
            return "Jahreswandkalender " + ErsterMonat.ToString("MMMM yyyy", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Die Monate werden gleichmäßig auf WandPrintPages Seiten verteilt (höchstens eine Seite
        /// je Monat). Nach der letzten Seite beginnt der Zähler wieder bei 0, so dass die Vorschau
        /// das Dokument erneut drucken kann.
        /// </summary>
        private void WandKalenderDrucken(object sender, PrintPageEventArgs e)
        {
            // Pages are capped by the month count, the months are spread evenly, then the page
            // count is recomputed. For 5 pages and 12 months: jeSeite = 16 / 5 = 3, and seiten =
            // 14 / 3 = 4, so 4 pages of 3 months each.
            int seiten = Math.Max(1, Math.Min(Settings.Default.WandPrintPages, _anzahlMonate));
            int jeSeite = (_anzahlMonate + seiten - 1) / seiten;
            seiten = (_anzahlMonate + jeSeite - 1) / jeSeite;
            // erster is the index of this page's first month. anzahl shortens the last page when
            // the months do not divide evenly.
            int erster = _druckSeite * jeSeite;
            int anzahl = Math.Min(jeSeite, _anzahlMonate - erster);

            // A fixed 7-point Arial is used instead of the screen font, so the printout does not
            // depend on the control's font.
            using (Font font = new Font("Arial", 7))
            {
                KalenderMalen(e.Graphics, e.MarginBounds, ErsterMonat.AddMonths(erster), anzahl, font);
            }
            // The header year comes from the page's first month, so a page reaching into the next
            // year shows the starting year.
            Helper.PrintHeaderText(e.Graphics, e, "Jahreswandkalender <Jahr>", ErsterMonat.AddMonths(erster).Year);
            Helper.PrintCopyRightInfo(e.Graphics, e);
            Helper.PrintZplVersionInfo(e.Graphics, e);
            Helper.PrintPageNumber(e.Graphics, e, _druckSeite + 1, seiten);

            _druckSeite++;
            e.HasMorePages = _druckSeite < seiten;
            // When the last page is done the counter returns to 0, so the next run through the
            // same handler starts at page 1.
            if (!e.HasMorePages) _druckSeite = 0;
        }

        #endregion
    }
}
