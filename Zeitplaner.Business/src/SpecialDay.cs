using System;
using System.Drawing;
using Zeitplaner.Business.CalendarCalc;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Besonderer Tag (z.B. Zeitumstellung): berechnet wie ein Feiertag, aber in eigener Liste
    /// </summary>
    public class SpecialDay : Feiertag
    {
        public SpecialDay(string name)
            : base(name)
        {
        }

        public SpecialDay(string name, HolidayType feiertagsart, int anzahl, int imMonat, TagDerWoche wochentag, Feiertag bezugsFeiertag,
            DateTime datum, Color backColor, bool unbegrenzt, int startjahr, int endjahr, bool arbeitsfrei, bool anzeigen)
            : base(name, feiertagsart, anzahl, imMonat, wochentag, bezugsFeiertag, datum, backColor, unbegrenzt, startjahr, endjahr, arbeitsfrei, anzeigen)
        {
        }
    }

    /// <summary>
    /// Liste der besonderen Tage
    /// </summary>
    public class SpecialDayList : DataLists.FeiertagsListe
    {
    }
}
