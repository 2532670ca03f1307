// Stand-in for Google's calendar server: keeps the events of each calendar id in memory for the life
// of the process and answers the requests of the stand-in CalendarService from them, as the server
// does: it sets Id (when empty), Status, Created and Updated, keeps a deleted event as "cancelled",
// filters by time, orders and pages the lists. Errors come as GoogleApiException with the server's
// HTTP status.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using Google.Apis.Calendar.v3.Data;

namespace Google.Apis.Calendar.v3
{
    /// <summary>
    /// The events of all calendars of this process, by calendar id.
    /// </summary>
    public static class CalendarServer
    {
        private const int DefaultMaxResults = 250;

        private static readonly object _lock = new object();
        private static readonly Dictionary<string, List<Event>> _calendars = new Dictionary<string, List<Event>>();

        /// <summary>
        /// Forgets the events of all calendars, e.g. between tests.
        /// </summary>
        public static void Reset()
        {
            lock (_lock)
            {
                _calendars.Clear();
            }
        }

        /// <summary>
        /// One page of the events that end after timeMin and start before timeMax, cancelled ones
        /// only with showDeleted. pageToken is the position of the page's first event.
        /// </summary>
        internal static Events List(string calendarId, DateTime? timeMin, DateTime? timeMax, bool showDeleted, bool orderByStart, int? maxResults, string pageToken)
        {
            lock (_lock)
            {
                var found = GetCalendar(calendarId).Where(e =>
                    (showDeleted || e.Status != "cancelled")
                    && (!timeMin.HasValue || When(e.End) > timeMin.Value)
                    && (!timeMax.HasValue || When(e.Start) < timeMax.Value));
                if (orderByStart)
                {
                    found = found.OrderBy(e => When(e.Start));
                }
                var all = found.ToList();

                int first = String.IsNullOrEmpty(pageToken) ? 0 : Int32.Parse(pageToken, CultureInfo.InvariantCulture);
                int next = first + (maxResults ?? DefaultMaxResults);
                return new Events
                {
                    Items = all.Skip(first).Take(next - first).Select(Copy).ToList(),
                    NextPageToken = next < all.Count ? next.ToString(CultureInfo.InvariantCulture) : null
                };
            }
        }

        internal static Event Insert(string calendarId, Event body)
        {
            CheckStartAndEnd(body);
            lock (_lock)
            {
                var calendar = GetCalendar(calendarId);
                var ev = Copy(body);
                if (String.IsNullOrEmpty(ev.Id))
                {
                    ev.Id = Guid.NewGuid().ToString("N");
                }
                if (calendar.Any(e => e.Id == ev.Id))
                {
                    throw Error(HttpStatusCode.Conflict, "The requested identifier already exists.");
                }
                ev.Status = ev.Status ?? "confirmed";
                ev.Created = DateTime.Now;
                ev.Updated = ev.Created;
                calendar.Add(ev);
                return Copy(ev);
            }
        }

        internal static Event Update(string calendarId, string eventId, Event body)
        {
            CheckStartAndEnd(body);
            lock (_lock)
            {
                var calendar = GetCalendar(calendarId);
                int index = IndexOf(calendar, eventId);
                var ev = Copy(body);
                ev.Id = eventId;
                ev.Status = ev.Status ?? "confirmed";
                ev.Created = calendar[index].Created;
                ev.Updated = DateTime.Now;
                calendar[index] = ev;
                return Copy(ev);
            }
        }

        /// <summary>
        /// The event stays stored as "cancelled"; deleting it again is refused (410 Gone).
        /// </summary>
        internal static void Delete(string calendarId, string eventId)
        {
            lock (_lock)
            {
                var calendar = GetCalendar(calendarId);
                var ev = calendar[IndexOf(calendar, eventId)];
                if (ev.Status == "cancelled")
                {
                    throw Error(HttpStatusCode.Gone, "Resource has been deleted");
                }
                ev.Status = "cancelled";
                ev.Updated = DateTime.Now;
            }
        }

        private static List<Event> GetCalendar(string calendarId)
        {
            List<Event> calendar;
            if (!_calendars.TryGetValue(calendarId, out calendar))
            {
                calendar = new List<Event>();
                _calendars.Add(calendarId, calendar);
            }
            return calendar;
        }

        private static int IndexOf(List<Event> calendar, string eventId)
        {
            int index = calendar.FindIndex(e => e.Id == eventId);
            if (index < 0)
            {
                throw Error(HttpStatusCode.NotFound, "Not Found");
            }
            return index;
        }

        private static void CheckStartAndEnd(Event ev)
        {
            if (When(ev.Start) == null || When(ev.End) == null)
            {
                throw Error(HttpStatusCode.BadRequest, "Missing start or end time.");
            }
        }

        /// <summary>
        /// The time of a start or end; an all-day date counts from its midnight.
        /// </summary>
        private static DateTime? When(EventDateTime edt)
        {
            if (edt == null)
            {
                return null;
            }
            if (edt.DateTime.HasValue)
            {
                return edt.DateTime;
            }
            if (edt.Date != null)
            {
                return DateTime.ParseExact(edt.Date, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            return null;
        }

        private static GoogleApiException Error(HttpStatusCode status, string message)
        {
            return new GoogleApiException("calendar", message) { HttpStatusCode = status };
        }

        /// <summary>
        /// Stored events are copies, so a client changes them only through Update.
        /// </summary>
        private static Event Copy(Event e)
        {
            return new Event
            {
                Id = e.Id,
                Status = e.Status,
                Summary = e.Summary,
                Description = e.Description,
                Location = e.Location,
                ColorId = e.ColorId,
                Visibility = e.Visibility,
                Created = e.Created,
                Updated = e.Updated,
                Start = Copy(e.Start),
                End = Copy(e.End),
                Attendees = e.Attendees?.Select(a => new EventAttendee { Email = a.Email }).ToList(),
                Reminders = e.Reminders == null ? null : new Event.RemindersData
                {
                    UseDefault = e.Reminders.UseDefault,
                    Overrides = e.Reminders.Overrides?.Select(r => new EventReminder { Method = r.Method, Minutes = r.Minutes }).ToList()
                },
                Creator = e.Creator == null ? null : new Event.CreatorData { DisplayName = e.Creator.DisplayName }
            };
        }

        private static EventDateTime Copy(EventDateTime edt)
        {
            return edt == null ? null : new EventDateTime { DateTime = edt.DateTime, Date = edt.Date, TimeZone = edt.TimeZone };
        }
    }
}
