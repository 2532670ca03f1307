/*
 * Pairs each TagesFarbenDrawingType with a German display text for selection lists. The static
 * list Alle holds the only instances, and Finde looks up the item for a drawing type by scanning
 * that list. ToString returns the text, so a list control shows it without extra formatting.
 */
using System.Collections.Generic;
using Zeitplaner.Business;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Eintrag einer Auswahlliste der Zeichenarten einer Tagesfarbe mit deutschem Text
    /// </summary>
    internal sealed class TagesFarbenDrawingTypeItem
    {
        /// <summary>
        /// jede Zeichenart einmal (ohne die gleichwertigen Aliasnamen)
        /// </summary>
        internal static readonly IList<TagesFarbenDrawingTypeItem> Alle = new List<TagesFarbenDrawingTypeItem>
        {
            new TagesFarbenDrawingTypeItem(TagesFarbenDrawingType.Default, "Volle Fläche"),
            new TagesFarbenDrawingTypeItem(TagesFarbenDrawingType.HalfBar, "Halber Balken"),
            new TagesFarbenDrawingTypeItem(TagesFarbenDrawingType.HalfBarBottom, "Halber Balken unten"),
            new TagesFarbenDrawingTypeItem(TagesFarbenDrawingType.PartlyBar, "Teilbalken"),
            new TagesFarbenDrawingTypeItem(TagesFarbenDrawingType.PartlyBarBottom, "Teilbalken unten"),
            new TagesFarbenDrawingTypeItem(TagesFarbenDrawingType.DreieckLinksOben, "Dreieck links oben"),
            new TagesFarbenDrawingTypeItem(TagesFarbenDrawingType.DreieckRechtsUnten, "Dreieck rechts unten"),
            new TagesFarbenDrawingTypeItem(TagesFarbenDrawingType.StartOnTop, "Balken oben"),
            new TagesFarbenDrawingTypeItem(TagesFarbenDrawingType.StartInTheMiddle, "Balken in der Mitte"),
            new TagesFarbenDrawingTypeItem(TagesFarbenDrawingType.StartOnBottom, "Balken unten"),
            new TagesFarbenDrawingTypeItem(TagesFarbenDrawingType.FillupCurrentColor, "Auffüllen mit der Farbe"),
            new TagesFarbenDrawingTypeItem(TagesFarbenDrawingType.FillupPrevAndCurrentColor, "Auffüllen mit vorheriger und dieser Farbe"),
        };

        /// <summary>
        /// Private, so every item comes from Alle; a ComboBox filled from Alle can then match an
        /// item returned by Finde as its SelectedItem by reference.
        /// </summary>
        private TagesFarbenDrawingTypeItem(TagesFarbenDrawingType drawingType, string text)
        {
            DrawingType = drawingType;
            Text = text;
        }

        internal TagesFarbenDrawingType DrawingType { get; private set; }
        internal string Text { get; private set; }

        /// <summary>
        /// der Eintrag der Liste für die Zeichenart (Aliasnamen haben denselben Wert)
        /// </summary>
        internal static TagesFarbenDrawingTypeItem Finde(TagesFarbenDrawingType drawingType)
        {
            // Linear scan in list order that returns the first match. Alias names share their
            // value, so any alias finds the same item. A value without an entry gives null, which
            // callers must accept.
            foreach (TagesFarbenDrawingTypeItem item in Alle)
            {
                if (item.DrawingType == drawingType)
                    return item;
            }
            return null;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
