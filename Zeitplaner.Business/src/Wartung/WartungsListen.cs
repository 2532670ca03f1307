using System;

namespace Zeitplaner.Business.Wartung
{
    public class ContentTypeList : BaseList<ContentType>
    {
    }

    public class WartungsObjektListe : BaseList<WartungsObject>
    {
    }

    public class WartungsObjectGroupList : BaseList<WartungsObjectGroup>
    {
    }

    /// <summary>
    /// Liste aller Wartungsprotokolle; der Datumsfilter begrenzt die Jahres- und Monatswerte der
    /// Berechnungsfelder auf FilterStart bis FilterEnd (einschließlich).
    /// </summary>
    public class ProtokollListe : BaseList<WartungsProtokoll>
    {
        public bool FilterByDateSpan { get; set; }

        public DateTime FilterStart { get; set; }

        public DateTime FilterEnd { get; set; }

        /// <summary>
        /// meldet die Änderung eines Protokolls (null: die ganze Liste) an die Liste und an das
        /// Wartungsobjekt des Protokolls
        /// </summary>
        public void NotifyProtokollListeChanged(WartungsProtokoll protokoll)
        {
            NotifyDataListChanged(protokoll);
            if (protokoll != null)
            {
                protokoll.WartungsObjekt.NotifyProtokollListeChanged();
            }
        }
    }
}
