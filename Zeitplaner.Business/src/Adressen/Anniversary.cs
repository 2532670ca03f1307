using System;
using System.Collections.Generic;

namespace Zeitplaner.Business.Adressen
{
    /// <summary>
    /// Jahrestag (z.B. Hochzeitstag) der Personen in Items, jährlich ab StartDate bis EndDate
    /// </summary>
    public class Anniversary : VersionableBaseItem
    {
        /// <summary>
        /// steht für "kein Datum"; ersetzt Daten vor 1753
        /// </summary>
        public static readonly DateTime NoDate = Person.NoDate;

        public Anniversary()
        {
            StartDate = NoDate;
            EndDate = DateTime.MaxValue;
            Items = new List<BaseAddressBookItem>();
        }

        public string Name { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// das Ereignis; Tag und Monat ergeben den Jahrestag
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// letzter Tag; DateTime.MaxValue oder NoDate: ohne Ende
        /// </summary>
        public DateTime EndDate { get; set; }

        public List<BaseAddressBookItem> Items { get; set; }
    }

    public class AnniversaryList : BaseList<Anniversary>
    {
        /// <summary>
        /// true, wenn an diesem Tag ein Jahrestag ist
        /// </summary>
        public bool HasSomeoneAnniversary(DateTime date)
        {
            lock (_lock)
            {
                return Exists(a => a.StartDate != Anniversary.NoDate
                    && PersonList.IsYearlyDay(a.StartDate, date)
                    && (a.EndDate == Anniversary.NoDate || date.Date <= a.EndDate.Date));
            }
        }
    }
}
