// Stand-in for Google's calendar client (Google.Apis.Calendar.v3.Data, Settings and Setting): the
// user settings of an account.
using System.Collections.Generic;

namespace Google.Apis.Calendar.v3.Data
{
    public class Settings
    {
        public IList<Setting> Items { get; set; }
    }

    public class Setting
    {
        public string Id { get; set; }

        public string Value { get; set; }
    }
}
