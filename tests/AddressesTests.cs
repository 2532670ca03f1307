/*
 * Checks the day lookups of the address book lists: birthdays, name days and death days in a
 * PersonList, and anniversaries in an AnniversaryList, each matched by month and day. It also
 * checks finding a person by e-mail address. Entries without any dates sit in both lists to show
 * that they never count as a match.
 */
using System;
using Xunit;
using Zeitplaner.Business.Adressen;

namespace Zeitplaner.Tests
{
    public class AddressesTests
    {
        [Fact]
        public void PersonAndAnniversaryDaysRecurYearlyFromTheirDate()
        {
            PersonList persons = new PersonList();
            Person p = new Person { BirthDate = new DateTime(1980, 5, 17), NameDate = new DateTime(2000, 7, 26), DeathDate = new DateTime(2020, 3, 2) };
            persons.Add(p);
            persons.Add(new Person()); // ohne Daten: kein Tag

            // Birthdays recur from the birth year on. 17 May 1979 is before 1980 and gives false,
            // and Person.NoDate matches nobody, not even the person without dates.
            Assert.True(persons.HasSomeoneBirthDay(new DateTime(2024, 5, 17)));
            Assert.False(persons.HasSomeoneBirthDay(new DateTime(2024, 5, 18)));
            Assert.False(persons.HasSomeoneBirthDay(new DateTime(1979, 5, 17)));
            Assert.False(persons.HasSomeoneBirthDay(Person.NoDate));

            // The name date lies in 2000, yet 26 July 1990 matches, so name days are not bounded
            // by their year.
            Assert.True(persons.HasSomeoneNameDay(new DateTime(1990, 7, 26)));
            Assert.False(persons.HasSomeoneNameDay(new DateTime(1990, 7, 27)));

            // A death day counts on the date itself and in every later year, but not in 2019,
            // which is before the death.
            Assert.True(persons.IsSomeOnesDeathDay(new DateTime(2020, 3, 2)));
            Assert.True(persons.IsSomeOnesDeathDay(new DateTime(2025, 3, 2)));
            Assert.False(persons.IsSomeOnesDeathDay(new DateTime(2019, 3, 2)));
            Assert.False(persons.IsSomeOnesDeathDay(new DateTime(2025, 12, 31)));

            AnniversaryList anniversaries = new AnniversaryList();
            anniversaries.Add(new Anniversary { StartDate = new DateTime(2001, 9, 8), EndDate = new DateTime(2010, 1, 1) });
            anniversaries.Add(new Anniversary { StartDate = new DateTime(2005, 4, 1) });
            anniversaries.Add(new Anniversary { StartDate = new DateTime(2006, 6, 6), EndDate = Anniversary.NoDate });
            anniversaries.Add(new Anniversary()); // ohne Datum: kein Jahrestag

            // The first anniversary runs from 2001 to 1 January 2010. 8 September 2009 is inside,
            // 8 September 2010 is after the end date, and 2000 is before the start.
            Assert.True(anniversaries.HasSomeoneAnniversary(new DateTime(2009, 9, 8)));
            Assert.False(anniversaries.HasSomeoneAnniversary(new DateTime(2010, 9, 8)));
            Assert.False(anniversaries.HasSomeoneAnniversary(new DateTime(2000, 9, 8)));
            // With no end date, or with Anniversary.NoDate as the end, an anniversary keeps
            // recurring, so 2030 still matches. 1 January is only the first one's end date, and
            // that is not an anniversary day.
            Assert.True(anniversaries.HasSomeoneAnniversary(new DateTime(2030, 4, 1)));
            Assert.True(anniversaries.HasSomeoneAnniversary(new DateTime(2030, 6, 6)));
            Assert.False(anniversaries.HasSomeoneAnniversary(new DateTime(2030, 1, 1)));
        }

        [Fact]
        public void FindByEmailFindsTheOwnerIgnoringCaseAndMissesUnknownAddresses()
        {
            PersonList persons = new PersonList();
            Person anna = new Person { FirstName = "Anna" };
            anna.Emails.Add(new EmailAddress(anna) { MailAddress = "anna@example.org" });
            Person bert = new Person { FirstName = "Bert" };
            bert.Emails.Add(new EmailAddress(bert) { MailAddress = "bert@example.org" });
            bert.Emails.Add(new EmailAddress(bert) { MailAddress = "b.work@example.org" });
            persons.Add(anna);
            persons.Add(bert);

            // Bert's second address, given in different letter case, still finds Bert. So the
            // search covers every address of a person and ignores case.
            Assert.Same(bert, persons.FindByEmail("B.Work@Example.org"));
            Assert.Same(anna, persons.FindByEmail("anna@example.org"));
            Assert.Null(persons.FindByEmail("carl@example.org"));
        }
    }
}
