// Stand-in for Google's calendar client (Google.Apis.Calendar.v3.Data, Colors and ColorDefinition):
// the colour palette of a calendar.
using System.Collections.Generic;

namespace Google.Apis.Calendar.v3.Data
{
    /// <summary>
    /// The event colours, by colour id.
    /// </summary>
    public class Colors
    {
        public IDictionary<string, ColorDefinition> Event__ { get; set; }
    }

    /// <summary>
    /// A colour as hex strings ("#a4bdfc"). ETag is not sent for a single colour, as with Google.
    /// </summary>
    public class ColorDefinition
    {
        public string Background { get; set; }

        public string Foreground { get; set; }

        public string ETag { get; set; }
    }
}
