using System;

namespace Zeitplaner.Business.CalendarCalc
{
    /// <summary>
    /// Datumsberechnungen; Wochentage zählen wie TagDerWoche ab Montag = 0
    /// </summary>
    public static class Kalender
    {
        /// <summary>
        /// fortlaufende Nummer des Tages (Tage seit dem 1.1.0001), Schlüssel der Tagesdaten;
        /// aufeinanderfolgende Tage haben aufeinanderfolgende Nummern
        /// </summary>
        public static int KalenderTagesNr(DateTime date)
        {
            return (int)(date.Date.Ticks / TimeSpan.TicksPerDay);
        }

        /// <summary>
        /// Wochentag mit Montag = 0 bis Sonntag = 6
        /// </summary>
        public static int Wochentag(DateTime date)
        {
            return ((int)date.DayOfWeek + 6) % 7;
        }

        public static int Wochentag(int day, int month, int year)
        {
            return Wochentag(new DateTime(year, month, day));
        }

        /// <summary>
        /// Name des Wochentags, z.B. "Montag"
        /// </summary>
        public static string WochentagsName(DateTime date)
        {
            return ((TagDerWoche)Wochentag(date)).ToString();
        }

        /// <summary>
        /// Wochentag als Adverb, z.B. "montags"
        /// </summary>
        public static string WochentagsNameAdj(DateTime date)
        {
            return WochentagsName(date).ToLowerInvariant() + "s";
        }

        /// <summary>
        /// Kalenderwoche nach ISO 8601: die Woche (ab Montag), die den ersten Donnerstag des Jahres
        /// enthält, ist Woche 1
        /// </summary>
        public static int KW(DateTime date)
        {
            DateTime donnerstag = date.Date.AddDays(3 - Wochentag(date));
            return (donnerstag.DayOfYear - 1) / 7 + 1;
        }

        /// <summary>
        /// der wievielte letzte Tag im Monat das Datum ist (1 = der letzte)
        /// </summary>
        public static int LastDayNumberInMonth(DateTime date)
        {
            return DateTime.DaysInMonth(date.Year, date.Month) - date.Day + 1;
        }

        /// <summary>
        /// der wievielte seines Wochentags im Monat das Datum ist (z.B. 2 für den 2. Montag)
        /// </summary>
        public static int WeekDayNumberInMonth(DateTime date)
        {
            return (date.Day - 1) / 7 + 1;
        }

        /// <summary>
        /// der wievielte letzte seines Wochentags im Monat das Datum ist (1 = der letzte Montag)
        /// </summary>
        public static int LastWeekDayNumberInMonth(DateTime date)
        {
            return (DateTime.DaysInMonth(date.Year, date.Month) - date.Day) / 7 + 1;
        }

        /// <summary>
        /// derselbe Tag im Monat, months Monate nach start (mit der Uhrzeit von start); fehlt der Tag,
        /// der letzte Tag des Monats
        /// </summary>
        public static DateTime NextXDayInMonth(DateTime start, int months)
        {
            return start.AddMonths(months);
        }

        /// <summary>
        /// months Monate nach start der n-te letzte Tag im Monat, n wie bei start; gibt es ihn
        /// nicht, der erste Tag des Monats
        /// </summary>
        public static DateTime NextXLastDayInMonth(DateTime start, int months)
        {
            DateTime monat = FirstDayOfMonth(start, months);
            int tag = Math.Max(1, DateTime.DaysInMonth(monat.Year, monat.Month) - LastDayNumberInMonth(start) + 1);
            return monat.AddDays(tag - 1);
        }

        /// <summary>
        /// months Monate nach start der n-te Wochentag von start im Monat, n wie bei start (z.B. der
        /// 2. Montag); gibt es ihn nicht, der letzte dieses Wochentags
        /// </summary>
        public static DateTime NextXWeekdayInMonth(DateTime start, int months)
        {
            DateTime monat = FirstDayOfMonth(start, months);
            DateTime erster = monat.AddDays((Wochentag(start) - Wochentag(monat) + 7) % 7);
            DateTime result = erster.AddDays(7 * (WeekDayNumberInMonth(start) - 1));
            while (result.Month != monat.Month)
                result = result.AddDays(-7);
            return result;
        }

        /// <summary>
        /// months Monate nach start der n-te letzte Wochentag von start im Monat, n wie bei start
        /// (z.B. der vorletzte Freitag); gibt es ihn nicht, der erste dieses Wochentags
        /// </summary>
        public static DateTime NextXLastWeekdayInMonth(DateTime start, int months)
        {
            DateTime monat = FirstDayOfMonth(start, months);
            DateTime ultimo = monat.AddDays(DateTime.DaysInMonth(monat.Year, monat.Month) - 1);
            DateTime letzter = ultimo.AddDays(-((Wochentag(ultimo) - Wochentag(start) + 7) % 7));
            DateTime result = letzter.AddDays(-7 * (LastWeekDayNumberInMonth(start) - 1));
            while (result.Month != monat.Month)
                result = result.AddDays(7);
            return result;
        }

        /// <summary>
        /// der Monatserste months Monate nach start, mit der Uhrzeit von start
        /// </summary>
        private static DateTime FirstDayOfMonth(DateTime start, int months)
        {
            return start.AddDays(1 - start.Day).AddMonths(months);
        }
    }
}
