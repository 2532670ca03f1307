/*
 * Computes the date a configurable holiday falls on in a given year. FeiertagsDatum first applies
 * the year range. It computes absolute kinds (fixed date, Easter, nth weekday in a month, season
 * starts) directly. Relative kinds take BezugsFeiertag's date for the same year, computed
 * recursively, and shift it. DateTime.MaxValue means "no date this year" and passes unchanged down
 * a reference chain. The static checks let callers reject a reference before setting it, because a
 * cycle would make FeiertagsDatum recurse without end.
 */
using System;
using System.Drawing;
using Zeitplaner.Business.CalendarCalc;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Ein Feiertag, dessen Datum jedes Jahr nach seiner Feiertagsart berechnet wird
    /// </summary>
    public class Feiertag : VersionableBaseItem
    {
        /// <summary>
        /// Datum is the default DateTime, so this is a fixed date of 1 January every year;
        /// Startjahr and Endjahr only take effect once Unbegrenzt is turned off.
        /// </summary>
        public Feiertag(string name)
            : this(name, HolidayType.FixDate, 1, 1, TagDerWoche.Montag, null, new DateTime(), Color.White, true, 2000, 2000, false, true)
        {
        }

        /// <summary>
        /// Values are stored without checks; an ImMonat outside 1..12 only fails when a month-based
        /// kind is computed.
        /// </summary>
        public Feiertag(string name, HolidayType feiertagsart, int anzahl, int imMonat, TagDerWoche wochentag, Feiertag bezugsFeiertag,
            DateTime datum, Color backColor, bool unbegrenzt, int startjahr, int endjahr, bool arbeitsfrei, bool anzeigen)
        {
            Name = name;
            Feiertagsart = feiertagsart;
            Anzahl = anzahl;
            ImMonat = imMonat;
            Wochentag = wochentag;
            BezugsFeiertag = bezugsFeiertag;
            Datum = datum;
            BackColor = backColor;
            Unbegrenzt = unbegrenzt;
            Startjahr = startjahr;
            Endjahr = endjahr;
            Arbeitsfrei = arbeitsfrei;
            Anzeigen = anzeigen;
        }

        public string Name { get; set; }
        public HolidayType Feiertagsart { get; set; }

        /// <summary>
        /// n: Tage Abstand zum Bezugsfeiertag bzw. der wievielte Wochentag gemeint ist
        /// </summary>
        public int Anzahl { get; set; }

        /// <summary>
        /// Monat 1..12 der Wochentag-im-Monat-Arten
        /// </summary>
        public int ImMonat { get; set; }
        public TagDerWoche Wochentag { get; set; }
        /// <summary>
        /// Read only by the four relative kinds; the other kinds ignore it.
        /// </summary>
        public Feiertag BezugsFeiertag { get; set; }

        /// <summary>
        /// festes Datum: nur Monat und Tag zählen
        /// </summary>
        public DateTime Datum { get; set; }
        public Color BackColor { get; set; }
        public bool Unbegrenzt { get; set; }
        public int Startjahr { get; set; }
        public int Endjahr { get; set; }
        public bool Arbeitsfrei { get; set; }
        public bool Anzeigen { get; set; }

        /// <summary>
        /// Datum des Feiertags im Jahr; DateTime.MaxValue, wenn es in diesem Jahr keins gibt
        /// (außerhalb Startjahr..Endjahr, Tag fehlt im Monat, Bezugsfeiertag ohne Datum)
        /// </summary>
        public DateTime FeiertagsDatum(int jahr)
        {
            // The year range includes both ends, e.g. 2000..2000 allows only the year 2000.
            if (!Unbegrenzt && (jahr < Startjahr || jahr > Endjahr))
                return DateTime.MaxValue;

            switch (Feiertagsart)
            {
                case HolidayType.FixDate:
                    // Without this, 29 February would make the DateTime constructor throw in
                    // non-leap years.
                    if (Datum.Month == 2 && Datum.Day == 29 && !DateTime.IsLeapYear(jahr))
                        return DateTime.MaxValue;
                    return new DateTime(jahr, Datum.Month, Datum.Day);

                case HolidayType.EasterSunday:
                    return Ostersonntag(jahr);

                case HolidayType.NthFirstWeekDayInMonth:
                {
                    // Throws ArgumentOutOfRangeException if ImMonat is not 1..12.
                    DateTime erster = new DateTime(jahr, ImMonat, 1);
                    // Example for the second Sunday of May 2024: 1 May is a Wednesday, so Wt gives
                    // 2 and Sunday is 6. (6-2+7)%7 = 4 gives day 5, and adding 7*(2-1) gives 12
                    // May.
                    int tag = 1 + ((int)Wochentag - Wt(erster) + 7) % 7 + 7 * (Anzahl - 1);
                    return TagImMonat(jahr, ImMonat, tag);
                }

                case HolidayType.NthLastWeekDayInMonth:
                {
                    int letzter = DateTime.DaysInMonth(jahr, ImMonat);
                    // Example for the last Monday of May 2024: 31 May is a Friday, Wt 4. (4-0+7)%7
                    // = 4, so 31-4 gives 27 May; Anzahl 2 would step back one more week.
                    int tag = letzter - (Wt(new DateTime(jahr, ImMonat, letzter)) - (int)Wochentag + 7) % 7 - 7 * (Anzahl - 1);
                    return TagImMonat(jahr, ImMonat, tag);
                }

                // The season index selects the row of _jde0 used by Jahreszeitbeginn.
                case HolidayType.SpringStart:
                    return Jahreszeitbeginn(jahr, 0);
                case HolidayType.SummerStart:
                    return Jahreszeitbeginn(jahr, 1);
                case HolidayType.AutumnStart:
                    return Jahreszeitbeginn(jahr, 2);
                case HolidayType.WinterStart:
                    return Jahreszeitbeginn(jahr, 3);
            }

            // die übrigen Arten rechnen vom Bezugsfeiertag aus
            DateTime bezug = BezugsFeiertag == null ? DateTime.MaxValue : BezugsFeiertag.FeiertagsDatum(jahr);
            // A missing reference, or one with no date this year, leaves the dependent holiday
            // without a date as well.
            if (bezug == DateTime.MaxValue)
                return DateTime.MaxValue;

            switch (Feiertagsart)
            {
                case HolidayType.NDaysBeforeHolidayx:
                    // The shift can cross the year boundary; the result is still returned for
                    // jahr's computation.
                    return bezug.AddDays(-Anzahl);

                case HolidayType.NDaysAfterHolidayx:
                    return bezug.AddDays(Anzahl);

                case HolidayType.NthWeekdayBeforeHolidayx:
                {
                    // der nächste solche Wochentag echt vor dem Bezugsfeiertag, dann n-1 Wochen zurück
                    DateTime d = bezug.AddDays(-1);
                    // Starting one day before the reference means a reference that is itself this
                    // weekday is skipped. Example: reference Saturday 23 Nov 2024, Wednesday,
                    // Anzahl 1: d is Friday 22 Nov (Wt 4), (4-2+7)%7 = 2, giving 20 Nov.
                    return d.AddDays(-((Wt(d) - (int)Wochentag + 7) % 7) - 7 * (Anzahl - 1));
                }

                case HolidayType.NthWeekdayAfterHolidayx:
                {
                    DateTime d = bezug.AddDays(1);
                    // Example: reference on a Sunday, Wochentag Sunday, Anzahl 1. d is Monday (Wt
                    // 0), (6-0+7)%7 = 6, giving the Sunday seven days after the reference.
                    return d.AddDays(((int)Wochentag - Wt(d) + 7) % 7 + 7 * (Anzahl - 1));
                }
            }
            // Reached for any kind that neither switch handles.
            return DateTime.MaxValue;
        }

        public bool IsFeiertag(DateTime datum)
        {
            // DateTime.MaxValue carries a time of day, so it never equals datum.Date; a year
            // without a date matches no day.
            return FeiertagsDatum(datum.Year) == datum.Date;
        }

        /// <summary>
        /// Feiertag an diesem Tag, der angezeigt werden soll
        /// </summary>
        public bool IsAnzeigeFeiertag(DateTime datum)
        {
            return Anzeigen && IsFeiertag(datum);
        }

        /// <summary>
        /// Ein begrenzter Bezugsfeiertag muss den ganzen Zeitraum startjahr..endjahr abdecken
        /// </summary>
        public static bool CheckYearSpan(Feiertag bezugsFeiertag, int startjahr, int endjahr)
        {
            // Only the reference's limits are checked. Example: reference 2000..2010 and a new
            // span 2005..2015 give false, because 2015 > 2010.
            return bezugsFeiertag == null || bezugsFeiertag.Unbegrenzt
                || (startjahr >= bezugsFeiertag.Startjahr && endjahr <= bezugsFeiertag.Endjahr);
        }

        /// <summary>
        /// Falsch, wenn feiertag in der Bezugskette von bezugsFeiertag vorkommt (Kreis)
        /// </summary>
        public static bool CheckCircularHierarchy(HolidayType feiertagsart, Feiertag feiertag, Feiertag bezugsFeiertag)
        {
            // Only the relative kinds follow a reference chain, so every other kind, or a holiday
            // not yet created (null), cannot form a cycle.
            if (feiertag == null || (feiertagsart != HolidayType.NDaysBeforeHolidayx && feiertagsart != HolidayType.NDaysAfterHolidayx
                && feiertagsart != HolidayType.NthWeekdayBeforeHolidayx && feiertagsart != HolidayType.NthWeekdayAfterHolidayx))
                return true;

            for (Feiertag f = bezugsFeiertag; f != null; f = f.BezugsFeiertag)
            {
                // Uses the ID-based Equals, so a different instance with the same ID counts as the
                // same holiday.
                if (f.Equals(feiertag))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// gleich bei gleicher ID (doppelte Einträge beim Einlesen)
        /// </summary>
        public override bool Equals(object obj)
        {
            Feiertag other = obj as Feiertag;
            return other != null && other.ID == ID;
        }

        public override int GetHashCode()
        {
            // Matches Equals: equal IDs give equal hashes, and all holidays with a null ID hash to
            // 0.
            return ID == null ? 0 : ID.GetHashCode();
        }

        /// <summary>
        /// Anzeige in der Auswahl des Bezugsfeiertags
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Wochentag als TagDerWoche-Wert (Montag = 0)
        /// </summary>
        private static int Wt(DateTime d)
        {
            // DayOfWeek has Sunday = 0; adding 6 mod 7 maps Monday (1) to 0 and Sunday (0) to 6.
            return ((int)d.DayOfWeek + 6) % 7;
        }

        private static DateTime TagImMonat(int jahr, int monat, int tag)
        {
            // Catches a day computed past the month, e.g. a fifth Friday in a month with four, or
            // a day below 1 from Anzahl 0.
            if (tag < 1 || tag > DateTime.DaysInMonth(jahr, monat))
                return DateTime.MaxValue;
            return new DateTime(jahr, monat, tag);
        }

        /// <summary>
        /// Ostersonntag nach der gregorianischen Osterformel (Meeus/Jones/Butcher)
        /// </summary>
        private static DateTime Ostersonntag(int jahr)
        {
            // Example for 2024: a=10, b=20, c=24, h=4, l=5, m=0, giving n=123.
            int a = jahr % 19, b = jahr / 100, c = jahr % 100;
            int d = b / 4, e = b % 4, f = (b + 8) / 25, g = (b - f + 1) / 3;
            int h = (19 * a + b - d - g + 15) % 30;
            int i = c / 4, k = c % 4;
            int l = (32 + 2 * e + 2 * i - h - k) % 7;
            int m = (a + 11 * h + 22 * l) / 451;
            int n = h + l - 7 * m + 114;
            // n/31 is the month (3 or 4) and n%31+1 the day; for n=123 this gives 31 March.
            return new DateTime(jahr, n / 31, n % 31 + 1);
        }

        // Meeus, Astronomical Algorithms, Kap. 27: mittlere Äquinoktien/Solstitien (JDE0) und
        // die periodischen Terme A, B, C
        private static readonly double[,] _jde0 =
        {
            { 2451623.80984, 365242.37404, 0.05169, -0.00411, -0.00057 },
            { 2451716.56767, 365241.62603, 0.00325, 0.00888, -0.00030 },
            { 2451810.21715, 365242.01767, -0.11575, 0.00337, 0.00078 },
            { 2451900.05952, 365242.74049, -0.06223, -0.00823, 0.00032 },
        };

        /// <summary>
        /// Each row is used as A*cos(B + C*t), with the angle in degrees, in Jahreszeitbeginn.
        /// </summary>
        private static readonly double[,] _terme =
        {
            { 485, 324.96, 1934.136 }, { 203, 337.23, 32964.467 }, { 199, 342.08, 20.186 },
            { 182, 27.85, 445267.112 }, { 156, 73.14, 45036.886 }, { 136, 171.52, 22518.443 },
            { 77, 222.54, 65928.934 }, { 74, 296.72, 3034.906 }, { 70, 243.58, 9037.513 },
            { 58, 119.81, 33718.147 }, { 52, 297.17, 150.678 }, { 50, 21.02, 2281.226 },
            { 45, 247.54, 29929.562 }, { 44, 325.15, 31555.956 }, { 29, 60.93, 4443.417 },
            { 18, 155.12, 67555.328 }, { 17, 288.79, 4562.452 }, { 16, 198.04, 62894.029 },
            { 14, 199.76, 31436.921 }, { 12, 95.39, 14577.848 }, { 12, 287.11, 31931.756 },
            { 12, 320.81, 34777.259 }, { 9, 227.73, 1222.114 }, { 8, 15.45, 16859.074 },
        };

        /// <summary>
        /// Tag (Ortszeit) des astronomischen Jahreszeitbeginns: 0 Frühling, 1 Sommer, 2 Herbst, 3 Winter
        /// </summary>
        private static DateTime Jahreszeitbeginn(int jahr, int jahreszeit)
        {
            // y counts millennia from 2000, e.g. 2024 gives 0.024; the next line evaluates the
            // row's polynomial in Horner form.
            double y = (jahr - 2000) / 1000.0;
            double jde0 = _jde0[jahreszeit, 0] + y * (_jde0[jahreszeit, 1] + y * (_jde0[jahreszeit, 2] + y * (_jde0[jahreszeit, 3] + y * _jde0[jahreszeit, 4])));
            // t is Julian centuries since JD 2451545.0, which is noon on 1 January 2000.
            double t = (jde0 - 2451545.0) / 36525;
            double w = Grad(35999.373 * t - 2.47);
            double dl = 1 + 0.0334 * Math.Cos(w) + 0.0007 * Math.Cos(2 * w);
            double s = 0;
            for (int i = 0; i < _terme.GetLength(0); i++)
                s += _terme[i, 0] * Math.Cos(Grad(_terme[i, 1] + _terme[i, 2] * t));
            // The summed terms are scaled to days and divided by dl before being added to the mean
            // instant.
            double jde = jde0 + 0.00001 * s / dl;

            // JDE ist Terrestrische Zeit; die rund eine Minute zur Weltzeit bleibt unberücksichtigt
            DateTime utc = new DateTime(2000, 1, 1, 12, 0, 0, DateTimeKind.Utc).AddDays(jde - 2451545.0);
            // Conversion uses the machine's time zone, so an instant late in the UTC day can fall
            // on the next local date.
            return utc.ToLocalTime().Date;
        }

        private static double Grad(double grad)
        {
            // Converts degrees to radians for Math.Cos.
            return grad * Math.PI / 180;
        }
    }
}
