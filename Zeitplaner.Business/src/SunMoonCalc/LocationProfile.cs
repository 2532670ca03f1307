using System;

namespace Zeitplaner.Business.SunMoonCalc
{
    /// <summary>
    /// Ein Standort für die Sonnen- und Mondberechnung
    /// </summary>
    public class LocationProfile : BaseItem
    {
        public string Name { get; set; }
        public double Longitude { get; set; }
        public double Latitude { get; set; }

        /// <summary>
        /// Abstand der Zeitzone zu UTC in Stunden
        /// </summary>
        public double TimeZone { get; set; }
        public bool UseSummerTime { get; set; }

        /// <summary>
        /// gleich bei gleicher ID (doppelte Profile beim Einlesen, dasselbe Profil im Dialog)
        /// </summary>
        public override bool Equals(object obj)
        {
            LocationProfile other = obj as LocationProfile;
            return other != null && other.ID == ID;
        }

        public override int GetHashCode()
        {
            return ID == null ? 0 : ID.GetHashCode();
        }
    }

    /// <summary>
    /// Auf- und Untergangszeit eines Gestirns
    /// </summary>
    public class RSTimes
    {
        public RSTimes(DateTime rise, DateTime set)
        {
            Rise = rise;
            Set = set;
        }

        public DateTime Rise { get; private set; }
        public DateTime Set { get; private set; }
    }
}
