/*
 * Loads name days from XML into DataContainer.Instance.Namenstage. Each datum element's value
 * attribute gives the date, and its person children give the names and birth years for that day.
 * Through the ClearExistingData and SaveFileVersion hooks, the collection is emptied and receives
 * the file's version.
 */
using System;
using System.Xml;
using Zeitplaner.Business;
using Zeitplaner.Business.Adressen;
using System.Globalization;
using log4net;

namespace Zeitplaner.Data
{
    public class NamenstagsFileReader : BaseFileReader
    {
        private static readonly ILog __logger = LogManager.GetLogger(typeof(NamenstagsFileReader));
        /// <summary>
        /// Scratch fields that only matter within one ReadDataElement call.
        /// </summary>
        private string _day;
        private DateTime _date;

        public NamenstagsFileReader(string fileName)
            : base(fileName, "namenstage", "datum", -1, false, true) 
        {
        }

        protected override void ClearExistingData()
        {
            DataContainer.Instance.Namenstage.Clear();
        }

        protected override void ReadDataElement(XmlReader reader)
        {
            _day = reader.GetAttribute("value");
            // Values shorter than eight characters have no year, so 2000 is appended and the
            // result is parsed in the current culture. Because 2000 is a leap year, 29 February
            // parses too. Longer values are full invariant dates as NamenstagsFileSaver writes
            // them. A missing value attribute leaves _day null and throws here.
            if (_day.Length < 8)
            {
                _date = DateTime.Parse(_day + "2000", CultureInfo.CurrentCulture);
            }
                
            else
            {
                _date = DateTime.Parse(reader.GetAttribute("value"), CultureInfo.InvariantCulture);
            }

            Namenstag n = new Namenstag(_date);
            // ReadToDescendant moves to the first person child and ReadToNextSibling walks the
            // rest, so a datum without persons yields an empty Namenstag.
            if (reader.ReadToDescendant("person"))
            {
                do
                {
                    NamenstagsPerson np = new NamenstagsPerson();
                    np.FullName = reader.GetAttribute("name");
                    np.Birthyear = reader.GetAttribute("birthyear");
                    n.Persons.Add(np);
                }
                while (reader.ReadToNextSibling("person"));
            }
           
            // A Namenstag equal to one already held, by the collection's equality, is not added
            // again.
            if (!(DataContainer.Instance.Namenstage.Contains(n)))
                DataContainer.Instance.Namenstage.Add(n);
        }

        /// <summary>
        /// Dateiversion schreiben
        /// </summary>
        protected override void SaveFileVersion()
        {
            DataContainer.Instance.Namenstage.FileVersion = FileVersion;
        }
    }
}
