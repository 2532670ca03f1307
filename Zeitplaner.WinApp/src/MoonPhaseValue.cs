using System;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Eintrag der SortedMoonPhaseList, nach Date sortiert.
    /// </summary>
    public class MoonPhaseValue
    {
        public MoonPhaseValue(DateTime date)
        {
            Date = date;
        }

        public DateTime Date { get; private set; }
    }
}
