// Stands in for Outlook (Microsoft.Office.Interop.Outlook): the recurrence pattern of a series and
// its exceptions (occurrences changed and saved on their own).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    public class RecurrencePattern
    {
        private readonly AppointmentItem _serie;
        private readonly List<Exception> _ausnahmen = new List<Exception>();
        private DateTime _patternEndDate = OutlookStore.KeinDatum;

        internal RecurrencePattern(AppointmentItem serie)
        {
            _serie = serie;
            RecurrenceType = OlRecurrenceType.olRecursWeekly;
            Interval = 1;
            PatternStartDate = serie.Start;
            NoEndDate = true;
        }

        public OlRecurrenceType RecurrenceType { get; set; }

        /// <summary>
        /// Every Interval days, weeks, months or years.
        /// </summary>
        public int Interval { get; set; }

        private DateTime _patternStartDate;

        /// <summary>
        /// Day of the first occurrence (date only).
        /// </summary>
        public DateTime PatternStartDate
        {
            get { return _patternStartDate; }
            set { _patternStartDate = value.Date; }
        }

        /// <summary>
        /// Day of the last occurrence (date only); setting it ends the series there.
        /// </summary>
        public DateTime PatternEndDate
        {
            get { return _patternEndDate; }
            set
            {
                _patternEndDate = value.Date;
                NoEndDate = false;
            }
        }

        public bool NoEndDate { get; set; }

        public IEnumerable<Exception> Exceptions
        {
            get { return _ausnahmen.AsReadOnly(); }
        }

        /// <summary>
        /// The occurrence starting at StartDate (day and time of day). As Outlook, it throws for a
        /// start the pattern does not produce and for an occurrence that became an exception.
        /// </summary>
        public AppointmentItem GetOccurrence(DateTime StartDate)
        {
            if (!Produces(StartDate) || _ausnahmen.Exists(a => a.OriginalDate == StartDate))
                throw new COMException("Das Vorkommen der Serie wurde nicht gefunden.");
            return _serie.CreateOccurrence(StartDate);
        }

        internal void SetException(DateTime originalDate, AppointmentItem vorkommen)
        {
            _ausnahmen.RemoveAll(a => a.OriginalDate == originalDate);
            _ausnahmen.Add(new Exception(originalDate, vorkommen));
        }

        private bool Produces(DateTime start)
        {
            DateTime tag = start.Date;
            DateTime erster = PatternStartDate;
            if (start.Hour != _serie.Start.Hour || start.Minute != _serie.Start.Minute || start.Second != 0 ||
                tag < erster || (!NoEndDate && tag > PatternEndDate))
                return false;

            int tageImMonat = DateTime.DaysInMonth(tag.Year, tag.Month);
            int jahre = tag.Year - erster.Year;
            switch (RecurrenceType)
            {
                case OlRecurrenceType.olRecursDaily:
                    return (tag - erster).Days % Interval == 0;
                case OlRecurrenceType.olRecursWeekly:
                    return tag.DayOfWeek == erster.DayOfWeek && (tag - erster).Days / 7 % Interval == 0;
                case OlRecurrenceType.olRecursMonthly:
                    return (jahre * 12 + tag.Month - erster.Month) % Interval == 0 && tag.Day == Math.Min(erster.Day, tageImMonat);
                case OlRecurrenceType.olRecursYearly:
                    return tag.Month == erster.Month && tag.Day == Math.Min(erster.Day, tageImMonat) && jahre % Interval == 0;
                case OlRecurrenceType.olRecursYearNth:
                    // derselbe n-te Wochentag im Monat des ersten Vorkommens
                    return tag.Month == erster.Month && tag.DayOfWeek == erster.DayOfWeek &&
                        (tag.Day - 1) / 7 == (erster.Day - 1) / 7 && jahre % Interval == 0;
                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// An occurrence of a series that was changed and saved on its own. The stand-in has no way to
    /// delete an occurrence, so Deleted is false.
    /// </summary>
    public class Exception
    {
        internal Exception(DateTime originalDate, AppointmentItem appointmentItem)
        {
            OriginalDate = originalDate;
            AppointmentItem = appointmentItem;
        }

        internal DateTime OriginalDate { get; private set; }

        public bool Deleted { get; private set; }

        public AppointmentItem AppointmentItem { get; private set; }
    }
}
