// Stand-in for Google's calendar client (Google.Apis.Calendar.v3, EventsResource): the list, insert,
// update and delete requests of events, answered by CalendarServer.
using Google.Apis.Calendar.v3.Data;

namespace Google.Apis.Calendar.v3
{
    /// <summary>
    /// The "events" resource.
    /// </summary>
    public class EventsResource
    {
        internal EventsResource()
        {
        }

        public ListRequest List(string calendarId)
        {
            return new ListRequest(calendarId);
        }

        public InsertRequest Insert(Event body, string calendarId)
        {
            return new InsertRequest(body, calendarId);
        }

        public UpdateRequest Update(Event body, string calendarId, string eventId)
        {
            return new UpdateRequest(body, calendarId, eventId);
        }

        public DeleteRequest Delete(string calendarId, string eventId)
        {
            return new DeleteRequest(calendarId, eventId);
        }

        /// <summary>
        /// Lists one page of the events of a calendar.
        /// </summary>
        public class ListRequest : CalendarBaseServiceRequest<Events>
        {
            public enum OrderByEnum
            {
                StartTime
            }

            private readonly string _calendarId;

            internal ListRequest(string calendarId)
            {
                _calendarId = calendarId;
            }

            /// <summary>Lower bound (exclusive) for an event's end.</summary>
            public System.DateTime? TimeMin { get; set; }

            /// <summary>Upper bound (exclusive) for an event's start.</summary>
            public System.DateTime? TimeMax { get; set; }

            /// <summary>Also list deleted (cancelled) events.</summary>
            public bool? ShowDeleted { get; set; }

            /// <summary>
            /// Expand recurring events into their instances. The stand-in stores no recurring
            /// events, so every event already is a single one.
            /// </summary>
            public bool? SingleEvents { get; set; }

            /// <summary>Most events on one page (default 250).</summary>
            public int? MaxResults { get; set; }

            public OrderByEnum? OrderBy { get; set; }

            /// <summary>The page to list: NextPageToken of the page before.</summary>
            public string PageToken { get; set; }

            public override Events Execute()
            {
                return CalendarServer.List(_calendarId, TimeMin, TimeMax, ShowDeleted == true, OrderBy == OrderByEnum.StartTime, MaxResults, PageToken);
            }
        }

        public class InsertRequest : CalendarBaseServiceRequest<Event>
        {
            private readonly Event _body;
            private readonly string _calendarId;

            internal InsertRequest(Event body, string calendarId)
            {
                _body = body;
                _calendarId = calendarId;
            }

            public override Event Execute()
            {
                return CalendarServer.Insert(_calendarId, _body);
            }
        }

        public class UpdateRequest : CalendarBaseServiceRequest<Event>
        {
            private readonly Event _body;
            private readonly string _calendarId;
            private readonly string _eventId;

            internal UpdateRequest(Event body, string calendarId, string eventId)
            {
                _body = body;
                _calendarId = calendarId;
                _eventId = eventId;
            }

            public override Event Execute()
            {
                return CalendarServer.Update(_calendarId, _eventId, _body);
            }
        }

        /// <summary>
        /// Deletes an event; its answer is empty.
        /// </summary>
        public class DeleteRequest : CalendarBaseServiceRequest<string>
        {
            private readonly string _calendarId;
            private readonly string _eventId;

            internal DeleteRequest(string calendarId, string eventId)
            {
                _calendarId = calendarId;
                _eventId = eventId;
            }

            public override string Execute()
            {
                CalendarServer.Delete(_calendarId, _eventId);
                return "";
            }
        }
    }
}
