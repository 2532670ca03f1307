using Zeitplaner.Business.SunMoonCalc;

namespace Zeitplaner.Business.DataLists
{
    /// <summary>
    /// Liste der Standortprofile
    /// </summary>
    public class LocationProfileList : BaseList<LocationProfile>
    {
    }
}
