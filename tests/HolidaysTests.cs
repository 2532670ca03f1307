/*
 * Checks the dates that Feiertag.FeiertagsDatum computes for each kind of rule: Easter Sunday, day
 * offsets from a reference holiday, the nth weekday of a month or around a reference day, the
 * season starts, and the start and end year limits. A year in which no matching day exists yields
 * DateTime.MaxValue.
 */
using System;
using System.Drawing;
using Xunit;
using Zeitplaner.Business;
using Zeitplaner.Business.CalendarCalc;

namespace Zeitplaner.Tests
{
    public class HolidaysTests
    {
        private static Feiertag Tag(HolidayType art, int anzahl = 1, int monat = 1, TagDerWoche wochentag = TagDerWoche.Montag,
            Feiertag bezug = null, DateTime datum = default(DateTime))
        {
            // Name, colour and the trailing arguments are fixed; only the rule kind, count, month,
            // weekday, reference and date vary from test to test.
            return new Feiertag("t", art, anzahl, monat, wochentag, bezug, datum, Color.White, true, 2000, 2000, false, true);
        }

        [Theory]
        [InlineData(2024, 3, 31)]
        public void EasterSunday(int jahr, int monat, int tag)
        {
            // In 2024 Easter Sunday falls on 31 March.
            Assert.Equal(new DateTime(jahr, monat, tag), Tag(HolidayType.EasterSunday).FeiertagsDatum(jahr));
        }

        /// <summary>
        /// Counted from Easter on 31 March 2024: 39 days after gives 9 May, and 2 days before gives
        /// 29 March.
        /// </summary>
        [Theory]
        [InlineData(HolidayType.NDaysAfterHolidayx, 39, 5, 9)]   // Christi Himmelfahrt
        [InlineData(HolidayType.NDaysBeforeHolidayx, 2, 3, 29)]  // Karfreitag
        public void DaysBeforeOrAfterEaster(HolidayType art, int anzahl, int monat, int tag)
        {
            Feiertag ostern = Tag(HolidayType.EasterSunday);
            Assert.Equal(new DateTime(2024, monat, tag), Tag(art, anzahl, bezug: ostern).FeiertagsDatum(2024));
        }

        /// <summary>
        /// The 4th Thursday of November 2024 is the 28th; the 1st Monday counted from the end of
        /// May 2024 is the 27th.
        /// </summary>
        [Theory]
        [InlineData(HolidayType.NthFirstWeekDayInMonth, 4, 11, TagDerWoche.Donnerstag, 28)]
        [InlineData(HolidayType.NthLastWeekDayInMonth, 1, 5, TagDerWoche.Montag, 27)]
        public void NthWeekdayInMonth(HolidayType art, int anzahl, int monat, TagDerWoche wochentag, int tag)
        {
            Assert.Equal(new DateTime(2024, monat, tag), Tag(art, anzahl, monat, wochentag).FeiertagsDatum(2024));
        }

        /// <summary>
        /// A fifth Monday is asked for where only four exist; the result is MaxValue and does not
        /// spill into March.
        /// </summary>
        [Fact]
        public void NthWeekdayMissingInMonthGivesNone()
        {
            // Februar 2024 hat nur vier Montage
            Assert.Equal(DateTime.MaxValue, Tag(HolidayType.NthFirstWeekDayInMonth, 5, 2, TagDerWoche.Montag).FeiertagsDatum(2024));
        }

        [Theory]
        // 23.11.2022 ist selbst ein Mittwoch: gemeint ist der davor
        [InlineData(HolidayType.NthWeekdayBeforeHolidayx, 1, TagDerWoche.Mittwoch, 11, 23, 2022, "2022-11-16")]
        [InlineData(HolidayType.NthWeekdayAfterHolidayx, 2, TagDerWoche.Sonntag, 12, 25, 2022, "2023-01-08")]
        public void NthWeekdayBeforeOrAfterHoliday(HolidayType art, int anzahl, TagDerWoche wochentag, int bezugMonat, int bezugTag, int jahr, string erwartet)
        {
            // Only month and day of the reference's fixed date matter, since its year 2000 differs
            // from the year asked for.
            Feiertag bezug = Tag(HolidayType.FixDate, datum: new DateTime(2000, bezugMonat, bezugTag));
            // 25 Dec 2022 is itself a Sunday and does not count, so the 2nd Sunday after it is 8
            // Jan 2023, in the following year.
            Assert.Equal(DateTime.Parse(erwartet), Tag(art, anzahl, wochentag: wochentag, bezug: bezug).FeiertagsDatum(jahr));
        }

        [Fact]
        public void NoDateOutsideStartjahrToEndjahr()
        {
            Feiertag einheit = new Feiertag("Tag der dt. Einheit", HolidayType.FixDate, 0, 0, TagDerWoche.Montag, null,
                new DateTime(2000, 10, 3), Color.White, false, 1990, 9998, true, true);

            // The years 1990 to 9998 are inside the limit; 1989 and 9999 fall outside it and give
            // MaxValue.
            Assert.Equal(DateTime.MaxValue, einheit.FeiertagsDatum(1989));
            Assert.Equal(new DateTime(1990, 10, 3), einheit.FeiertagsDatum(1990));
            Assert.Equal(DateTime.MaxValue, einheit.FeiertagsDatum(9999));

            // ein Tag, der davon abhängt, hat dann auch keins
            Assert.Equal(DateTime.MaxValue, Tag(HolidayType.NDaysAfterHolidayx, 1, bezug: einheit).FeiertagsDatum(1989));

            // Unbegrenzt lifts the year limit, so 1989 gets a date again.
            einheit.Unbegrenzt = true;
            Assert.Equal(new DateTime(1989, 10, 3), einheit.FeiertagsDatum(1989));
        }

        // Zeitpunkte fern von Mitternacht UTC, so dass der Tag in jeder üblichen Zeitzone gleich ist
        [Theory]
        [InlineData(HolidayType.SpringStart, 2025, 3, 20)]
        [InlineData(HolidayType.SummerStart, 2023, 6, 21)]
        [InlineData(HolidayType.AutumnStart, 2024, 9, 22)]
        [InlineData(HolidayType.WinterStart, 2024, 12, 21)]
        public void SeasonStart(HolidayType art, int jahr, int monat, int tag)
        {
            // The expected date is only the calendar day of the season's start in that year.
            Assert.Equal(new DateTime(jahr, monat, tag), Tag(art).FeiertagsDatum(jahr));
        }
    }
}
