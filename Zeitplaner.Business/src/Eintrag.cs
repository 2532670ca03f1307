using System.Collections.Generic;
using System.Drawing;
using Zeitplaner.Business.Adressen;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Gemeinsame Basis aller Einträge (Termin, Aufgabe, Aktion, ToDo, Notiz)
    /// </summary>
    public class Eintrag : VerknuepfungsItem
    {
        public Eintrag()
        {
            Attendees = new List<BaseAddressBookItem>();
        }

        public string Name { get; set; }
        public string Details { get; set; }
        public string Ort { get; set; }
        public Prioritaet Prioritaet { get; set; }
        public Status Status { get; set; }

        /// <summary>
        /// Teilnehmer (Personen oder Organisationen)
        /// </summary>
        public List<BaseAddressBookItem> Attendees { get; private set; }

        public Address Address { get; set; }

        public override string ToString()
        {
            return Name ?? string.Empty;
        }
    }

    public class ToDo : Eintrag
    {
    }

    /// <summary>
    /// Notiz; als Haftnotiz mit Position, Größe und eigener Farbe auf dem Bildschirm
    /// </summary>
    public class Notiz : Eintrag
    {
        public int Top { get; set; }
        public int Left { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string Rtf { get; set; }
        public bool IsHaftNotiz { get; set; }
        public Color HaftNotizFarbe { get; set; }
        public bool UseColorAsBackground { get; set; }
        public bool UseFarbeAsBackColor { get; set; }
        public Font Font { get; set; }
    }
}

namespace Zeitplaner.Business.Datacontainer
{
    /// <summary>
    /// Ereignisdaten einer Notizänderung; Notiz ist null, wenn sich die ganze Liste geändert hat
    /// </summary>
    public class NotizEventArgs : System.EventArgs
    {
        public NotizEventArgs(Notiz notiz, bool onlyTextContentChanged, bool onlySizeOrPositionChanged)
        {
            Notiz = notiz;
            OnlyTextContentChanged = onlyTextContentChanged;
            OnlySizeOrPositionChanged = onlySizeOrPositionChanged;
        }

        public Notiz Notiz { get; private set; }
        public bool OnlyTextContentChanged { get; private set; }
        public bool OnlySizeOrPositionChanged { get; private set; }
    }
}
