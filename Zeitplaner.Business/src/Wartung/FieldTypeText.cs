/*
 * Wraps a FieldType so it can be shown as a German label while comparing and hashing by the field
 * type alone. The content type passed to the first constructor affects only the text from
 * ToString. It does not affect equality, so two entries with the same FieldType are equal even if
 * only one was given a content type. Most listed types map to fixed labels, BerechnungFelder picks
 * its label from the content type, and any other type falls back to its enum name.
 */
namespace Zeitplaner.Business.Wartung
{
    public class FieldTypeText
    {
        private FieldType _fieldType;

        public FieldType FieldType
        {
            get { return _fieldType; }
            private set { _fieldType = value; }
        }

        TypeOfContentType _typeOfContenttype = TypeOfContentType.ContentType;
        /// <summary>
        /// The default value of _typeOfContenttype cannot show whether a caller chose it, so this
        /// flag records which constructor ran.
        /// </summary>
        private bool _contentTypeWasSet = false;

        public FieldTypeText(FieldType fieldType, TypeOfContentType typeOfContentType)
        {
            FieldType = fieldType;
            _typeOfContenttype = typeOfContentType;
            _contentTypeWasSet = true;
        }

        public FieldTypeText(FieldType fieldType)
        {
            FieldType = fieldType;
            _contentTypeWasSet = false;
        }

        /// <summary>
        /// Hashing only FieldType keeps GetHashCode consistent with Equals, which ignores the
        /// content type.
        /// </summary>
        public override int GetHashCode()
        {
            return FieldType.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var otherEntry = obj as FieldTypeText;
            return otherEntry != null && FieldType.Equals(otherEntry.FieldType);
        }

        public override string ToString()
        {
            if (FieldType == FieldType.JaNein)
            {
                return "Ja / Nein";
            }

            if (FieldType == FieldType.Berechnung)
            {
                return "Berechnung aus Protokoll-/Dokumentenfeldern";
            }

            if (FieldType == FieldType.BerechnungFelder)
            {
                // Without a content type the generic label at the end is used; ContentType or any
                // value other than WorkingType and DocumentType gives the object-field label.
                if (_contentTypeWasSet)
                {
                    if (_typeOfContenttype == TypeOfContentType.WorkingType)
                    {
                        return "Berechnung aus anderen Protokollfeldern";
                    }
                    else if (_typeOfContenttype == TypeOfContentType.DocumentType)
                    {
                        return "Berechnung aus anderen Dokumentfeldern";
                    }
                    else
                    {
                        return "Berechnung aus anderen Objektfeldern";
                    }
                }

                return "Berechnung aus anderen Feldern";
            }

            if (FieldType == FieldType.BerechnungUnterObjekteFelder)
            {
                return "Berechnung Felder untergeordneter Objekte";
            }

            if (FieldType == FieldType.Trennlinie)
            {
                return "Abstand / Trennlinie / Überschrift";
            }

            // Types without a label, such as Zahl or Formel, show their enum name as written.
            return FieldType.ToString();
        }
    }
}
