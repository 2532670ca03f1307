/*
 * Writes DataContainer.Instance.Namenstage to XML in the shape NamenstagsFileReader reads: a
 * namenstage root with ver and culture attributes, one datum per day and one person child per
 * name.
 */
using System;
using System.Xml;
using Zeitplaner.Business;
using Zeitplaner.Business.Adressen;
using System.Globalization;

namespace Zeitplaner.Data
{
    public class NamenstagsFileSaver : BaseFileSaver
    {
        private string _xmlStartElement = "namenstage";
        public NamenstagsFileSaver(string fileName)
            : base(fileName)
        { }

        public override void Save()
        {
            // Saves only a complete table of 366 entries, one per day of the leap year 2000; any
            // other count returns silently and leaves the file untouched.
            if (DataContainer.Instance.Namenstage.Count != 366) return;
            base.Save();
        }

        protected override void WriteData(XmlWriter writer)
        {
            writer.WriteStartElement(_xmlStartElement);
            WriteAttribute(writer, "ver", DataContainer.Instance.Namenstage.FileVersion.ToString(this.FileCulture));
            WriteAttribute(writer, "culture", "invariant");
            DateTime d;
            foreach (Namenstag nt in DataContainer.Instance.Namenstage)
            {
                writer.WriteStartElement("datum");
                // Each date is pinned to midnight in the year 2000, so 29 February stays valid and
                // any stored year is dropped. For example, 5 March 2023 is written invariantly as
                // 03/05/2000 00:00:00.
                d = new DateTime(2000, nt.Date.Month, nt.Date.Day, 0, 0, 0);
                WriteAttribute(writer, "value", d.ToString(CultureInfo.InvariantCulture));
                foreach (NamenstagsPerson np in nt.Persons)
                {
                    writer.WriteStartElement("person");
                    WriteAttribute(writer, "name", np.FullName);
                    WriteAttribute(writer, "birthyear", np.Birthyear);
                    writer.WriteEndElement();
                }
                
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }
}
