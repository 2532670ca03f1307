// Stand-in for Google's calendar client (Google.Apis.Calendar.v3.Data, Event and its parts): an event
// as the calendar API sends and receives it.
using System.Collections.Generic;

namespace Google.Apis.Calendar.v3.Data
{
    /// <summary>
    /// A calendar event.
    /// </summary>
    public class Event
    {
        /// <summary>Set by the server on insert when empty.</summary>
        public string Id { get; set; }

        /// <summary>"confirmed", or "cancelled" once the event is deleted.</summary>
        public string Status { get; set; }

        public string Summary { get; set; }

        public string Description { get; set; }

        public string Location { get; set; }

        /// <summary>Id of an event colour ("1".."11").</summary>
        public string ColorId { get; set; }

        /// <summary>"default", "public", "private" or "confidential".</summary>
        public string Visibility { get; set; }

        /// <summary>Set by the server on insert.</summary>
        public System.DateTime? Created { get; set; }

        /// <summary>Set by the server on insert, update and delete.</summary>
        public System.DateTime? Updated { get; set; }

        public EventDateTime Start { get; set; }

        /// <summary>Exclusive end: for an all-day event the day after its last day.</summary>
        public EventDateTime End { get; set; }

        public IList<EventAttendee> Attendees { get; set; }

        public RemindersData Reminders { get; set; }

        public CreatorData Creator { get; set; }

        public class RemindersData
        {
            /// <summary>Use the calendar's default reminders instead of Overrides.</summary>
            public bool? UseDefault { get; set; }

            public IList<EventReminder> Overrides { get; set; }
        }

        public class CreatorData
        {
            public string DisplayName { get; set; }
        }
    }

    /// <summary>
    /// Start or end of an event: DateTime for a timed event, Date ("yyyy-MM-dd") for an all-day one.
    /// </summary>
    public class EventDateTime
    {
        public System.DateTime? DateTime { get; set; }

        public string Date { get; set; }

        /// <summary>IANA time zone name, e.g. "Europe/Berlin".</summary>
        public string TimeZone { get; set; }
    }

    public class EventAttendee
    {
        public string Email { get; set; }
    }

    public class EventReminder
    {
        /// <summary>"email" or "popup".</summary>
        public string Method { get; set; }

        public int? Minutes { get; set; }
    }
}
