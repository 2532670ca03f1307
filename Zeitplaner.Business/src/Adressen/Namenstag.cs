using System;
using System.Collections.Generic;

namespace Zeitplaner.Business.Adressen
{
    /// <summary>
    /// Die Namenstage eines Kalendertags (Jahr ohne Bedeutung)
    /// </summary>
    public class Namenstag : VersionableBaseItem
    {
        public Namenstag(DateTime date)
        {
            Date = date;
            Persons = new List<NamenstagsPerson>();
        }

        public DateTime Date { get; private set; }
        public List<NamenstagsPerson> Persons { get; private set; }

        /// <summary>
        /// gleich bei gleichem Tag: ein Tag steht nur einmal in der Jahresliste
        /// </summary>
        public override bool Equals(object obj)
        {
            Namenstag other = obj as Namenstag;
            return other != null && other.Date.Month == Date.Month && other.Date.Day == Date.Day;
        }

        public override int GetHashCode()
        {
            return Date.Month * 32 + Date.Day;
        }
    }

    /// <summary>
    /// Ein Name mit Namenstag
    /// </summary>
    public class NamenstagsPerson
    {
        public string FullName { get; set; }
        public string Birthyear { get; set; }
    }

    /// <summary>
    /// Die Namenstage aller 366 Tage des Jahres
    /// </summary>
    public class NamenstagsJahresListe : BaseList<Namenstag>
    {
    }
}
