using System;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Ein Datum, z.B. der Tag unter der Maus; DateTime.MaxValue heißt kein Tag.
    /// </summary>
    public class DateEventArgs : EventArgs
    {
        public DateEventArgs(DateTime date)
        {
            Date = date;
        }

        public DateTime Date { get; private set; }
    }

    /// <summary>
    /// Der angezeigte Zeitraum von Start bis Ende.
    /// </summary>
    public class DateSpanEventArgs : EventArgs
    {
        public DateSpanEventArgs(DateTime start, DateTime ende)
        {
            Start = start;
            Ende = ende;
        }

        public DateTime Start { get; private set; }
        public DateTime Ende { get; private set; }
    }

    /// <summary>
    /// Zeitraumfilter der Datenlisten: IsValidInfinite zeigt alles, PartialValid lässt auch
    /// Einträge durch, die den Zeitraum nur überlappen.
    /// </summary>
    public class DateSpanValidEventArgs : EventArgs
    {
        public DateSpanValidEventArgs(bool isValidInfinite, bool partialValid, DateTime start, DateTime ende)
        {
            IsValidInfinite = isValidInfinite;
            PartialValid = partialValid;
            Start = start;
            Ende = ende;
        }

        public bool IsValidInfinite { get; private set; }
        public bool PartialValid { get; private set; }
        public DateTime Start { get; private set; }
        public DateTime Ende { get; private set; }
    }

    public class YearEventArgs : EventArgs
    {
        public YearEventArgs(int year)
        {
            Year = year;
        }

        public int Year { get; private set; }
    }
}
