using System.Drawing;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Kategorie eines Eintrags; mit WithColor wird der Eintrag in ForeColor geschrieben
    /// </summary>
    public class Kategorie : Verknuepfung
    {
        public Kategorie(string name)
            : base(name)
        {
            ForeColor = Color.Black;
        }

        public bool WithColor { get; set; }
        public Color ForeColor { get; set; }
    }
}
