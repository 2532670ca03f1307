// Stand-in for Google's calendar client (Google.Apis.Calendar.v3.Data, Events): one page of a list of
// events.
using System.Collections.Generic;

namespace Google.Apis.Calendar.v3.Data
{
    /// <summary>
    /// One page of events; NextPageToken is null on the last page.
    /// </summary>
    public class Events
    {
        public IList<Event> Items { get; set; }

        public string NextPageToken { get; set; }
    }
}
