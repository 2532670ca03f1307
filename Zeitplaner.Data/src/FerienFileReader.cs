/*
 * Loads holiday entries from an XML file into the shared DataContainer.Instance.Ferientermine
 * collection. BaseFileReader is given the root name and element tag that FerienFileSaver writes,
 * and it drives three hooks: ClearExistingData empties the collection, ReadDataElement turns one
 * element into a Ferientermin and adds it, and SaveFileVersion stores the file's version on the
 * collection. Values are parsed with the base class's FileCulture, so the file must have been
 * written in a matching culture.
 */
using System;
using System.Xml;
using Zeitplaner.Business;
using log4net;

namespace Zeitplaner.Data
{
    /// <summary>
    /// Liest die Ferientermine Datei
    /// </summary>
    public class FerienFileReader : BaseFileReader
    {
        private static readonly ILog __logger = LogManager.GetLogger(typeof(FerienFileReader));

        public FerienFileReader(string fileName)
            : base(fileName, "Ferientermine", xmlfiletag.ferientermin, 10, false, true) { }

        protected override void ClearExistingData()
        {
            // Empties the shared collection so entries from an earlier load do not mix with this
            // file's contents.
            DataContainer.Instance.Ferientermine.Clear();
        }

        /// <summary>
        /// Ferien-Termin aus der Datei holen
        /// </summary>
        /// <param name="reader"></param>
        protected override void ReadDataElement(XmlReader reader)
        {
            // Every attribute is optional, and a missing one leaves that Ferientermin property at
            // its default. A present value that does not parse as a date, bool, int or colour
            // throws out of this method.
            Ferientermin ft = new Ferientermin();
            if (reader.GetAttribute(xmlfileattr.created) != null)
                ft.Created = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.created), FileCulture);
            if (reader.GetAttribute(xmlfileattr.createdby) != null)
                ft.CreatedBy = reader.GetAttribute(xmlfileattr.createdby);
            if (reader.GetAttribute(xmlfileattr.End) != null)
                ft.Ende = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.End), FileCulture);
            if (reader.GetAttribute(xmlfileattr.WithHatch) != null)
                ft.WithHatch = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.WithHatch), FileCulture);
            if (reader.GetAttribute(xmlfileattr.HatchNr) != null)
                ft.HatchNumber = Convert.ToInt32(reader.GetAttribute(xmlfileattr.HatchNr), FileCulture);
            if (reader.GetAttribute(xmlfileattr.BackColor) != null)
                ft.BackColor = ConvertHelper.StringToColor(reader.GetAttribute(xmlfileattr.BackColor), FileCulture);
            if (reader.GetAttribute(xmlfileattr.ForeColor) != null)
                ft.ForeColor = ConvertHelper.StringToColor(reader.GetAttribute(xmlfileattr.ForeColor), FileCulture);
            if (reader.GetAttribute(xmlfileattr.NoBackColor) != null)
                ft.NoBackColor = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.NoBackColor), FileCulture);
            if (reader.GetAttribute(xmlfileattr.ID) != null)
                ft.ID = reader.GetAttribute(xmlfileattr.ID);
            if (reader.GetAttribute(xmlfileattr.lastmodified) != null)
                ft.LastModified = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.lastmodified), FileCulture);
            if (reader.GetAttribute(xmlfileattr.lastmodifiedby) != null)
                ft.LastModifiedBy = reader.GetAttribute(xmlfileattr.lastmodifiedby);
            if (reader.GetAttribute(xmlfileattr.name) != null)
                ft.Name = reader.GetAttribute(xmlfileattr.name);
            if (reader.GetAttribute(xmlfileattr.description) != null)
                ft.Description = reader.GetAttribute(xmlfileattr.description);
            if (reader.GetAttribute(xmlfileattr.Start) != null)
                ft.Start = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.Start), FileCulture);
            // Contains uses the collection's equality for Ferientermin, so an entry equal to one
            // already loaded is skipped rather than duplicated.
            if (!(DataContainer.Instance.Ferientermine.Contains(ft)))
                DataContainer.Instance.Ferientermine.Add(ft);
        }

        /// <summary>
        /// Dateiversion schreiben
        /// </summary>
        protected override void SaveFileVersion()
        {
            // The version read from the file is kept on the collection, where FerienFileSaver
            // picks it up again when writing.
            DataContainer.Instance.Ferientermine.FileVersion = FileVersion;
        }

    }
}
