/*
 * Draws one day cell of a year view and offers a context menu for editing that day's colors. On
 * paint, DrawDay layers the holiday or special-day frame, a vacation hatch, the stacked color bars
 * with their appointment or task text, the header line and the person icons, all read from the
 * DataContainer singleton for _date. LoadData and SetOptionValues run once in the Load handler:
 * the first fills the appointment and task lists that only the link submenu reads, the second
 * copies the YD settings into the show flags. The context menu rebuilds its submenus each time it
 * opens, and the color commands check edit rights first and repaint after a successful change. A
 * double click raises OpenAnsicht to open the day view.
 */
using Zeitplaner.Business;
using CalendarCalc = Zeitplaner.Business.CalendarCalc;
using Zeitplaner.Business.DataLists;
using Zeitplaner.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zeitplaner.WinApp.Properties;

namespace Zeitplaner.WinApp
{
	/// <summary>
	/// User control for a single date; everything it shows is painted in code rather than by child
	/// controls.
	/// </summary>
	public class JahresAnsichtTag : UserControl, IReplaceableDayField, ICopyPasteAndSelectable
	{
		#region Event OpenAnsicht
		/// <summary>
		/// Raised on a double click with Ansicht.TagesAnsicht and this control's date; with no
		/// handler attached nothing happens.
		/// </summary>
		public event EventHandler<AnsichtEventArgs> OpenAnsicht;
		#endregion


		/// <summary>
		/// Inset of the inner area from the left and right edges, in pixels; the strip outside it
		/// shows the holiday or vacation color. For a 100 by 60 cell the inner area is 84 by 36 at
		/// offset 8, 12.
		/// </summary>
		private int _randx = 8;
		/// <summary>
		/// Inset from top and bottom; the top band of this height also holds the header text, and
		/// the color bars share the cell height minus twice this value.
		/// </summary>
		private int _randy = 12;

		/// <summary>
		/// Point size of the header font.
		/// </summary>
		private int _fontSizeHeader = 8;
		/// <summary>
		/// Starting point size for the bar text in each paint; autosizing grows or shrinks from
		/// here, and the adjusted font carries over from one bar to the next within the same paint.
		/// </summary>
		private int _fontSizeData = 6;

		/// <summary>
		/// Upper limit for growing the bar text; the growth loop may reach one point above it, and
		/// the step back afterwards returns to at most this value.
		/// </summary>
		private int _maxFontSizeData = 12;

		/// <summary>
		/// Chooses the long header with the weekday name; SetOptionValues leaves this flag as it
		/// is.
		/// </summary>
		private bool _showWeekday = true;
		/// <summary>
		/// When false the bar text is drawn at _fontSizeData without measuring.
		/// </summary>
		private bool _autoSizeDataFont = true;

		private bool _showAllColorNames = true;
		private bool _showFirstColorName = false;

		/// <summary>
		/// These defaults apply only until the Load handler calls SetOptionValues, which replaces
		/// them from the YD settings.
		/// </summary>
		private bool _showHolidays = true;
		private bool _showFerien = true;
		private bool _showBirthdays = true;
		private bool _showNamedays = true;
		private bool _showAnniversaries = true;
		private bool _showDeathdays = true;

		/// <summary>
		/// Switches passed through to DataInformation when building each bar's text; all are set
		/// from settings in SetOptionValues.
		/// </summary>
		private bool _showStart;
		private bool _showEnd;
		private bool _showLocation;
		private bool _showAdr;
		private bool _showPreLocationText;
		/// <summary>
		/// Label passed together with _showPreLocationText to the text builders; replaced from
		/// YDPreLocationText on load.
		/// </summary>
		private string _prelocationText = "Ort:";
		private bool _twolines = true;
		private bool _showDuration;
		private bool _showCategory;
		private bool _showAttendees;



		#region Fields

		/// <summary>
		/// Holds the current time until a caller sets Date; it drives every lookup in painting and
		/// in the menus.
		/// </summary>
		private DateTime _date = DateTime.Now;
		/// <summary>
		/// Decides which colors become the bars: the day's manual colors, the colors of its
		/// appointments, or those of its tasks.
		/// </summary>
		private FarbAnsichtsArt _farbAnsichtsArt;
		/// <summary>
		/// Filled by LoadData in the Load handler and read only when the context menu opens, to
		/// list links; null before Load runs.
		/// </summary>
		private List<Termin> _termine;
		private List<Aufgabe> _aufgaben;
		#endregion


		#region constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="JahresAnsichtTag"/> class.
		/// </summary>
		public JahresAnsichtTag() {
			// Builds the context menu; data and options are read later in the Load handler, not
			// here.
			InitializeComponent();
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="JahresAnsichtTag"/> class.
		/// </summary>
		/// <param name="ansichtsArt">The ansichts art.</param>
		public JahresAnsichtTag(FarbAnsichtsArt ansichtsArt) : this() {
			// Sets the color view before Load, so the first paint already uses it.
			this._farbAnsichtsArt = ansichtsArt;
		}
		#endregion

		#region properties


		/// <summary>
		/// Gets or sets the date.
		/// </summary>
		/// <value>The date.</value>
		public DateTime Date {
			get {
				return _date;
			}

			set {
				// Only repaints; LoadData is not called again, so the link lists keep the entries
				// of the date that was current at Load.
				_date = value;
				this.Invalidate();
			}
		}


		/// <summary>
		/// Gets or sets the type of the color: termin or tag
		/// </summary>
		/// <value>The type of the color.</value>
		public FarbAnsichtsArt AnsichtsArt {
			get {
				return _farbAnsichtsArt;
			}
			set {
				// Repaints only when the view actually changes.
				if (_farbAnsichtsArt != value) {
					_farbAnsichtsArt = value;
					this.Invalidate();
				}
			}
		}


		/// <summary>
		/// Gets or sets a value indicating whether [show weekday].
		/// </summary>
		/// <value><c>true</c> if [show weekday]; otherwise, <c>false</c>.</value>
		public bool ShowWeekday {
			get {
				return _showWeekday;
			}
			set {
				// No repaint here; the changed header appears at the next paint.
				_showWeekday = value;
			}
		}
		#endregion

		#region eventhandling
		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Control.Paint"/> event.
		/// </summary>
		/// <param name="pe">A <see cref="T:System.Windows.Forms.PaintEventArgs"/> that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs pe) {
			Graphics g = pe.Graphics;
			// Draws with the event's Graphics; the whole cell is repainted on every call.
			DrawDay(g);
		}
		#endregion

		#region Here we Load the Datafile
		private void JahresAnsichtTag_Load(object sender, EventArgs e) {
			// Double buffering with all painting in WM_PAINT and user paint keeps the cell from
			// flickering; ResizeRedraw repaints the whole cell on each resize so the bar split
			// follows the new height.
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			// Data and options are read here rather than in the constructor, and must be in place
			// before the context menu opens.
			LoadData();
			SetOptionValues();
			// This red is replaced on the first paint, because DrawDay sets BackColor to white or
			// the weekend color.
			this.BackColor = Color.Red;
		}
		#endregion



		private void LoadData() {
			// Initialisiert die Daten
			_aufgaben = new List<Aufgabe>();
			// Days are keyed by their KalenderTagesNr; a day with no entry gets empty lists.
			int i = CalendarCalc.Kalender.KalenderTagesNr(_date);
			if (DataContainer.Instance.Tage.ContainsKey(i)) {
				_termine = DataContainer.Instance.Tage[i].Termine;
				_aufgaben.AddRange(DataContainer.Instance.Tage[i].Aufgaben);
			} else {
				_termine = new List<Termin>();
				_aufgaben = new List<Aufgabe>();
			}
			// Open tasks at this date are appended after the day's own tasks, so both serve as
			// link sources.
			_aufgaben.AddRange(DataContainer.Instance.GetOpenAufgabenAtDate(_date));
		}

		/// <summary>
		/// zeichnet den Tag im control
		/// </summary>
		/// <param name="g">The g.</param>
		/// 
		private void DrawDay(Graphics g) {
			// Zeichnet den Tag im control
			// der aktuelle Tag ist mit einem Rechteck umrahmt
			if (this.Date.Date == DateTime.Now.Date) {
				// Today is drawn one pixel smaller on each side so the black frame around the
				// control stays visible; other days fill the full client area.
				DrawDay(g, new Rectangle(1, 1, this.Width - 2, this.Height - 2), false);
				g.DrawRectangle(Pens.Black, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
			} else
				DrawDay(g, new Rectangle(0, 0, this.Width, this.Height), false);
		}



		#region DrawDay

		/// <summary>
		/// Public so the same drawing can target any rectangle; isPrinting only changes the header
		/// offset. Layers are painted back to front, each covering the earlier ones: frame colors,
		/// inner area, bars, header, outline, icons.
		/// </summary>
		public void DrawDay(Graphics g, Rectangle drawRect, bool isPrinting) {
			// Zeichnet den Tag im control
			Brush brush1 = Brushes.Black;

			Color backColor = Color.White;
			if (Date.DayOfWeek == DayOfWeek.Saturday || Date.DayOfWeek == DayOfWeek.Sunday) {
				// Saturday and Sunday use the configured weekend color as the neutral background.
				backColor = Settings.Default.KalBackColorWeekend;
			}
			this.BackColor = backColor;

			Color neutralesBackColor = backColor;

			// The public holiday color wins; special days are asked only when the holiday lookup
			// returns the KeineFarbe setting.
			Color feiertagsColor = DataContainer.Instance.Feiertage.AnzeigeFeierFarbe(_date);
			if (feiertagsColor == Settings.Default.KeineFarbe)
				feiertagsColor = DataContainer.Instance.SpecialDays.AnzeigeFeierFarbe(_date);

			if (feiertagsColor != Settings.Default.KeineFarbe) {
				// The whole cell takes the holiday color, then the inner area is refilled neutral,
				// leaving a colored frame 8 pixels wide at the sides and 12 at top and bottom.
				g.FillRectangle(new SolidBrush(feiertagsColor), drawRect.Left, drawRect.Top, drawRect.Width, drawRect.Height);
				g.FillRectangle(new SolidBrush(neutralesBackColor), drawRect.Left + _randx, drawRect.Top + _randy,
				                drawRect.Width - 2 * _randx, drawRect.Height - 2 * _randy);
			} else if (Date.DayOfWeek == DayOfWeek.Sunday) {
				// Red header text marks Sundays, but only when no holiday frame is drawn.
				brush1 = Brushes.Red;
			}

			Ferientermin ferienTermin = DataContainer.Instance.Ferientermine.FerienTerminAtDate(_date);

			if (ferienTermin != null) {

				Color backColorFerien = neutralesBackColor;
				// The hatch background is the holiday color when there is one, otherwise the
				// vacation's own back color unless NoBackColor asks for the neutral one.
				if (feiertagsColor == Settings.Default.KeineFarbe) {
					if (ferienTermin.NoBackColor)
						backColorFerien = neutralesBackColor;
					else
						backColorFerien = ferienTermin.BackColor;
				} else
					backColorFerien = feiertagsColor;
				// The hatch starts below the top band, so on a holiday the top strip keeps the
				// solid holiday color while the hatch covers the sides and bottom; the inner area
				// is cleared again right after.
				g.FillRectangle(new HatchBrush((HatchStyle)ferienTermin.HatchNumber, ferienTermin.ForeColor, backColorFerien),
				                drawRect.Left, drawRect.Top + _randy, drawRect.Width, drawRect.Height - _randy);
				g.FillRectangle(new SolidBrush(neutralesBackColor), drawRect.Left + _randx, drawRect.Top + _randy,
				                drawRect.Width - 2 * _randx, drawRect.Height - 2 * _randy);
			}

			// Bars are drawn before the header so the header text stays on top of them.
			DrawColorsAtDay(g, _date, drawRect);

			Font font1 = new Font("Times New Roman", _fontSizeHeader, FontStyle.Regular);

			string datumInformation = GetHeaderText();

			int tagesBreite = (int)g.MeasureString(datumInformation, font1).Width + 3;
			if (tagesBreite > drawRect.Width) tagesBreite = drawRect.Width; // in diesem Falle wird die Information weggeschnitten

			StringFormat oStringFormat = new StringFormat();
			// NoClip lets the header run past its 10 pixel high layout box instead of being cut
			// off.
			oStringFormat.FormatFlags = StringFormatFlags.NoClip;
			oStringFormat.Trimming = StringTrimming.Character;


			int dist = 1;
			// On screen the header sits one pixel higher; when printing it starts at the rectangle
			// top.
			if (isPrinting) dist = 0;
			g.DrawString(datumInformation, font1, brush1,
			             new Rectangle(drawRect.Left, drawRect.Top - dist, drawRect.Width, 10), oStringFormat);

			// Outline drawn after the fills so no layer covers it.
			g.DrawRectangle(Pens.Black, drawRect);

			// Icons come last, on top of the bars.
			DrawBirthDayAndOtherIcons(g, drawRect);
		}


		/// <summary>
		/// Each icon has a fixed slot along the bottom edge, 10 pixels apart starting at the inner
		/// left margin, and appears only when its flag is on and the data reports a match for
		/// _date.
		/// </summary>
		private void DrawBirthDayAndOtherIcons(Graphics g, Rectangle drawRect) {
			if (_showBirthdays && DataContainer.Instance.Persons.HasSomeoneBirthDay(_date))
				DrawImages.DrawCandle(g, drawRect.Left + _randx, drawRect.Top + drawRect.Height - 2);

			if (_showNamedays && DataContainer.Instance.Persons.HasSomeoneNameDay(_date))
				DrawImages.DrawFullCircle(g, drawRect.Left + _randx + 10, drawRect.Top + drawRect.Height - 2);

			if (_showAnniversaries && DataContainer.Instance.Anniversaries.HasSomeoneAnniversary(_date))
				DrawImages.DrawCircle(g, drawRect.Left + _randx + 20, drawRect.Top + drawRect.Height - 2);

			if (_showDeathdays && DataContainer.Instance.Persons.IsSomeOnesDeathDay(_date))
				DrawImages.DrawCross(g, drawRect.Left + _randx + 30, drawRect.Top + drawRect.Height - 2);
		}




		/// <summary>
		/// Builds the header as date, then holiday names in parentheses, then the vacation name,
		/// each joined with a comma and three spaces.
		/// </summary>
		private string GetHeaderText() {
			// Informationstext für den Tag
			string datumInformation = "";
			string tmp = "";
			if (_showWeekday)
				tmp = _date.ToString("dddd, dd/MM/yyyy", System.Globalization.CultureInfo.CurrentCulture);
			else
				tmp = _date.ToShortDateString();
			datumInformation += tmp;

			var feierName = DataContainer.Instance.Feiertage.FeiertagsNamen(_date);
			var sonderFeierName = DataContainer.Instance.SpecialDays.FeiertagsNamen(_date);

			// Holiday and special-day names are joined with a comma only when both exist, so a
			// single name gets no stray separator.
			if (!string.IsNullOrEmpty(feierName) && !string.IsNullOrEmpty(sonderFeierName)) {
				feierName += ", ";
			}

			feierName += sonderFeierName;
			if (_showHolidays && !String.IsNullOrEmpty(feierName))
				datumInformation = datumInformation + ",   (" + feierName + ")";

			var ferienName = DataContainer.Instance.Ferientermine.FerienName(_date);
			// Vacation names are added even when holidays are hidden; each part has its own flag.
			if (_showFerien && !String.IsNullOrEmpty(ferienName))
				datumInformation = datumInformation + ",   " + ferienName;
			return datumInformation;
		}




		/// <summary>
		/// Splits the inner height into one bar per color and draws each bar with its text. The
		/// color list depends on AnsichtsArt and is taken only when Tage has an entry for the date;
		/// with no entry or an empty list the inner area is just filled with the weekday or weekend
		/// background.
		/// </summary>
		private void DrawColorsAtDay(Graphics g, DateTime datum, Rectangle drawRect) {
			int wartungsAnsicht = Settings.Default.ShowWartungsDataInAnsichten;
			Font aFont = new Font("Times New Roman", _fontSizeData, FontStyle.Regular);
			Brush aBrush = new SolidBrush(Color.Black);
			int referenceNr = CalendarCalc.Kalender.KalenderTagesNr(datum);

			int numberOfBars = 0;
			// Height shared by all bars: the cell height minus the top and bottom bands.
			int maxHeight = drawRect.Height - 2 * _randy;
			int balkenHoehe;
			int yPos;
			int heigth;
			int differences;
			List<IFarbe> selectedFarbList = new List<IFarbe>();
			if (DataContainer.Instance.Tage.ContainsKey(referenceNr)) {
				// In the appointment and task modes, entries with no Farbe are skipped, so the bar
				// count can be lower than the number of entries; the default case leaves the list
				// empty.
				switch (AnsichtsArt) {
				case FarbAnsichtsArt.ManuelleFarben:
					selectedFarbList = DataContainer.Instance.Tage[referenceNr].Farben;
					break;
				case FarbAnsichtsArt.TerminFarben:
					foreach (Termin i in DataContainer.Instance.Tage[referenceNr].Termine) {
						if (i.Farbe != null)
							selectedFarbList.Add(i.Farbe);
					}
					break;
				case FarbAnsichtsArt.AufgabenFarben:
					foreach (Aufgabe i in DataContainer.Instance.Tage[referenceNr].Aufgaben) {
						if (i.Farbe != null)
							selectedFarbList.Add(i.Farbe);
					}
					break;
				default:
					break;
				}
				numberOfBars = selectedFarbList.Count;
			}

			if (numberOfBars > 0) {
				// Integer split with the remainder handed out one pixel at a time to the first
				// bars. With maxHeight 36 and 5 bars: 7 each, remainder 1, heights 8, 7, 7, 7, 7,
				// summing to 36.
				balkenHoehe = (int)Math.Floor(maxHeight / (double)numberOfBars);
				differences = maxHeight - balkenHoehe * numberOfBars;
				yPos = 0;
				for (int i = 0; i < numberOfBars; i++) {
					heigth = balkenHoehe;

					if (differences > 0) {
						differences--;
						heigth++;
					}
					Brush brush = null;
					// WithHatch selects a hatch pattern in ForeColor over BackColor instead of a
					// solid fill.
					if (!selectedFarbList[i].WithHatch) {
						brush = new SolidBrush(selectedFarbList[i].BackColor);
					} else {
						brush = new HatchBrush((HatchStyle)selectedFarbList[i].HatchNumber,
						                       selectedFarbList[i].ForeColor, selectedFarbList[i].BackColor);
					}
					// hier fange ich an zu denken: Ich übergebe List<Farbe> deshalb kann ich nicht zwischen Farbe und TagesFarbe unterscheiden
					// eine interface gibt es noch nicht, deshalb muß ich es tun, dies ist hier gemacht worden
					bool istBehandelt = false;
					int heightcalc = heigth;
					// Day colors can take only part of their slot; CalculateBarHeight gives the
					// colored height, while plain colors keep the full slot.
					ITagesFarbe farbe = selectedFarbList[i] as ITagesFarbe;

					if (farbe != null) {
						heightcalc = farbe.CalculateBarHeight(heigth);
						// heightcalc == Höhe der tatsächlichen Farbe

						// den HintergrundWochentag zeichen
						Brush bg = null;
						// The full slot is first filled with the weekday or weekend background, so
						// the part the color leaves uncovered shows the plain day.
						if (CalendarCalc.Kalender.Wochentag(_date) < (int)CalendarCalc.TagDerWoche.Samstag)
							bg = Brushes.White;
						else
							bg = new SolidBrush(Settings.Default.KalBackColorWeekend);
						g.FillRectangle(bg,
						                new Rectangle(drawRect.Left + _randx,
						                              drawRect.Top + _randy + yPos,
						                              drawRect.Width - 2 * _randx,
						                              heigth));

						// For these types the color moves to the bottom of the slot: yPos skips
						// the unused part and the height shrinks to heightcalc. The later yPos +=
						// heigth then adds heightcalc, so the total advance still equals the
						// original slot.
						if (farbe.DrawingType == TagesFarbenDrawingType.FillupCurrentColor
						    || farbe.DrawingType == TagesFarbenDrawingType.FillupPrevAndCurrentColor
						    || farbe.DrawingType == TagesFarbenDrawingType.TriangleDownRight
						    ) {
							// der übrige Platz wird aufgefüllt
							yPos = yPos + (heigth - heightcalc);
							heigth = heightcalc;
						}

						if (farbe.DrawingType == TagesFarbenDrawingType.TriangleUpperLeft) {
							// Triangle with the full-width top edge and its third corner on the
							// left, heightcalc below.
							g.FillPolygon(brush,
							              new[]{
									new Point() { X = drawRect.Left+_randx, Y = drawRect.Top+_randy + yPos },
									new Point() { X = drawRect.Left+drawRect.Width-_randx, Y = drawRect.Top+_randy + yPos },
									new Point() { X = drawRect.Left+_randx, Y = drawRect.Top+_randy + yPos + heightcalc }
								});
							istBehandelt = true;
						} else if (farbe.DrawingType == TagesFarbenDrawingType.TriangleDownRight) {
							// Triangle with its right angle at the lower right, spanning the right
							// edge and the bottom edge of the colored part.
							g.FillPolygon(brush,
							              new[]{
									new Point() { X = drawRect.Left+drawRect.Width-_randx, Y = drawRect.Top+_randy + yPos },
									new Point() { X = drawRect.Left+drawRect.Width-_randx, Y = drawRect.Top+_randy + yPos+  heightcalc },
									new Point() { X = drawRect.Left+_randx, Y = drawRect.Top+_randy + yPos + heightcalc}
								});
							istBehandelt = true;
						}
					}
					if (istBehandelt == false) {
						// Plain colors and day colors of the remaining drawing types get a
						// rectangle of the colored height.
						g.FillRectangle(brush, new Rectangle(drawRect.Left + _randx, drawRect.Top + _randy + yPos, drawRect.Width - 2 * _randx, heightcalc));
					}

					int index = -1;
					// The position i is passed as index only for appointment and task colors;
					// manual colors pass -1.
					if (AnsichtsArt == FarbAnsichtsArt.TerminFarben || AnsichtsArt == FarbAnsichtsArt.AufgabenFarben) {
						// In einem 33 Kalendar können die drei Fenster gut drei Buchungen darstellen
						index = i;
					}

					string infostr = "";
					// Manual colors and appointment colors both take their text from the
					// appointments with that color; only the task mode uses task text.
					if (AnsichtsArt == FarbAnsichtsArt.ManuelleFarben || AnsichtsArt == FarbAnsichtsArt.TerminFarben) {
						infostr = DataInformation.TermineAtDateWithFarbeToString(_date, selectedFarbList[i],
						                                                         index,
						                                                         false, false, _showStart, _showEnd, _showLocation, _showAdr, _showPreLocationText,
						                                                         _prelocationText, _twolines, _showDuration, _showCategory, _showAttendees,
						                                                         wartungsAnsicht);
					} else {
						infostr = DataInformation.AufgabenAtDateWithFarbeToString(_date, selectedFarbList[i],
						                                                          index,
						                                                          false, false, _showStart, _showEnd, _showLocation, _showAdr, _showPreLocationText,
						                                                          _prelocationText, _twolines, _showDuration, _showCategory, _showAttendees,
						                                                          wartungsAnsicht);
					}
					if (!String.IsNullOrEmpty(infostr)) {

						if (_autoSizeDataFont) {
							// AutoFont feststellen
							bool vergroessert = false;
							// The measured width leaves 5 pixels of slack inside the inner area.
							int Breite = drawRect.Width - 2 * _randx - 5;
							SizeF size = g.MeasureString(infostr, aFont, Breite); // nicht die ganze Breite!
							int Hoehe = heigth;
							if (size.Height > Hoehe) {
								// Shrinks one point at a time while the text is too high, and
								// never goes below 1 point. It keeps the first size that fits.
								while (size.Height > Hoehe && aFont.Size > 1) {
									aFont = new Font("Times New Roman", aFont.Size - 1, FontStyle.Regular);
									size = g.MeasureString(infostr, aFont, Breite);
								}
							} else {
								// Grows one point at a time while the text is shorter than the bar
								// and the size is at most _maxFontSizeData; the last step made it
								// reach the bar height or pass the limit, so one point is taken
								// back. Starting at 6 in a tall bar, sizes 7 to 13 are tried and
								// 12 is kept.
								while (size.Height < Hoehe && aFont.Size <= this._maxFontSizeData) {
									aFont = new Font("Times New Roman", aFont.Size + 1, FontStyle.Regular);
									size = g.MeasureString(infostr, aFont, Breite);
									vergroessert = true;
								}
								if (vergroessert) aFont = new Font("Times New Roman", aFont.Size - 1, FontStyle.Regular);
							}
						} // istautosize

						// Text is drawn in the bar's current height, which for the fillup types is
						// only the colored part.
						g.DrawString(infostr, aFont, aBrush,
						             new System.Drawing.RectangleF(drawRect.Left + _randx,
						                                           drawRect.Top + _randy + yPos,
						                                           drawRect.Width - 2 * _randx,
						                                           heigth));

					}
					// The next bar starts directly below this one.
					yPos += heigth;
				}

			} else {
				// den normalen HintergrundWochentag zeichen
				Brush bg = null;
				// Without bars the inner area gets the plain weekday or weekend background.
				if (CalendarCalc.Kalender.Wochentag(datum) < (int)CalendarCalc.TagDerWoche.Samstag)
					bg = new SolidBrush(Color.White);
				else
					bg = new SolidBrush(Settings.Default.KalBackColorWeekend);
				g.FillRectangle(bg,
				                new Rectangle(drawRect.Left + _randx,
				                              drawRect.Top + _randy,

				                              drawRect.Width - 2 * _randy,
				                              maxHeight));
			}
		}

		#endregion



		/// <summary>
		/// Repaints from DataContainer; the link lists filled by LoadData are not refreshed.
		/// </summary>
		public void UpdateData() {
			this.Invalidate();
		}


		/// <summary>
		/// Re-reads the YD settings and repaints, so option changes take effect without a reload.
		/// </summary>
		public void UpdateOptions() {
			SetOptionValues();
			this.Invalidate();

		}

		/// <summary>
		/// Copies the YD settings into the show flags and bar text switches; _showWeekday and the
		/// font sizes are left unchanged.
		/// </summary>
		private void SetOptionValues() {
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
			_showDuration = Zeitplaner.WinApp.Properties.Settings.Default.YDDuration;
			_showLocation = Zeitplaner.WinApp.Properties.Settings.Default.YDLocation;
			_showAdr = Zeitplaner.WinApp.Properties.Settings.Default.YDAdr;
			_showPreLocationText = Zeitplaner.WinApp.Properties.Settings.Default.YDPreLocation;
			_prelocationText = Zeitplaner.WinApp.Properties.Settings.Default.YDPreLocationText;
			_twolines = Zeitplaner.WinApp.Properties.Settings.Default.YDTwoLines;

			_showAttendees = Zeitplaner.WinApp.Properties.Settings.Default.YDAttendees;
		}

		private void JahresAnsichtTag_MouseDoubleClick(object sender, MouseEventArgs e) {
			// Opens the day view for this date through the subscriber.
			if (OpenAnsicht != null)
				OpenAnsicht(this, new AnsichtEventArgs(Ansicht.TagesAnsicht, _date, false));
		}





		public bool HasFocus() {
			//clipboard
			return false;
		}

		public void Copy() {

		}

		public void Paste() {

		}

		public void Cut() {

		}

		public void Delete() {

		}

		public void SelectAll() {

		}

		public void Undo() {
		}

		public void Redo() {
		}







		#region Context Menü
		private void linkAusführenToolStripMenuItem_Click(object sender, EventArgs e) {
		}

		private void neuerTerminToolStripMenuItem_Click(object sender, EventArgs e) {
			// Modal dialog for a new appointment at this date, disposed right after it closes.
			TerminDialog dialog = new TerminDialog(Date);
			dialog.ShowDialog(this);
			dialog.Dispose();
		}

		private void neueAufgabeToolStripMenuItem_Click(object sender, EventArgs e) {
			// Same pattern for a new task at this date.
			AufgabenDialog dialog = new AufgabenDialog(this.Date);
			dialog.ShowDialog(this);
			dialog.Dispose();
		}


		/// <summary>
		/// Rebuilds every submenu on each opening so the entries match the current data and date.
		/// </summary>
		private void contextMenuStrip1_Opening(object sender, CancelEventArgs e) {
			linkAusführenToolStripMenuItem.DropDownItems.Clear();


			// Only appointments and tasks that carry a Link add an item; the link submenu is
			// disabled when none do.
			foreach (Termin t in _termine) {
				AddLinkMenuItem(t);
			}
			foreach (Aufgabe a in _aufgaben) {
				AddLinkMenuItem(a);
			}
			linkAusführenToolStripMenuItem.Enabled = (linkAusführenToolStripMenuItem.DropDownItems.Count > 0);


			DateTime datum = Date;
			// The largest DateTime date disables every color command.
			bool dateok = (datum.Date != DateTime.MaxValue.Date);
			int referenceNr = CalendarCalc.Kalender.KalenderTagesNr(datum);
			// The menu's Tag holds the day key for this opening.
			contextMenuStrip1.Tag = referenceNr;
			_menuItemAddFarbe.DropDownItems.Clear();
			_menuItemNewFarbe.DropDownItems.Clear();
			_menuItemDeleteFarbe.DropDownItems.Clear();
			_menuItemEditFarbe.DropDownItems.Clear();

			_menuItemDeleteAllFarben.Enabled = dateok;
			_menuItemAddFarbe.Enabled = dateok;
			_menuItemNewFarbe.Enabled = dateok;
			_menuItemDeleteFarbe.Enabled = dateok;
			_menuItemEditFarbe.Enabled = dateok;

			if (dateok) {
				ToolStripMenuItem mi;
				// Each known color is sorted into the submenus: New lists every color valid for
				// the date and offered as a choice; a color already on the day goes to Delete and
				// Edit; Add lists valid choices not yet on the day.
				foreach (Farbe farbe in DataContainer.Instance.Farben) {
					bool fvalid = farbe.IsValid(datum);
					if (fvalid && farbe.ShowAsChoice) {
						mi = new ToolStripMenuItem(farbe.Name, farbe.FarbImage);
						mi.Click += new EventHandler(menuNew_Click);
						mi.Tag = farbe;
						_menuItemNewFarbe.DropDownItems.Add(mi);
					}

					if (DataContainer.Instance.Tage.ContainsKey(referenceNr)
					    && DataContainer.Instance.Tage[referenceNr].Farben.Contains(farbe)) {
						mi = new ToolStripMenuItem(farbe.Name, farbe.FarbImage);
						mi.Click += new EventHandler(menuDel_Click);
						mi.Tag = farbe;
						_menuItemDeleteFarbe.DropDownItems.Add(mi);

						// hier suche ich die tatsächliche Farbe, aktuell hier an diesem Datum
						IFarbe tagfarbePassend = null;
						// The Edit item carries the day's own entry that Equals this color rather
						// than the global Farbe, so the dialog edits the date-specific instance.
						foreach (IFarbe f in DataContainer.Instance.Tage[referenceNr].Farben) {
							if (f.Equals(farbe)) {
								tagfarbePassend = f;
								break;
							}
						}
						// tagfarbePassend liefert den tatsächlichen Wert zurück
						// dies dann an das Menu anhängen
						if (tagfarbePassend != null) {
							mi = new ToolStripMenuItem(farbe.Name, farbe.FarbImage);
							mi.Click += new EventHandler(menuEdit_Click);
							mi.Tag = tagfarbePassend;
							_menuItemEditFarbe.DropDownItems.Add(mi);
						}
					} else if (fvalid && farbe.ShowAsChoice) {
						mi = new ToolStripMenuItem(farbe.Name, farbe.FarbImage);
						mi.Click += new EventHandler(menuAdd_Click);
						mi.Tag = farbe;
						_menuItemAddFarbe.DropDownItems.Add(mi);
					}
				}
			}
		}

		private void menuNew_Click(object sender, EventArgs e) {
			// Each color command stops here unless the current file may be edited.
			if (!CurrentZplFileUser.CanEditCurrentFile(this))
				return;

			int referenceNr = CalendarCalc.Kalender.KalenderTagesNr(_date);
			Farbe farbe = (sender as ToolStripMenuItem).Tag as Farbe;
			// Repaints only when FarbeNeu reports a change.
			if (DataContainer.Instance.Tage.FarbeNeu(referenceNr, _date, farbe, TypeOfDrawing.None, null)) {
				this.Invalidate();
			}
		}

		private void menuDel_Click(object sender, EventArgs e) {
			if (!CurrentZplFileUser.CanEditCurrentFile(this))
				return;

			int referenceNr = CalendarCalc.Kalender.KalenderTagesNr(Date);
			Farbe farbe = (sender as ToolStripMenuItem).Tag as Farbe;
			// Removes the color from the day; repaints only on success.
			if (DataContainer.Instance.Tage.DeleteFarbe(referenceNr, _date, farbe, true)) {
				this.Invalidate();
			}
		}

		private void menuEdit_Click(object sender, EventArgs e) {
			if (!CurrentZplFileUser.CanEditCurrentFile(this))
				return;
			int referenceNr = CalendarCalc.Kalender.KalenderTagesNr(Date);
			// Tag is the day-specific entry stored when the menu opened.
			ITagesFarbe tagfarbe = (sender as ToolStripMenuItem).Tag as ITagesFarbe;
			if (tagfarbe != null) {
				// dann kann ich auch was spezielles tun
				EditTagesFarbeDialog dialog = new EditTagesFarbeDialog(tagfarbe, _date);
				// Repaints only when the dialog is confirmed.
				if (dialog.ShowDialog(this) == DialogResult.OK) {
					this.Invalidate();
				}
			}
		}

		private void menuAdd_Click(object sender, EventArgs e) {
			if (!CurrentZplFileUser.CanEditCurrentFile(this))
				return;

			int referenceNr = CalendarCalc.Kalender.KalenderTagesNr(Date);
			Farbe farbe = (sender as ToolStripMenuItem).Tag as Farbe;

			// Adds an existing color to the day; repaints only when AddFarbe reports success.
			if (DataContainer.Instance.Tage.AddFarbe(referenceNr, _date, farbe, TypeOfDrawing.None, null, true)) {
				this.Invalidate();
			}
		}

		void AddLinkMenuItem(ZeitEintrag z) {
			// Entries without a link add nothing.
			if (z.Link != null) {
				ToolStripMenuItem menuitem = new ToolStripMenuItem(z.Link.Name);
				menuitem.Tag = z.Link;
				menuitem.Click += new EventHandler(menu_Click);
				linkAusführenToolStripMenuItem.DropDownItems.Add(menuitem);
			}
		}
		private void menu_Click(object sender, EventArgs e) {
			// hier muss ich den Link wiedernden
			ToolStripMenuItem menu = sender as ToolStripMenuItem;
			if (menu != null) {
				// Tag holds the Link stored by AddLinkMenuItem.
				Link l = (Link)menu.Tag;
				LinkHelper.ExecuteLink(this, l);
			}
		}

		private void _menuItemDeleteAllFarben_Click(object sender, EventArgs e) {
			if (!CurrentZplFileUser.CanEditCurrentFile(this))
				return;
			int referenceNr = CalendarCalc.Kalender.KalenderTagesNr(Date);
			// Clears all colors of the day and repaints on success.
			if (DataContainer.Instance.Tage.AlleFarbenLoeschen(referenceNr, _date, true)) {
				this.Invalidate();
			}
		}


		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Disposes the designer container, which owns the context menu.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Designer generierter Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.linkAusführenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.neuerTerminToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.neueAufgabeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this._menuItemNewFarbe = new System.Windows.Forms.ToolStripMenuItem();
			this._menuItemAddFarbe = new System.Windows.Forms.ToolStripMenuItem();
			this._menuItemDeleteFarbe = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this._menuItemDeleteAllFarben = new System.Windows.Forms.ToolStripMenuItem();
			this._menuItemEditFarbe = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.linkAusführenToolStripMenuItem,
			this.toolStripMenuItem1,
			this.neuerTerminToolStripMenuItem,
			this.neueAufgabeToolStripMenuItem,
			this.toolStripMenuItem2,
			this._menuItemNewFarbe,
			this._menuItemAddFarbe,
			this._menuItemEditFarbe,
			this._menuItemDeleteFarbe,
			this.toolStripMenuItem3,
			this._menuItemDeleteAllFarben});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(178, 198);
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			// 
			// linkAusführenToolStripMenuItem
			// 
			this.linkAusführenToolStripMenuItem.Name = "linkAusführenToolStripMenuItem";
			this.linkAusführenToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.linkAusführenToolStripMenuItem.Text = "Link ausführen";
			this.linkAusführenToolStripMenuItem.Click += new System.EventHandler(this.linkAusführenToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(174, 6);
			// 
			// neuerTerminToolStripMenuItem
			// 
			this.neuerTerminToolStripMenuItem.Image = Resources.clock;
			this.neuerTerminToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.neuerTerminToolStripMenuItem.Name = "neuerTerminToolStripMenuItem";
			this.neuerTerminToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.neuerTerminToolStripMenuItem.Text = "Neuer Termin";
			this.neuerTerminToolStripMenuItem.Click += new System.EventHandler(this.neuerTerminToolStripMenuItem_Click);
			// 
			// neueAufgabeToolStripMenuItem
			// 
			this.neueAufgabeToolStripMenuItem.Image = Resources.Task;
			this.neueAufgabeToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.neueAufgabeToolStripMenuItem.Name = "neueAufgabeToolStripMenuItem";
			this.neueAufgabeToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.neueAufgabeToolStripMenuItem.Text = "Neue Aufgabe";
			this.neueAufgabeToolStripMenuItem.Click += new System.EventHandler(this.neueAufgabeToolStripMenuItem_Click);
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
			// _menuItemDeleteAllFarben
			// 
			this._menuItemDeleteAllFarben.Name = "_menuItemDeleteAllFarben";
			this._menuItemDeleteAllFarben.Size = new System.Drawing.Size(177, 22);
			this._menuItemDeleteAllFarben.Text = "Alle Farben löschen";
			this._menuItemDeleteAllFarben.Click += new System.EventHandler(this._menuItemDeleteAllFarben_Click);
			// 
			// _menuItemEditFarbe
			// 
			this._menuItemEditFarbe.Name = "_menuItemEditFarbe";
			this._menuItemEditFarbe.Size = new System.Drawing.Size(177, 22);
			this._menuItemEditFarbe.Text = "Farbe ändern";
			// 
			// JahresAnsichtTag
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ContextMenuStrip = this.contextMenuStrip1;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "JahresAnsichtTag";
			this.Load += new System.EventHandler(this.JahresAnsichtTag_Load);
			this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.JahresAnsichtTag_MouseDoubleClick);
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Assigned as this control's ContextMenuStrip; its color and link submenus are filled in
		/// the Opening handler.
		/// </summary>
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem linkAusführenToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem neuerTerminToolStripMenuItem;
		private ToolStripMenuItem neueAufgabeToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem2;
		private ToolStripMenuItem _menuItemNewFarbe;
		private ToolStripMenuItem _menuItemAddFarbe;
		private ToolStripMenuItem _menuItemDeleteFarbe;
		private ToolStripSeparator toolStripMenuItem3;
		private ToolStripMenuItem _menuItemDeleteAllFarben;
		private ToolStripMenuItem _menuItemEditFarbe;


		/// <summary>
		/// Owns the context menu created in InitializeComponent; released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

	}
}
