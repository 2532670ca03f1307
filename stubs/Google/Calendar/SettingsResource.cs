// Stand-in for Google's calendar client (Google.Apis.Calendar.v3, SettingsResource): lists the user
// settings of the account.
using System.Collections.Generic;
using Google.Apis.Calendar.v3.Data;

namespace Google.Apis.Calendar.v3
{
    /// <summary>
    /// The "settings" resource.
    /// </summary>
    public class SettingsResource
    {
        internal SettingsResource()
        {
        }

        public ListRequest List()
        {
            return new ListRequest();
        }

        public class ListRequest : CalendarBaseServiceRequest<Settings>
        {
            internal ListRequest()
            {
            }

            /// <summary>
            /// The stand-in account keeps no user settings, so the list is empty.
            /// </summary>
            public override Settings Execute()
            {
                return new Settings { Items = new List<Setting>() };
            }
        }
    }
}
