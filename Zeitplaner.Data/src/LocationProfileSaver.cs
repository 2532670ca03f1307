/*
 * Writes every profile in LocationProfiles to the all-users app-data folder in the layout
 * LocationProfileReader expects. The root's culture is marked invariant so that numbers written
 * with a dot are read back the same way.
 */
using System;
using System.Xml;
using Zeitplaner.Business.SunMoonCalc;

namespace Zeitplaner.Data {
    public class LocationProfileSaver : BaseFileSaver {
        string _xmlStartElement = "LocationProfiles";
        string _xmlElement = "Profile";

        public LocationProfileSaver(string fileName)
            : base(fileName) {
        }


        protected override void WriteData(XmlWriter writer) {
            writer.WriteStartElement(_xmlStartElement);
            WriteAttribute(writer, "culture", "invariant");

            foreach (LocationProfile item in DataContainer.Instance.LocationProfiles) {
                writer.WriteStartElement(_xmlElement);

                WriteAttribute(writer, "ID", item.ID);
                // An empty ID or Name is left out, and the reader then keeps the profile's default
                // for it.
                WriteAttribute(writer, "Name", item.Name);

                WriteAttribute(writer, "Longitude", item.Longitude.ToString(FileCulture));
                WriteAttribute(writer, "Latitude", item.Latitude.ToString(FileCulture));
                WriteAttribute(writer, "TimeZone", item.TimeZone.ToString(FileCulture));
                // A bool gives "True" or "False", which Convert.ToBoolean reads back.
                WriteAttribute(writer, "UseSummerTime", item.UseSummerTime.ToString(FileCulture));

                writer.WriteEndElement();
            }


            writer.WriteEndElement();
        }
    }
}
