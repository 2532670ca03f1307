using System;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Ein Mondauf- oder -untergang; IsOriginDate: aus der Berechnung für den angefragten Tag selbst
    /// </summary>
    public class MoonTimes
    {
        public MoonTimes(DateTime dateTime, bool rise, bool isOriginDate)
        {
            DateTime = dateTime;
            Rise = rise;
            IsOriginDate = isOriginDate;
        }

        public DateTime DateTime { get; private set; }
        public bool Rise { get; private set; }
        public bool IsOriginDate { get; private set; }
    }
}
