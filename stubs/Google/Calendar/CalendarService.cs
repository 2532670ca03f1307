// Stand-in for Google's calendar client (Google.Apis.Calendar.v3, CalendarService): the real service
// sends each request over HTTP to Google's calendar server; this one answers from CalendarServer,
// the stand-in server in this process.
using System.Threading.Tasks;
using Google.Apis.Services;

namespace Google.Apis.Calendar.v3
{
    /// <summary>
    /// Client of the calendar API with its resources.
    /// </summary>
    public class CalendarService
    {
        /// <summary>
        /// The OAuth scopes of the calendar API.
        /// </summary>
        public static class Scope
        {
            public const string Calendar = "https://www.googleapis.com/auth/calendar";
            public const string CalendarReadonly = "https://www.googleapis.com/auth/calendar.readonly";
        }

        /// <summary>
        /// The credential and application name of the initializer are not needed: the stand-in
        /// server takes every request without sign-in.
        /// </summary>
        public CalendarService(BaseClientService.Initializer initializer)
        {
            Settings = new SettingsResource();
            Colors = new ColorsResource();
            Events = new EventsResource();
        }

        public SettingsResource Settings { get; }

        public ColorsResource Colors { get; }

        public EventsResource Events { get; }
    }

    /// <summary>
    /// A request of the calendar API, run at once with Execute or on a worker thread with ExecuteAsync.
    /// </summary>
    public abstract class CalendarBaseServiceRequest<TResponse>
    {
        public abstract TResponse Execute();

        public Task<TResponse> ExecuteAsync()
        {
            return Task.Run(() => Execute());
        }
    }
}
