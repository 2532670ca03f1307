/*
 * Checks a Farbe's validity span, the rules on its two parent links SuperItem and
 * GoogleSuperFarbe, and the calendar helpers for weekday and week number. Bounded builds a colour
 * limited to a start and an end date, so tests can probe the edge days. The validity tests check
 * single moments as well as spans. The hierarchy tests show that a refused parent assignment
 * throws and leaves the link null.
 */
using System;
using Xunit;
using Zeitplaner.Business;
using Zeitplaner.Business.CalendarCalc;

namespace Zeitplaner.Tests
{
    public class ColoursTests
    {
        private static Farbe Bounded(string name, DateTime start, DateTime end)
        {
            // ValidInfinite is set to false so that the end date counts.
            return new Farbe(name) { StartDate = start, EndDate = end, ValidInfinite = false };
        }

        [Fact]
        public void ValidityIncludesBothEdgesOfTheSpan()
        {
            Farbe f = Bounded("März", new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));

            // Times late on the first and the last day still count, so validity is compared by
            // whole days.
            Assert.True(f.IsValid(new DateTime(2024, 3, 1, 23, 59, 0)));
            Assert.True(f.IsValid(new DateTime(2024, 3, 31, 23, 59, 0)));
            Assert.False(f.IsValid(new DateTime(2024, 2, 29)));
            Assert.False(f.IsValid(new DateTime(2024, 4, 1)));

            // The two-date IsValid needs the whole span inside. Starting on 29 February or ending
            // on 1 April is one day outside and fails.
            Assert.True(f.IsValid(new DateTime(2024, 3, 1), new DateTime(2024, 3, 31)));
            Assert.False(f.IsValid(new DateTime(2024, 2, 29), new DateTime(2024, 3, 31)));
            Assert.False(f.IsValid(new DateTime(2024, 3, 1), new DateTime(2024, 4, 1)));

            // teilweise gültig: die Spanne berührt den Gültigkeitsbereich an einem Randtag
            Assert.True(f.IsPartialValid(new DateTime(2024, 2, 1), new DateTime(2024, 3, 1)));
            // IsPartialValid needs only one shared day. A span ending on 1 March or starting on 31
            // March counts, while all of February or all of April does not.
            Assert.True(f.IsPartialValid(new DateTime(2024, 3, 31), new DateTime(2024, 4, 30)));
            Assert.False(f.IsPartialValid(new DateTime(2024, 2, 1), new DateTime(2024, 2, 29)));
            Assert.False(f.IsPartialValid(new DateTime(2024, 4, 1), new DateTime(2024, 4, 30)));
        }

        [Fact]
        public void ValidInfiniteIgnoresEndDateButNotStartDate()
        {
            Farbe f = Bounded("ab März", new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));
            // Setting ValidInfinite after construction opens the end: 2030 and a span up to
            // DateTime.MaxValue are valid. 29 February, before the start, still is not.
            f.ValidInfinite = true;

            Assert.True(f.IsValid(new DateTime(2030, 1, 1)));
            Assert.True(f.IsValid(new DateTime(2024, 3, 1), DateTime.MaxValue));
            Assert.False(f.IsValid(new DateTime(2024, 2, 29)));
            Assert.True(f.IsPartialValid(new DateTime(2024, 2, 1), new DateTime(2024, 3, 1)));
            Assert.False(f.IsPartialValid(new DateTime(2024, 2, 1), new DateTime(2024, 2, 29)));
        }

        [Fact]
        public void HierarchyThatMakesACircleThrows()
        {
            Farbe a = new Farbe("a"), b = new Farbe("b"), c = new Farbe("c");
            b.SuperItem = a;
            c.SuperItem = b;
            // Both a circle through c and a direct self-reference throw, and after the throws a's
            // parent is still null.
            Assert.Throws<HierarchyCircularReferenceException>(() => a.SuperItem = c);
            Assert.Throws<HierarchyCircularReferenceException>(() => a.SuperItem = a);
            Assert.Null(a.SuperItem);

            Farbe g1 = new Farbe("g1"), g2 = new Farbe("g2"), g3 = new Farbe("g3");
            g2.GoogleSuperFarbe = g1;
            g3.GoogleSuperFarbe = g2;
            // GoogleSuperFarbe keeps the same circle rule as SuperItem, checked in its own chain.
            Assert.Throws<HierarchyCircularReferenceException>(() => g1.GoogleSuperFarbe = g3);
            Assert.Throws<HierarchyCircularReferenceException>(() => g1.GoogleSuperFarbe = g1);
            Assert.Null(g1.GoogleSuperFarbe);
        }

        [Fact]
        public void ChildOutsideItsParentsValidityThrows()
        {
            Farbe parent = Bounded("Eltern", new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            Farbe inside = Bounded("innen", new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            Farbe tooLate = Bounded("zu spät", new DateTime(2024, 6, 1), new DateTime(2025, 1, 1));
            Farbe tooEarly = Bounded("zu früh", new DateTime(2023, 12, 31), new DateTime(2024, 6, 1));
            // This colour is set up with only a start date and no end. It is refused as a child of
            // the parent that ends in 2024, just like the two bounded misfits.
            Farbe infinite = new Farbe("unbegrenzt") { StartDate = new DateTime(2024, 6, 1) };

            // A child whose span equals the parent's is accepted on both links.
            inside.SuperItem = parent;
            inside.GoogleSuperFarbe = parent;
            Assert.Same(parent, inside.SuperItem);
            Assert.Same(parent, inside.GoogleSuperFarbe);

            // tooLate ends one day after the parent and tooEarly starts one day before, so even a
            // one-day overreach is refused on both links. Each failed assignment leaves the link
            // null.
            foreach (Farbe child in new[] { tooLate, tooEarly, infinite })
            {
                Assert.Throws<HierarchyDateSpanException>(() => child.SuperItem = parent);
                Assert.Throws<HierarchyDateSpanException>(() => child.GoogleSuperFarbe = parent);
                Assert.Null(child.SuperItem);
                Assert.Null(child.GoogleSuperFarbe);
            }
        }

        [Theory]
        [InlineData(2024, 1, 7, 6)]   // Sonntag
        public void WochentagCountsFromMondayZero(int year, int month, int day, int expected)
        {
            // 7 January 2024 is a Sunday, which is 6 when Monday is 0. The day, month, year
            // overload must give the same result.
            Assert.Equal(expected, Kalender.Wochentag(new DateTime(year, month, day)));
            Assert.Equal(expected, Kalender.Wochentag(day, month, year));
        }

        [Theory]
        [InlineData(2024, 12, 30, 1)]  // Montag der Woche mit dem 2.1.2025: schon Woche 1 von 2025
        public void KWFollowsIsoAtTheYearEdge(int year, int month, int day, int expected)
        {
            // Under ISO 8601 a week belongs to the year that holds its Thursday, so a date in late
            // December can be in week 1.
            Assert.Equal(expected, Kalender.KW(new DateTime(year, month, day)));
        }
    }
}
