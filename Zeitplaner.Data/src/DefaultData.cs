/*
 * Fills the shared DataContainer singleton with a built-in set of German holidays and with two
 * special days that mark the switch to and from daylight saving time. Each method first clears its
 * target list, then builds the entries and adds them, so calling it again replaces the contents
 * instead of appending to them. Movable feasts are defined relative to another entry, such as
 * Easter Sunday, Pentecost, Christmas Day or the first Advent. The referenced object must
 * therefore be built first, and it is shared by reference between the entries that depend on it.
 * Start and end of each method are logged at debug level.
 */
using log4net;
using System.Drawing;
using Zeitplaner.Business;
using CalendarCalc = Zeitplaner.Business.CalendarCalc;

namespace Zeitplaner.Data
{
    static class DefaultData
    {
        /// <summary>
        /// Debug logger, used only to mark the start and end of each method that builds defaults.
        /// </summary>
        private static readonly ILog __logger = LogManager.GetLogger(typeof(DefaultData));
        /// <summary>
        /// There are two shared colours for the holiday defaults, FeierFarbe1 (RGB 255,128,0) and
        /// FeierFarbe2 (RGB 134,134,134), and each holiday below passes one of them as its eighth
        /// constructor argument.
        /// </summary>
        private static readonly Color FeierFarbe1 = Color.FromArgb(255, 128, 0);
        private static readonly Color FeierFarbe2 = Color.FromArgb(134, 134, 134);

        /// <summary>
        /// Erstellt die Feiertagsliste mit den Standardfeiertagen
        /// </summary>
        internal static void CreateDefaultHolidays()
        {
            // Clearing first makes this a reset: any holidays loaded from file or created earlier
            // are thrown away, not merged.
            DataContainer.Instance.Feiertage.Clear();
            __logger.Debug("Die Standardfeiertage werden erstellt.");

            // Easter Sunday is the anchor: it has type Easter and no reference, and most movable
            // entries below pass oSunday as their reference, so it has to exist before them.
            // Non-fixed entries pass a default DateTime, while fixed entries carry month and day
            // inside a DateTime of year 2000.
            Feiertag oSunday = new Feiertag("Ostersonntag", HolidayType.Easter, 0, 0, CalendarCalc.TagDerWoche.Montag, null, new System.DateTime(), DefaultData.FeierFarbe1, true, 2000, 2000, true, true);
            // Counts are taken from the reference entry, as the type names say: Ostermontag is 1
            // day after Easter Sunday, Palmsonntag 7 days before it, Gründonnerstag 3 days before
            // and Karfreitag 2 days before.
            Feiertag oMonday = new Feiertag("Ostermontag", HolidayType.DaysAfterHoliday, 1, 0, CalendarCalc.TagDerWoche.Montag, oSunday, new System.DateTime(), DefaultData.FeierFarbe1, true, 2000, 2000, true, true);
            Feiertag palmsonntag = new Feiertag("Palmsonntag", HolidayType.DaysBeforeHoliday, 7, 0, CalendarCalc.TagDerWoche.Montag, oSunday, new System.DateTime(), DefaultData.FeierFarbe2, true, 2000, 2000, false, true);
            Feiertag gruendonnerstag = new Feiertag("Gründonnerstag", HolidayType.DaysBeforeHoliday, 3, 0, CalendarCalc.TagDerWoche.Montag, oSunday, new System.DateTime(), DefaultData.FeierFarbe2, true, 2000, 2000, false, false);
            Feiertag karFreitag = new Feiertag("Karfreitag", HolidayType.DaysBeforeHoliday, 2, 0, CalendarCalc.TagDerWoche.Montag, oSunday, new System.DateTime(), DefaultData.FeierFarbe1, true, 2000, 2000, true, true);
            // Easter Sunday plus 39 days always lands on a Thursday, because Easter Sunday is a
            // Sunday. The Pentecost entry uses plus 49, which again gives a Sunday.
            Feiertag christiHimmelfahrt = new Feiertag("Christi Himmelfahrt", HolidayType.DaysAfterHoliday, 39, 0, CalendarCalc.TagDerWoche.Montag, oSunday, new System.DateTime(), DefaultData.FeierFarbe1, true, 2000, 2000, true, true);
            Feiertag pfingstsonntag = new Feiertag("Pfingsten", HolidayType.DaysAfterHoliday, 49, 0, CalendarCalc.TagDerWoche.Montag, oSunday, new System.DateTime(), DefaultData.FeierFarbe1, true, 2000, 2000, true, true);
            // These two chain off pfingstsonntag instead of Easter: 1 and 11 days after it, which
            // is 50 and 60 days after Easter Sunday. This shows that a reference entry can itself
            // have a reference.
            Feiertag pfingstmontag = new Feiertag("Pfingsten", HolidayType.DaysAfterHoliday, 1, 0, CalendarCalc.TagDerWoche.Montag, pfingstsonntag, new System.DateTime(), DefaultData.FeierFarbe1, true, 2000, 2000, true, true);
            Feiertag fronleichnam = new Feiertag("Fronleichnam", HolidayType.DaysAfterHoliday, 11, 0, CalendarCalc.TagDerWoche.Montag, pfingstsonntag, new System.DateTime(), DefaultData.FeierFarbe1, true, 2000, 2000, true, true);
            // FixedDate entries take no reference and no offset; among them only the month and day
            // of the DateTime change.
            Feiertag mariaHimmelfahrt = new Feiertag("Mariä Himmelfahrt", HolidayType.FixedDate, 0, 0, CalendarCalc.TagDerWoche.Montag, null, new System.DateTime(2000, 8, 15), DefaultData.FeierFarbe2, true, 2000, 2000, false, true);
            Feiertag allerheiligen = new Feiertag("Allerheiligen", HolidayType.FixedDate, 0, 0, CalendarCalc.TagDerWoche.Montag, null, new System.DateTime(2000, 11, 1), DefaultData.FeierFarbe1, true, 2000, 2000, true, true);
            Feiertag allerSeelen = new Feiertag("Allerseelen", HolidayType.FixedDate, 0, 0, CalendarCalc.TagDerWoche.Montag, null, new System.DateTime(2000, 11, 2), DefaultData.FeierFarbe2, true, 2000, 2000, false, false);
            Feiertag heiligAbend = new Feiertag("Heiligabend", HolidayType.FixedDate, 0, 0, CalendarCalc.TagDerWoche.Montag, null, new System.DateTime(2000, 12, 24), DefaultData.FeierFarbe2, true, 2000, 2000, false, true);
            Feiertag weihnachten1 = new Feiertag("1. Weihnachtstag", HolidayType.FixedDate, 0, 0, CalendarCalc.TagDerWoche.Montag, null, new System.DateTime(2000, 12, 25), DefaultData.FeierFarbe1, true, 2000, 2000, true, true);
            Feiertag weihnachten2 = new Feiertag("2. Weihnachtstag", HolidayType.FixedDate, 0, 0, CalendarCalc.TagDerWoche.Montag, null, new System.DateTime(2000, 12, 26), DefaultData.FeierFarbe1, true, 2000, 2000, true, true);
            // This group counts Sundays backwards from weihnachten1, with Sonntag as the weekday.
            // For example, 1. Advent uses count 4: in a year where 25 December is a Wednesday, the
            // Sundays before it are the 22nd, 15th, 8th and 1st, so the fourth one is 1 December.
            Feiertag volkstrauertag = new Feiertag("Volkstrauertag", HolidayType.WeekdayBeforeHoliday, 6, 0, CalendarCalc.TagDerWoche.Sonntag, weihnachten1, new System.DateTime(), DefaultData.FeierFarbe2, true, 2000, 2000, false, false);
            Feiertag totenSonntag = new Feiertag("Totensonntag", HolidayType.WeekdayBeforeHoliday, 5, 0, CalendarCalc.TagDerWoche.Sonntag, weihnachten1, new System.DateTime(), DefaultData.FeierFarbe2, true, 2000, 2000, false, false);
            Feiertag advent1 = new Feiertag("1. Advent", HolidayType.WeekdayBeforeHoliday, 4, 0, CalendarCalc.TagDerWoche.Sonntag, weihnachten1, new System.DateTime(), DefaultData.FeierFarbe2, true, 2000, 2000, false, false);
            Feiertag advent2 = new Feiertag("2. Advent", HolidayType.WeekdayBeforeHoliday, 3, 0, CalendarCalc.TagDerWoche.Sonntag, weihnachten1, new System.DateTime(), DefaultData.FeierFarbe2, true, 2000, 2000, false, false);
            Feiertag advent3 = new Feiertag("3. Advent", HolidayType.WeekdayBeforeHoliday, 2, 0, CalendarCalc.TagDerWoche.Sonntag, weihnachten1, new System.DateTime(), DefaultData.FeierFarbe2, true, 2000, 2000, false, false);
            Feiertag advent4 = new Feiertag("4. Advent", HolidayType.WeekdayBeforeHoliday, 1, 0, CalendarCalc.TagDerWoche.Sonntag, weihnachten1, new System.DateTime(), DefaultData.FeierFarbe2, true, 2000, 2000, false, false);
            // Counting 11 days back from advent1, which is always a Sunday, gives a Wednesday,
            // matching the Mittwoch passed here. Because it references advent1, this entry has to
            // come after the Advent entries.
            Feiertag bettag = new Feiertag("Buß- und Bettag", HolidayType.DaysBeforeHoliday, 11, 0, CalendarCalc.TagDerWoche.Mittwoch, advent1, new System.DateTime(), DefaultData.FeierFarbe2, true, 2000, 2000, false, false);
            Feiertag silvester = new Feiertag("Sylvester", HolidayType.FixedDate, 0, 0, CalendarCalc.TagDerWoche.Montag, null, new System.DateTime(2000, 12, 31), DefaultData.FeierFarbe2, true, 2000, 2000, false, true);
            Feiertag neujahr = new Feiertag("Neujahr", HolidayType.FixedDate, 0, 0, CalendarCalc.TagDerWoche.Montag, null, new System.DateTime(2000, 1, 1), DefaultData.FeierFarbe1, true, 2000, 2000, true, true);
            Feiertag dreiKoenige = new Feiertag("Heilige drei Könige", HolidayType.FixedDate, 0, 0, CalendarCalc.TagDerWoche.Montag, null, new System.DateTime(2000, 1, 6), DefaultData.FeierFarbe2, true, 2000, 2000, false, true);
            Feiertag valentinstag = new Feiertag("Valentinstag", HolidayType.FixedDate, 0, 0, CalendarCalc.TagDerWoche.Montag, null, new System.DateTime(2000, 2, 14), DefaultData.FeierFarbe2, true, 2000, 2000, false, false);
            // The carnival entries count back from Easter Sunday: 52 days gives a Thursday, 48
            // days a Monday and 46 days a Wednesday.
            Feiertag weiberfastnacht = new Feiertag("Weiberfastnacht", HolidayType.DaysBeforeHoliday, 52, 0, CalendarCalc.TagDerWoche.Montag, oSunday, new System.DateTime(), DefaultData.FeierFarbe2, true, 2000, 2000, false, false);
            Feiertag rosenmontag = new Feiertag("Rosenmontag", HolidayType.DaysBeforeHoliday, 48, 0, CalendarCalc.TagDerWoche.Montag, oSunday, new System.DateTime(), DefaultData.FeierFarbe2, true, 2000, 2000, false, true);
            // Aschermittwoch and Tag der dt. Einheit are the only entries that pass false as the
            // ninth argument and a year pair other than 2000 and 2000. For Tag der dt. Einheit the
            // first year is 1990.
            Feiertag aschermittwoch = new Feiertag("Aschermittwoch", HolidayType.DaysBeforeHoliday, 46, 0, CalendarCalc.TagDerWoche.Montag, oSunday, new System.DateTime(), DefaultData.FeierFarbe2, false, 1889, 9998, false, true);
            Feiertag maifeiertag = new Feiertag("Maifeiertag", HolidayType.FixedDate, 0, 0, CalendarCalc.TagDerWoche.Montag, null, new System.DateTime(2000, 5, 1), DefaultData.FeierFarbe1, true, 2000, 2000, true, true);
            // Muttertag has no reference. It uses WeekdayInMonth with count 2, month 5 and
            // Sonntag, which is the second Sunday of May; in May 2024 that falls on the 12th.
            Feiertag muttertag = new Feiertag("Muttertag", HolidayType.WeekdayInMonth, 2, 05, CalendarCalc.TagDerWoche.Sonntag, null, new System.DateTime(), DefaultData.FeierFarbe1, true, 2000, 2000, false, true);
            Feiertag tagDerDeutschenEinheit = new Feiertag("Tag der dt. Einheit", HolidayType.FixedDate, 0, 0, CalendarCalc.TagDerWoche.Montag, null, new System.DateTime(2000, 10, 3), DefaultData.FeierFarbe1, false, 1990, 9998, true, true);
            Feiertag reformation = new Feiertag("Reformationstag", HolidayType.FixedDate, 0, 0, CalendarCalc.TagDerWoche.Montag, null, new System.DateTime(2000, 10, 31), DefaultData.FeierFarbe2, true, 2000, 2000, false, false);

            // All 33 created entries are added in one call. They are held in this order, which is
            // not the order in which they were created.
            DataContainer.Instance.Feiertage.AddRange(new[]
            {
                palmsonntag,
                gruendonnerstag, 
                karFreitag,
                oSunday,                
                oMonday,
                christiHimmelfahrt,
                pfingstsonntag,
                pfingstmontag,
                fronleichnam,
                mariaHimmelfahrt,
                allerheiligen,
                allerSeelen,
                bettag,
                volkstrauertag,
                totenSonntag,
                advent1,
                advent2,
                advent3,
                advent4,
                heiligAbend,
                weihnachten1,
                weihnachten2,
                silvester,
                neujahr,
                dreiKoenige,
                valentinstag,
                weiberfastnacht,
                rosenmontag,
                aschermittwoch,
                maifeiertag,
                muttertag,
                tagDerDeutschenEinheit,
                reformation
            });

            __logger.Debug("Die Standardfeiertage sind erstellt.");

        }

        /// <summary>
        /// Erstellt Standardwerte für besondere Tage (Zeitumstellung)
        /// </summary>
        internal static void CreateDefaultSpecialDays()
        {
            // Same reset pattern as for the holidays: existing special days are discarded before
            // the two defaults are added.
            DataContainer.Instance.SpecialDays.Clear();

            __logger.Debug("Standardwerte für besondere Tage werden erstellt");

            // LastWeekdayInMonth with month 3 and Sonntag gives the last Sunday of March, and the
            // second entry uses month 10, the last Sunday of October; in 2024 those were 31 March
            // and 27 October. Both use their own inline colour, RGB 48,96,160, not the holiday
            // colours.
            SpecialDay beginnSommerzeit = new SpecialDay("Beginn der Sommerzeit", HolidayType.LastWeekdayInMonth, 1, 3, CalendarCalc.TagDerWoche.Sonntag, null, new System.DateTime(), Color.FromArgb(48, 96, 160), true, 2000, 2000, false, true);
            SpecialDay beginnWinterzeit = new SpecialDay("Beginn der Winterzeit", HolidayType.LastWeekdayInMonth, 1, 10, CalendarCalc.TagDerWoche.Sonntag, null, new System.DateTime(), Color.FromArgb(48, 96, 160), true, 2000, 2000, false, true);

            DataContainer.Instance.SpecialDays.Add(beginnSommerzeit);
            DataContainer.Instance.SpecialDays.Add(beginnWinterzeit);

            __logger.Debug("Standardwerte für besondere Tage sind erstellt");
        }


    }


}
