/*
 * Writes DataContainer.Instance.Ferientermine to XML as a Ferientermine root carrying ver and
 * culture attributes, with one child element per holiday entry. Element and attribute names match
 * what FerienFileReader looks up, and numbers, booleans and timestamps are formatted with the base
 * class's FileCulture so the reader can parse them back.
 */
using System.Xml;
using Zeitplaner.Business;

namespace Zeitplaner.Data
{
    /// <summary>
    /// Speichert die Ferientermine
    /// </summary>
    public class FerienFileSaver : BaseFileSaver
    {
        private string _xmlStartElement = "Ferientermine";
        private string _xmlElement = xmlfiletag.ferientermin;

        public FerienFileSaver(string fileName)
            : base(fileName)
        { }

        protected override void WriteData(XmlWriter writer)
        {
            writer.WriteStartElement(_xmlStartElement);
            // The version stored on the collection at load time is written back unchanged.
            WriteAttribute(writer, "ver", DataContainer.Instance.Ferientermine.FileVersion.ToString(this.FileCulture));
            WriteAttribute(writer, "culture", "invariant");
            // Attribute order within an element does not matter on load, because the reader
            // fetches each attribute by name.
            foreach (Ferientermin a in DataContainer.Instance.Ferientermine)
            {
                writer.WriteStartElement(_xmlElement);
                WriteAttribute(writer, xmlfileattr.name, a.Name);
                WriteAttribute(writer, xmlfileattr.description, a.Description);
                WriteAttribute(writer, xmlfileattr.Start, a.Start, false);
                WriteAttribute(writer, xmlfileattr.End, a.Ende, false);
                WriteAttribute(writer, xmlfileattr.WithHatch, a.WithHatch.ToString(this.FileCulture));
                WriteAttribute(writer, xmlfileattr.HatchNr, a.HatchNumber.ToString(this.FileCulture));
                // ColorToString comes from BaseFileSaver. Its output is parsed on load by
                // ConvertHelper.StringToColor, which expects red,green,blue.
                WriteAttribute(writer, xmlfileattr.BackColor, this.ColorToString(a.BackColor));
                WriteAttribute(writer, xmlfileattr.ForeColor, this.ColorToString(a.ForeColor));
                WriteAttribute(writer, xmlfileattr.NoBackColor, a.NoBackColor.ToString(this.FileCulture));
                WriteAttribute(writer, xmlfileattr.ID, a.ID);
                WriteAttribute(writer, xmlfileattr.created, a.Created.ToString(this.FileCulture));
                WriteAttribute(writer, xmlfileattr.createdby, a.CreatedBy);
                WriteAttribute(writer, xmlfileattr.lastmodified, a.LastModified.ToString(this.FileCulture));
                WriteAttribute(writer, xmlfileattr.lastmodifiedby, a.LastModifiedBy);

                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }
}
