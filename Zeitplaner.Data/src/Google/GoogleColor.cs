using System.Drawing;
using Zeitplaner.Business;

namespace Zeitplaner.Data.Google
{
    /// <summary>
    /// Eine Terminfarbe des Google-Kalenders (Farben als "#rrggbb")
    /// </summary>
    public class GoogleColor
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ForeColor { get; set; }
        public string BackgroundColor { get; set; }

        /// <summary>
        /// erzeugt eine neue lokale Farbe, die mit dieser Google-Farbe verbunden ist
        /// </summary>
        public Farbe ConvertToNewFarbe()
        {
            Farbe farbe = new Farbe(string.IsNullOrEmpty(Name) ? "Google-Farbe " + Id : Name);
            farbe.GoogleId = Id;
            farbe.BackColor = ColorTranslator.FromHtml(BackgroundColor);
            farbe.ForeColor = ColorTranslator.FromHtml(ForeColor);
            return farbe;
        }

        public override bool Equals(object obj)
        {
            GoogleColor other = obj as GoogleColor;
            return other != null && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id == null ? 0 : Id.GetHashCode();
        }
    }
}
