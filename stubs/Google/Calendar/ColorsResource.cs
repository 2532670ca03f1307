// Stand-in for Google's calendar client (Google.Apis.Calendar.v3, ColorsResource): answers the fixed
// event colour palette that a Google calendar has.
using System.Collections.Generic;
using Google.Apis.Calendar.v3.Data;

namespace Google.Apis.Calendar.v3
{
    /// <summary>
    /// The "colors" resource.
    /// </summary>
    public class ColorsResource
    {
        internal ColorsResource()
        {
        }

        public GetRequest Get()
        {
            return new GetRequest();
        }

        public class GetRequest : CalendarBaseServiceRequest<Colors>
        {
            /// <summary>
            /// Background colours of the event colour ids "1".."11"; every one has the same foreground.
            /// </summary>
            private static readonly string[] EventBackgrounds =
            {
                "#a4bdfc", "#7ae7bf", "#dbadff", "#ff887c", "#fbd75b", "#ffb878",
                "#46d6db", "#e1e1e1", "#5484ed", "#51b749", "#dc2127"
            };
            private const string EventForeground = "#1d1d1d";

            internal GetRequest()
            {
            }

            public override Colors Execute()
            {
                var eventColors = new Dictionary<string, ColorDefinition>();
                for (int i = 0; i < EventBackgrounds.Length; i++)
                {
                    eventColors.Add((i + 1).ToString(), new ColorDefinition { Background = EventBackgrounds[i], Foreground = EventForeground });
                }
                return new Colors { Event__ = eventColors };
            }
        }
    }
}
