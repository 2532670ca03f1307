using System;

namespace Zeitplaner.Business.Adressen
{
    /// <summary>
    /// Alle Personen; Geburts-, Namens- und Todestage kehren jährlich wieder (Tag und Monat)
    /// </summary>
    public class PersonList : BaseList<Person>
    {
        /// <summary>
        /// true, wenn eine Person an diesem Tag Geburtstag hat (nicht vor ihrer Geburt)
        /// </summary>
        public bool HasSomeoneBirthDay(DateTime date)
        {
            lock (_lock)
            {
                return Exists(p => p.BirthDateExists && IsYearlyDay(p.BirthDate, date));
            }
        }

        /// <summary>
        /// true, wenn eine Person an diesem Tag Namenstag hat
        /// </summary>
        public bool HasSomeoneNameDay(DateTime date)
        {
            lock (_lock)
            {
                return Exists(p => p.NameDate != Person.NoDate && p.NameDate.Month == date.Month && p.NameDate.Day == date.Day);
            }
        }

        /// <summary>
        /// true, wenn dieser Tag der Todestag einer Person ist (ab dem Sterbejahr jedes Jahr)
        /// </summary>
        public bool IsSomeOnesDeathDay(DateTime date)
        {
            lock (_lock)
            {
                return Exists(p => p.DeathDate != DateTime.MaxValue && IsYearlyDay(p.DeathDate, date));
            }
        }

        /// <summary>
        /// die erste Person mit dieser E-Mail-Adresse (Groß-/Kleinschreibung egal), sonst null
        /// </summary>
        public Person FindByEmail(string email)
        {
            lock (_lock)
            {
                return Find(p => p.Emails.Exists(e => string.Equals(e.MailAddress, email, StringComparison.OrdinalIgnoreCase)));
            }
        }

        /// <summary>
        /// true, wenn date ein Jahrestag von since ist (gleicher Tag und Monat, nicht davor)
        /// </summary>
        internal static bool IsYearlyDay(DateTime since, DateTime date)
        {
            return since.Month == date.Month && since.Day == date.Day && since.Date <= date.Date;
        }
    }
}
