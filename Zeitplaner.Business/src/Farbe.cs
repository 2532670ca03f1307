using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using Zeitplaner.Business.SearchData;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Eine Farbe (Hintergrund, optional Schraffur mit Vordergrundfarbe), die Tagen und Einträgen
    /// zugeordnet wird
    /// </summary>
    public class Farbe : Verknuepfung, IFarbe
    {
        private Farbe _googleSuperFarbe;

        public Farbe(string name)
            : base(name)
        {
            ForeColor = Color.Black;
            BackColor = Color.White;
            ShowInLegend = true;
            ShowAsChoice = true;
        }

        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public bool WithHatch { get; set; }

        /// <summary>
        /// HatchStyle der Schraffur als Zahl
        /// </summary>
        public int HatchNumber { get; set; }
        public bool ShowInLegend { get; set; }
        public bool ShowAsChoice { get; set; }

        /// <summary>
        /// Id der Farbe im Google-Kalender; nur importierte Google-Farben haben sie
        /// </summary>
        public string GoogleId { get; set; }

        public bool IsGoogleFarbe
        {
            get { return !string.IsNullOrEmpty(GoogleId); }
        }

        /// <summary>
        /// Die Google-Farbe, auf die diese Farbe abgebildet wird; wirft
        /// HierarchyCircularReferenceException bei einem Kreis über GoogleSuperFarbe und
        /// HierarchyDateSpanException, wenn die Gültigkeit außerhalb der übergeordneten liegt
        /// </summary>
        public Farbe GoogleSuperFarbe
        {
            get { return _googleSuperFarbe; }
            set
            {
                if (value != null)
                {
                    for (Farbe f = value; f != null; f = f._googleSuperFarbe)
                    {
                        if (f == this)
                            throw new HierarchyCircularReferenceException(Name);
                    }
                    if (!value.IsValid(StartDate, ValidInfinite ? DateTime.MaxValue : EndDate))
                        throw new HierarchyDateSpanException(Name);
                }
                _googleSuperFarbe = value;
            }
        }

        /// <summary>
        /// kleines Bild der Farbe (16x16, mit Schraffur, wenn gesetzt), z.B. für Menüeinträge
        /// </summary>
        public Image FarbImage
        {
            get
            {
                Bitmap bmp = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(bmp))
                using (Brush brush = WithHatch
                    ? (Brush)new HatchBrush((HatchStyle)HatchNumber, ForeColor, BackColor)
                    : new SolidBrush(BackColor))
                {
                    g.FillRectangle(brush, 0, 0, bmp.Width, bmp.Height);
                }
                return bmp;
            }
        }

        /// <summary>
        /// true, wenn Name und Beschreibung die Suchbegriffe enthalten (ohne Groß-/Kleinschreibung);
        /// leere Begriffe und fehlende Suchdaten passen immer
        /// </summary>
        public bool ContainsSearchData(FarbSearchData searchData, CultureInfo culture)
        {
            if (searchData == null)
                return true;
            return ContainsText(Name, searchData.Name, culture) && ContainsText(Description, searchData.Description, culture);
        }

        private static bool ContainsText(string text, string searchText, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(searchText))
                return true;
            return text != null && text.ToUpper(culture).Contains(searchText.ToUpper(culture));
        }

        /// <summary>
        /// Eine TagesFarbe, die diese Farbe darstellt, gilt als gleich (z.B. für
        /// KalenderTag.Farben.Contains)
        /// </summary>
        public override bool Equals(object obj)
        {
            TagesFarbe tagesFarbe = obj as TagesFarbe;
            if (tagesFarbe != null)
                return ReferenceEquals(this, tagesFarbe.Farbe);
            return ReferenceEquals(this, obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
