using System.Collections.Generic;

namespace Zeitplaner.Business.Wartung
{
    /// <summary>
    /// Objekttyp: legt die Felder (FieldDefinitions) der Objekte dieses Typs fest
    /// </summary>
    public class ContentType : VersionableBaseItem
    {
        public ContentType()
        {
            FieldDefinitions = new List<BaseFieldType>();
        }

        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// übergeordneter Typ (bei Arbeits- und Dokumenttypen der Objekttyp, zu dem sie gehören)
        /// </summary>
        public ContentType SuperType { get; set; }

        public List<BaseFieldType> FieldDefinitions { get; private set; }

        /// <summary>
        /// Objekte dieses Typs sind Ordner für andere Objekte
        /// </summary>
        public bool IsFolderContentType { get; set; }

        /// <summary>
        /// Kopie mit neuer ID; die Felddefinitionen werden mitkopiert, der übergeordnete Typ geteilt.
        /// </summary>
        public virtual ContentType Clone()
        {
            return CopyTo(new ContentType());
        }

        protected ContentType CopyTo(ContentType copy)
        {
            copy.Name = Name;
            copy.Description = Description;
            copy.SuperType = SuperType;
            copy.IsFolderContentType = IsFolderContentType;
            foreach (var fieldType in FieldDefinitions)
            {
                copy.FieldDefinitions.Add(fieldType.Clone());
            }

            return copy;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Dokumenttyp: Felder der Dokumente und Bilder eines Wartungsobjekts
    /// </summary>
    public class DocumentType : ContentType
    {
        public override ContentType Clone()
        {
            return CopyTo(new DocumentType());
        }
    }
}
