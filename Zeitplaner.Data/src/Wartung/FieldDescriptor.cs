/*
 * Turns one field definition into a readable text of the form "Name = description" that shows what
 * the field holds or computes. FieldTypeDescription picks a helper by the field's FieldType and
 * casts the definition to the matching subtype. Any other type falls back to its stored
 * Description. The formula and field-list helpers resolve IDs against the content type passed in.
 * The two calculation helpers look up types in DataContainer.Instance and fall back to the raw IDs
 * when a lookup finds nothing.
 */
using System;
using System.Linq;
using Zeitplaner.Business.Wartung;

namespace Zeitplaner.Data.Wartung
{
    public class FieldDescriptor
    {
        private BaseFieldType _baseFieldType;
        /// <summary>
        /// Content type whose FieldDefinitions supply the names for IDs in formula and field-list
        /// descriptions.
        /// </summary>
        private ContentType _ct;

        public FieldDescriptor(BaseFieldType baseFieldType, ContentType contentType)
        {
            _baseFieldType = baseFieldType;
            _ct = contentType;
        }

        public string FieldTypeDescription
        {
            get
            {
                string fieldDescriptionText = string.Empty;
                
                if (_baseFieldType.FieldType == FieldType.Formel) fieldDescriptionText = GetFormulaDescription();
                else if (_baseFieldType.FieldType == FieldType.BerechnungFelder) fieldDescriptionText = GetObjectsFieldsDescription();
                else if (_baseFieldType.FieldType == FieldType.BerechnungUnterObjekteFelder) fieldDescriptionText = GetSubObjectFieldsDescription();
                else if (_baseFieldType.FieldType == FieldType.Berechnung) fieldDescriptionText = GetWorkingTypeFieldDescription();
                else if (_baseFieldType.FieldType == FieldType.Auswahl) fieldDescriptionText = GetChoiceDescription();
                else if (_baseFieldType.FieldType == FieldType.Zahl) fieldDescriptionText = GetNumberFieldDescription();
                else fieldDescriptionText = _baseFieldType.Description;

                return _baseFieldType.Name + " = " + fieldDescriptionText;
            }
        }

        private string GetNumberFieldDescription()
        {
            NumberFieldType nf = _baseFieldType as NumberFieldType;
            // Currency takes precedence over WholeNumber; only when neither flag is set is the
            // field described as a decimal number.
            if (nf.IsCurrency) return "Währung";
            else if (nf.WholeNumber) return "ganze Zahl";
            else return "Dezimalzahl";
        }

        private string GetChoiceDescription()
        {
            ChoiceFieldType cf = _baseFieldType as ChoiceFieldType;
            // Choices follow the heading one per line, e.g. choices A and B give "Auswahl: " and
            // then A and B on separate lines.
            return "Auswahl: \n" + string.Join("\n", cf.Choices);
        }

        private string GetFormulaDescription()
        {
            FormulaFieldType ff = _baseFieldType as FormulaFieldType;
            string formula = ff.Formula;
            // Every "[ID]" placeholder of each field definition becomes "[Name]", e.g. a formula
            // "[7]*2" whose field 7 is named Länge becomes "[Länge]*2"; IDs not defined in _ct
            // stay as they are.
            foreach (BaseFieldType fieldDefinition in _ct.FieldDefinitions)
            {
                string placeholder = "[" + fieldDefinition.ID + "]";
                while (formula.Contains(placeholder))
                {
                    formula = formula.Replace(placeholder, "[" + fieldDefinition.Name + "]");
                }
            }
            return formula;
        }

        private string GetObjectsFieldsDescription()
        {
            CalculationObjectFieldsFieldType cff = _baseFieldType as CalculationObjectFieldsFieldType;
            string desc = "";
            // Names are joined with " + " in the order of _ct.FieldDefinitions, not of
            // CalculatedFieldIDs, and IDs with no definition are left out, e.g. IDs {b, a} with
            // definitions a = Höhe, b = Breite give "[Höhe] + [Breite]"; with no match the text is
            // empty.
            foreach (BaseFieldType fieldDefinition in _ct.FieldDefinitions)
            {
                if (cff.CalculatedFieldIDs.Contains(fieldDefinition.ID))
                {
                    if (!string.IsNullOrEmpty(desc)) desc += " + ";
                    desc += "[" + fieldDefinition.Name + "]";
                }
            }
            return desc;
        }

        private string GetSubObjectFieldsDescription()
        {
            CalculationSubObjectsFieldFieldType sof = _baseFieldType as CalculationSubObjectsFieldFieldType;
            // Output has the shape CalculationType(type name(field name)); the field is searched
            // only when the type exists, so a missing type shows both the type ID and the field
            // ID.
            ContentType cty = DataContainer.Instance.ContentTypes.FirstOrDefault(x => x.ID == sof.ObjectTypeID);
            BaseFieldType bf = cty == null ? null : cty.FieldDefinitions.FirstOrDefault(x => x.ID == sof.CalculatedFieldID);
            return string.Format("{0}({1}({2}))", sof.CalculationType.ToString(),
                cty != null ? cty.Name : Convert.ToString(sof.ObjectTypeID),
                bf != null ? bf.Name : Convert.ToString(sof.CalculatedFieldID));
        }

        private string GetWorkingTypeFieldDescription()
        {
            CalculationContentTypeFieldType ccft = _baseFieldType as CalculationContentTypeFieldType;
            ContentType ct = DataContainer.Instance.WorkingTypes.FirstOrDefault(x => x.ID == ccft.WorkingTypeID);
            ContentType dct = DataContainer.Instance.DocumentTypes.FirstOrDefault(x => x.ID == ccft.DocumentTypeID);
            BaseFieldType bft = null;
            string wtName = string.Empty;
            // IsWorkingType decides which of the two lookups is used; the other result is ignored.
            if (ccft.IsWorkingType)
            {
                bft = ct == null ? null : ct.FieldDefinitions.FirstOrDefault(x => x.ID == ccft.CalculatedFieldID);
                wtName = ct != null ? ct.Name : Convert.ToString(ccft.WorkingTypeID);
            }
            else
            {
                bft = dct == null ? null : dct.FieldDefinitions.FirstOrDefault(x => x.ID == ccft.CalculatedFieldID);
                wtName = dct != null ? dct.Name : Convert.ToString(ccft.DocumentTypeID);
            }
            return string.Format("{0}({1}({2}))", ccft.CalculationType.ToString(), wtName,
                bft != null ? bft.Name : Convert.ToString(ccft.CalculatedFieldID));
        }

    }
}
