using System;
using System.Collections.Generic;
using Zeitplaner.Business;
using Zeitplaner.Business.Adressen;
using Zeitplaner.Data;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Texte zu einem Tag (Feiertage, Geburtstage, ...) aus dem DataContainer, gemeinsam für
    /// DayRichTextField und JahresWandKalender. Jede Methode gibt die Namen mit ", " verbunden
    /// zurück, oder "" wenn es keine gibt.
    /// </summary>
    internal static class TagesTexte
    {
        /// <summary>
        /// Feiertage und Sondertage, die auf date fallen (auch die nicht angezeigten).
        /// </summary>
        public static string FeiertagsNamen(DateTime date)
        {
            List<string> namen = new List<string>();
            foreach (Feiertag f in DataContainer.Instance.Feiertage)
            {
                if (f.IsFeiertag(date)) namen.Add(f.Name);
            }
            foreach (Feiertag f in DataContainer.Instance.SpecialDays)
            {
                if (f.IsFeiertag(date)) namen.Add(f.Name);
            }
            return string.Join(", ", namen);
        }

        public static string GeburtstagsNamen(DateTime date)
        {
            List<string> namen = new List<string>();
            foreach (Person p in DataContainer.Instance.Persons.CloneListForThreadSafeReadOperations())
            {
                if (p.BirthDateExists && IsJahrestag(p.BirthDate, date)) namen.Add(p.ToString());
            }
            return string.Join(", ", namen);
        }

        public static string NamenstagsNamen(DateTime date)
        {
            List<string> namen = new List<string>();
            foreach (Person p in DataContainer.Instance.Persons.CloneListForThreadSafeReadOperations())
            {
                if (p.NameDate != Person.NoDate && p.NameDate.Month == date.Month && p.NameDate.Day == date.Day)
                    namen.Add(p.ToString());
            }
            return string.Join(", ", namen);
        }

        public static string TodestagsNamen(DateTime date)
        {
            List<string> namen = new List<string>();
            foreach (Person p in DataContainer.Instance.Persons.CloneListForThreadSafeReadOperations())
            {
                if (p.DeathDate != DateTime.MaxValue && IsJahrestag(p.DeathDate, date)) namen.Add(p.ToString());
            }
            return string.Join(", ", namen);
        }

        /// <summary>
        /// Jahrestage wie AnniversaryList.HasSomeoneAnniversary: ab StartDate, bis EndDate.
        /// </summary>
        public static string JahrestagsNamen(DateTime date)
        {
            List<string> namen = new List<string>();
            foreach (Anniversary a in DataContainer.Instance.Anniversaries.CloneListForThreadSafeReadOperations())
            {
                if (a.StartDate != Anniversary.NoDate && IsJahrestag(a.StartDate, date)
                    && (a.EndDate == Anniversary.NoDate || date.Date <= a.EndDate.Date))
                    namen.Add(a.Name);
            }
            return string.Join(", ", namen);
        }

        /// <summary>
        /// Namen aus dem Namenstagskalender (DataContainer.Namenstage) für Tag und Monat von date.
        /// </summary>
        public static string NamenstagskalenderNamen(DateTime date)
        {
            List<string> namen = new List<string>();
            foreach (Namenstag n in DataContainer.Instance.Namenstage.CloneListForThreadSafeReadOperations())
            {
                if (n.Date.Month == date.Month && n.Date.Day == date.Day)
                {
                    foreach (NamenstagsPerson p in n.Persons) namen.Add(p.FullName);
                }
            }
            return string.Join(", ", namen);
        }

        /// <summary>
        /// Die Einträge des Tages; ein Tag ohne Daten gibt null.
        /// </summary>
        public static KalenderTag Tag(DateTime date)
        {
            int nr = Business.CalendarCalc.Kalender.KalenderTagesNr(date);
            KalenderTag tag;
            return DataContainer.Instance.Tage.TryGetValue(nr, out tag) ? tag : null;
        }

        /// <summary>
        /// Gleicher Tag und Monat wie since, und nicht vor since.
        /// </summary>
        private static bool IsJahrestag(DateTime since, DateTime date)
        {
            return since.Month == date.Month && since.Day == date.Day && since.Date <= date.Date;
        }
    }
}
