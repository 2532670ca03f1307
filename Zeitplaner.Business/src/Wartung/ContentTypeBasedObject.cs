using System.Collections.Generic;

namespace Zeitplaner.Business.Wartung
{
    /// <summary>
    /// Objekt, dessen Felder (Fields) durch seinen ContentType festgelegt sind
    /// </summary>
    public abstract class ContentTypeBasedObject : VerknuepfungsItem
    {
        protected ContentTypeBasedObject()
        {
            Fields = new List<BaseField>();
        }

        public ContentType ContentType { get; set; }

        public List<BaseField> Fields { get; private set; }
    }

    /// <summary>
    /// ContentTypeBasedObject mit angehängten Bildern und Dokumenten
    /// </summary>
    public abstract class ContentTypeAndDocumentBasedObject : ContentTypeBasedObject
    {
        protected ContentTypeAndDocumentBasedObject()
        {
            Bilder = new List<WartungsImage>();
            Dokumente = new List<WartungsDocument>();
        }

        public List<WartungsImage> Bilder { get; private set; }

        public List<WartungsDocument> Dokumente { get; private set; }
    }
}
