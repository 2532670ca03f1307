/*
 * Loads and saves the holiday and special-day lists of the shared DataContainer as XML, using one
 * reader class and one saver class. Both switch on the Type passed in: SpecialDay selects the
 * SpecialDays list and its element names, and any other type selects the Feiertage list. The
 * reader builds one object per element from optional attributes, keeps reference links as pairs of
 * IDs, and resolves them only once every element is loaded, because a day may refer to one written
 * later in the file. The saver writes the same attribute names back, including the ID of the
 * referenced day. An exception type for XML reading is declared alongside.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Runtime.Serialization;
using System.Xml;
using Zeitplaner.Business;
using CalendarCalc = Zeitplaner.Business.CalendarCalc;

namespace Zeitplaner.Data
{
    #region Ausnahme


    /// <summary>
    /// Conventional exception with the three standard constructors, plus the protected
    /// serialization constructor so that the [Serializable] type can be deserialized.
    /// </summary>
    [Serializable()]
    public class XmlFileReaderException : Exception
    {
        public XmlFileReaderException() : base() { }
        public XmlFileReaderException(string message) : base(message) { }
        public XmlFileReaderException(string message, Exception inner) : base(message, inner) { }

        protected XmlFileReaderException(SerializationInfo info, StreamingContext context) : base(info, context) { }


    }


    #endregion

    #region "Laden"

    public class FeiertagsFileReader : BaseFileReader
    {
        //Zur Unterscheiden zwischen einfachen besonderen Tagen und Feiertagen
        private Type _typeOfDay;

        private readonly static ILog __logger = LogManager.GetLogger(typeof(FeiertagsFileReader));
        /// <summary>
        /// Pairs of IDs (day, referenced day) collected while reading and resolved after all
        /// elements exist. The list is emptied at the start of every ReadData call.
        /// </summary>
        private List<HierarchyItem> _hierarchyItems;

        /// <summary>
        /// Chooses the element names for the given type: specialdays/SpecialDay for SpecialDay,
        /// otherwise feiertage and the feiertag tag constant. The type is compared for exact
        /// equality, so a subclass of SpecialDay would be handled as a holiday.
        /// </summary>
        public FeiertagsFileReader(Type type, string fileName)
            : base(fileName, "", "", 10, false, true)
        {
            _typeOfDay = type;

            if (_typeOfDay == typeof(SpecialDay))
            {
                XmlStartElement = "specialdays";
                XmlElement = "SpecialDay";
            }
            else
            {
                XmlStartElement = "feiertage";
                XmlElement = xmlfiletag.feiertag;
            }

        }


        /// <summary>
        /// Empties only the list that matches the type chosen in the constructor.
        /// </summary>
        protected override void ClearExistingData()
        {
            if (_typeOfDay == typeof(SpecialDay))
                DataContainer.Instance.SpecialDays.Clear();
            else
                DataContainer.Instance.Feiertage.Clear();
        }


        /// <summary>
        /// Creates the list on the first read and clears it on later ones, so repeated reads on one
        /// instance start from an empty list.
        /// </summary>
        private void ClearHierarchyList()
        {
            if (_hierarchyItems == null)
                _hierarchyItems = new List<HierarchyItem>();
            else
                _hierarchyItems.Clear();
        }

        /// <summary>
        /// liest alle Feiertage aus der Datei
        /// </summary>
        protected override void ReadData(XmlReader reader)
        {
            //stellt sicher, dass das Array sauber ist
            ClearHierarchyList();

            string name;
            Feiertag holiday;

            // ReadToFollowing moves to the next element with the configured name anywhere after
            // the current position. If there is none, the loop is skipped and only the resolution
            // pass, over an empty list, runs.
            if (reader.ReadToFollowing(XmlElement))
            {
                do
                {
                    // Elements whose name attribute is missing or empty are skipped entirely,
                    // including their reference.
                    name = reader.GetAttribute(xmlfileattr.name);

                    if (!string.IsNullOrEmpty(name))
                    {
                        if (_typeOfDay == typeof(SpecialDay))
                            holiday = new SpecialDay(name);
                        else
                            holiday = new Feiertag(name);

                        // Every attribute is optional, and a missing one leaves the value set by
                        // the constructor. Values are parsed with FileCulture, so a malformed
                        // number, boolean or date makes Convert throw and ends the read.
                        if (reader.GetAttribute(xmlfileattr.Count) != null)
                            holiday.Anzahl = Convert.ToInt32(reader.GetAttribute(xmlfileattr.Count), FileCulture);

                        if (reader.GetAttribute(xmlfileattr.Show) != null)
                            holiday.Anzeigen = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.Show), FileCulture);

                        if (reader.GetAttribute(xmlfileattr.Free) != null)
                            holiday.Arbeitsfrei = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.Free), FileCulture);

                        if (reader.GetAttribute(xmlfileattr.created) != null)
                            holiday.Created = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.created), FileCulture);

                        if (reader.GetAttribute(xmlfileattr.createdby) != null)
                            holiday.CreatedBy = reader.GetAttribute(xmlfileattr.createdby);

                        if (reader.GetAttribute(xmlfileattr.Date) != null)
                            holiday.Datum = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.Date), FileCulture);

                        if (reader.GetAttribute(xmlfileattr.End) != null)
                            holiday.Endjahr = Convert.ToInt32(reader.GetAttribute(xmlfileattr.End), FileCulture);

                        if (reader.GetAttribute(xmlfileattr.Farbe) != null)
                            holiday.BackColor = ConvertHelper.StringToColor(reader.GetAttribute(xmlfileattr.Farbe), FileCulture);

                        // The type is stored as the enum's integer value, and the cast accepts any
                        // integer.
                        if (reader.GetAttribute(xmlfileattr.Choice) != null)
                            holiday.Feiertagsart = (HolidayType)Convert.ToInt32(reader.GetAttribute(xmlfileattr.Choice), FileCulture);

                        // IDs are what link a day to its reference day in the resolution pass
                        // below.
                        if (reader.GetAttribute(xmlfileattr.ID) != null)
                            holiday.ID = reader.GetAttribute(xmlfileattr.ID);

                        if (reader.GetAttribute(xmlfileattr.InMonth) != null)
                            holiday.ImMonat = Convert.ToInt32(reader.GetAttribute(xmlfileattr.InMonth), FileCulture);

                        if (reader.GetAttribute(xmlfileattr.lastmodified) != null)
                            holiday.LastModified = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.lastmodified), FileCulture);

                        if (reader.GetAttribute(xmlfileattr.lastmodifiedby) != null)
                            holiday.LastModifiedBy = reader.GetAttribute(xmlfileattr.lastmodifiedby);

                        if (reader.GetAttribute(xmlfileattr.Start) != null)
                            holiday.Startjahr = Convert.ToInt32(reader.GetAttribute(xmlfileattr.Start), FileCulture);

                        if (reader.GetAttribute(xmlfileattr.ValidInfinite) != null)
                            holiday.Unbegrenzt = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.ValidInfinite), FileCulture);

                        if (reader.GetAttribute(xmlfileattr.DayOfWeek) != null)
                            holiday.Wochentag = (CalendarCalc.TagDerWoche)Convert.ToInt32(reader.GetAttribute(xmlfileattr.DayOfWeek), FileCulture);

                        //Der Bezugsfeiertag wird in die Hierarchieliste eingetragen
                        string refHoliday = reader.GetAttribute(xmlfileattr.RefHoliday);

                        // Only the two IDs are kept here, because the referenced day may not have
                        // been read yet.
                        if (!string.IsNullOrEmpty(refHoliday))
                            _hierarchyItems.Add(new HierarchyItem(holiday.ID, refHoliday));


                        //Feiertag der Datenspeichern-Klasse hinzufügen
                        AddDayToList(holiday);

                    }
                }
                while (reader.ReadToFollowing(XmlElement));
            }

            //Hierarchie auflösen, den Bezugsfeiertag zuweisen
            foreach (HierarchyItem item in _hierarchyItems)
            {
                // Resolution pass: look up the dependent day by its ID in the matching list. For
                // example, a file that lists Ostermontag before Ostersonntag still links
                // correctly, because by now both are in the list.
                if (_typeOfDay == typeof(SpecialDay))
                    holiday = DataContainer.Instance.SpecialDays.GetItemById(item.SubItem);
                else
                    holiday = DataContainer.Instance.Feiertage.GetItemById(item.SubItem);

                //Element muss natürlich vorhanden sein...
                if (holiday != null)
                {
                    // If the dependent day is not found, this is only logged. If it is found but
                    // its referenced ID is not in the list, the read stops with an XmlException.
                    if (_typeOfDay == typeof(SpecialDay))
                        holiday.BezugsFeiertag = DataContainer.Instance.SpecialDays.GetItemById(item.SuperItem);
                    else
                        holiday.BezugsFeiertag = DataContainer.Instance.Feiertage.GetItemById(item.SuperItem);

                    //wenn kein Bezugsfeiertag gefunden wird, ist dies nicht in Ordnung (falsch abgelegte Feiertage)
                    if (holiday.BezugsFeiertag == null)
                        throw new XmlException("Fehler beim Einlesen der Feiertage");
                }
                else
                    __logger.Error(string.Format(CultureInfo.CurrentCulture, "Fehler beim Lesen der Feiertage, Feiertag nicht gefunden. FeiertagsID:{0}, BezugsfeiertagsID:{1}", item.SubItem, item.SuperItem));
            }
        }

        /// <summary>
        /// Adds the day to the list for the current type unless that list's Contains already
        /// reports it, so a repeated element does not become a second entry.
        /// </summary>
        private void AddDayToList(Feiertag f)
        {

            if (_typeOfDay == typeof(SpecialDay))
            {
                //SpecialDay
                if (!DataContainer.Instance.SpecialDays.Contains(f))
                    DataContainer.Instance.SpecialDays.Add(f);
            }
            else
            {
                //Feiertag
                if (!DataContainer.Instance.Feiertage.Contains(f))
                    DataContainer.Instance.Feiertage.Add(f);
            }

        }

        /// <summary>
        /// Copies the version read by the base class into the matching list, where the saver's
        /// constructor reads it again.
        /// </summary>
        protected override void SaveFileVersion()
        {
            if (_typeOfDay == typeof(SpecialDay))
            {
                DataContainer.Instance.SpecialDays.FileVersion = FileVersion;
            }
            else
            {
                DataContainer.Instance.Feiertage.FileVersion = FileVersion;
            }

        }

    }
    #endregion

    #region "Speichern"
    public class FeiertagsFileSaver : BaseFileSaver
    {
        //Zur Unterscheiden zwischen einfachen besonderen Tagen und Feiertagen
        private Type _typeOfDay;

        private string _xmlStartElement;
        private string _xmlElement;
        private int _fileVersion;
        private List<Zeitplaner.Business.Feiertag> _feiertagsliste;


        /// <summary>
        /// The list and its FileVersion are taken at construction. The version written is the value
        /// at that moment, while the list contents are read only when WriteData runs.
        /// </summary>
        public FeiertagsFileSaver(Type type, string fileName)
            : base(fileName)
        {
            _typeOfDay = type;

            if (_typeOfDay == typeof(SpecialDay))
            {
                _xmlStartElement = "specialdays";
                _xmlElement = "SpecialDay";
                _feiertagsliste = DataContainer.Instance.SpecialDays;
                _fileVersion = DataContainer.Instance.SpecialDays.FileVersion;
            }
            else
            {
                _xmlStartElement = "feiertage";
                _xmlElement = xmlfiletag.feiertag;
                _feiertagsliste = DataContainer.Instance.Feiertage;
                _fileVersion = DataContainer.Instance.Feiertage.FileVersion;
            }
        }

        /// <summary>
        /// Writes one root element with ver and culture, then one element per day with its
        /// attributes in a fixed order. The reader looks attributes up by name, so the order does
        /// not matter to it.
        /// </summary>
        protected override void WriteData(XmlWriter writer)
        {
            writer.WriteStartElement(_xmlStartElement);
            WriteAttribute(writer, "ver", _fileVersion.ToString(FileCulture));
            WriteAttribute(writer, "culture", "invariant");

            foreach (var day in _feiertagsliste)
            {
                writer.WriteStartElement(_xmlElement);
                WriteAttribute(writer, xmlfileattr.name, day.Name);
                WriteAttribute(writer, xmlfileattr.Choice, ((int)day.Feiertagsart).ToString(FileCulture));
                // Dates, numbers and booleans are formatted with FileCulture, the same culture the
                // reader parses them with.
                WriteAttribute(writer, xmlfileattr.Date, day.Datum.ToString(FileCulture));
                WriteAttribute(writer, xmlfileattr.Count, day.Anzahl.ToString(FileCulture));
                // The colour is turned into text by ColorToString, and the reader turns it back
                // with ConvertHelper.StringToColor.
                WriteAttribute(writer, xmlfileattr.Farbe, ColorToString(day.BackColor));
                WriteAttribute(writer, xmlfileattr.DayOfWeek, ((int)day.Wochentag).ToString(FileCulture));
                WriteAttribute(writer, xmlfileattr.InMonth, day.ImMonat.ToString(FileCulture));
                WriteAttribute(writer, xmlfileattr.ValidInfinite, day.Unbegrenzt.ToString(FileCulture));
                WriteAttribute(writer, xmlfileattr.Start, day.Startjahr.ToString(FileCulture));
                WriteAttribute(writer, xmlfileattr.End, day.Endjahr.ToString(FileCulture));
                WriteAttribute(writer, xmlfileattr.Free, day.Arbeitsfrei.ToString(FileCulture));
                WriteAttribute(writer, xmlfileattr.Show, day.Anzeigen.ToString(FileCulture));
                WriteAttribute(writer, xmlfileattr.ID, day.ID);

                // The reference attribute is written only for days that have one. When reading, a
                // missing or empty value means no link is recorded.
                if (day.BezugsFeiertag != null)
                    writer.WriteAttributeString(xmlfileattr.RefHoliday, day.BezugsFeiertag.ID);

                WriteAttribute(writer, xmlfileattr.created, day.Created.ToString(FileCulture));
                WriteAttribute(writer, xmlfileattr.createdby, day.CreatedBy);
                WriteAttribute(writer, xmlfileattr.lastmodified, day.LastModified.ToString(FileCulture));
                WriteAttribute(writer, xmlfileattr.lastmodifiedby, day.LastModifiedBy);

                writer.WriteEndElement();
            }

            writer.WriteEndElement(); // feiertage

        }
    }
    #endregion
}
