using System;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Schema einer Wochenfortschreibung: die Wochentage des Schemas (Bit 0 = Montag ... Bit 6 =
    /// Sonntag) gelten ab der Woche von Start; jede folgende Woche wird das Schema um NumberOfDays
    /// Tage weitergeschoben. Mit SeparateWeeks bleibt die Verschiebung innerhalb der Woche (ein Tag
    /// hinter dem Sonntag beginnt wieder am Montag), sonst läuft sie in die folgenden Wochen weiter.
    /// FixSaturday/FixSunday: an Samstagen/Sonntagen entsteht kein Termin.
    /// </summary>
    public class WochenfortSchema : BaseItem
    {
        public string Name { get; set; }
        public int Schema { get; set; }
        public int NumberOfDays { get; set; }
        public bool FixSaturday { get; set; }
        public bool FixSunday { get; set; }
        public bool SeparateWeeks { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }

        /// <summary>
        /// liefert den ersten Schematag nach dem Tag von date (nur Datum), DateTime.MaxValue wenn
        /// es bis End keinen mehr gibt, DateTime.MinValue wenn das Schema keinen Wochentag enthält
        /// </summary>
        public DateTime GetNextDate(DateTime date)
        {
            if ((Schema & 0x7F) == 0)
                return DateTime.MinValue;

            DateTime montag = Start.Date.AddDays(-(((int)Start.DayOfWeek + 6) % 7));
            DateTime next = DateTime.MaxValue;
            for (int woche = 0; montag.AddDays(7 * woche) <= End.Date; woche++)
            {
                DateTime wochenStart = montag.AddDays(7 * woche);
                int verschiebung = woche * NumberOfDays;
                // frühester möglicher Tag dieser Woche; die Wochen folgen aufsteigend
                if ((SeparateWeeks ? wochenStart : wochenStart.AddDays(verschiebung)) > next)
                    break;
                for (int tag = 0; tag < 7; tag++)
                {
                    if ((Schema & (1 << tag)) == 0)
                        continue;
                    int offset = SeparateWeeks ? ((tag + verschiebung) % 7 + 7) % 7 : tag + verschiebung;
                    DateTime d = wochenStart.AddDays(offset);
                    if (d > date.Date && d >= Start.Date && d <= End.Date && d < next && !IsFixed(d))
                        next = d;
                }
            }
            return next;
        }

        private bool IsFixed(DateTime d)
        {
            return (FixSaturday && d.DayOfWeek == DayOfWeek.Saturday) || (FixSunday && d.DayOfWeek == DayOfWeek.Sunday);
        }
    }
}
