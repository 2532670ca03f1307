/*
 * Reads saved location profiles from the all-users app-data copy, or from the given path, and adds
 * each one to the shared LocationProfiles list.
 */
using System;
using System.Xml;
using Zeitplaner.Business.SunMoonCalc;
using log4net;

namespace Zeitplaner.Data {
    public class LocationProfileReader : BaseFileReader {
        private static readonly ILog __logger = LogManager.GetLogger(typeof(LocationProfileReader));

        /// <summary>
        /// Because the required version is -1, a missing ver attribute, read as -1, never sends
        /// Read back to the given path.
        /// </summary>
        public LocationProfileReader(string fileName)
            : base(fileName, "LocationProfiles", "Profile", -1, false, true) {
        }

        /// <summary>
        /// Each attribute is applied only when present; otherwise the profile keeps its default.
        /// Numbers and the flag are parsed with the culture Read took from the root, and text that
        /// fails to parse throws. Read logs that error, keeps the profiles added before it and
        /// skips the rest. ClearExistingData is not overridden, so a reread only adds profiles that
        /// Contains does not find.
        /// </summary>
        protected override void ReadDataElement(XmlReader reader) {
            LocationProfile item = new LocationProfile();

            if (reader.GetAttribute("ID") != null) item.ID = reader.GetAttribute("ID");
            if (reader.GetAttribute("Name") != null) item.Name = reader.GetAttribute("Name");

            if (reader.GetAttribute("Longitude") != null) item.Longitude = Convert.ToDouble(reader.GetAttribute("Longitude"), FileCulture);
            if (reader.GetAttribute("Latitude") != null) item.Latitude = Convert.ToDouble(reader.GetAttribute("Latitude"), FileCulture);
            if (reader.GetAttribute("TimeZone") != null) item.TimeZone = Convert.ToDouble(reader.GetAttribute("TimeZone"), FileCulture);
            if (reader.GetAttribute("UseSummerTime") != null) item.UseSummerTime = Convert.ToBoolean(reader.GetAttribute("UseSummerTime"), FileCulture);

            if (!DataContainer.Instance.LocationProfiles.Contains(item))
                DataContainer.Instance.LocationProfiles.Add(item);
        }
    }
}
