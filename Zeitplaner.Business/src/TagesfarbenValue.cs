using System.Collections.Generic;

namespace Zeitplaner.Business
{
    /// <summary>
    /// vordefinierter Tagesfarbenwert (z.B. "halber Tag"): Wert und Zeichenart für neue Tagesfarben
    /// </summary>
    public class TagesfarbenValue : BaseItem
    {
        public string Name { get; set; }
        public double Value { get; set; }
        public TagesFarbenDrawingType DrawingType { get; set; }
    }

    /// <summary>
    /// benannte Gruppe von Tagesfarbenwerten
    /// </summary>
    public class TagesfarbenValueGroup : BaseItem
    {
        public TagesfarbenValueGroup()
        {
            TagesfarbenValues = new List<TagesfarbenValue>();
        }

        public string GroupName { get; set; }
        public List<TagesfarbenValue> TagesfarbenValues { get; private set; }
    }

    public class TagesfarbenValueGroupList : BaseList<TagesfarbenValueGroup>
    {
    }
}
