using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Zeitplaner.Business.Wartung;

namespace Zeitplaner.Data.Wartung
{
    /// <summary>
    /// Collects the values of the fields of one object that its CalculationObjectFieldsFieldType
    /// names in CalculatedFieldIDs. The base class aggregates them by the field type's
    /// CalculationType.
    /// </summary>
    public class FieldListCalculator : BaseNumberFieldCalculator, IFieldListCalculator
    {
        #region Properties

        private ContentTypeBasedObject _contentTypeBasedObject;
        public ContentTypeBasedObject ContentTypeBasedObject
        {
            get { return _contentTypeBasedObject; }
        }

        #endregion Properties

        #region Konstruktor

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="contentTypeBasedObject">das Objekt, dessen Felder berechnet werden</param>
        public FieldListCalculator(ContentTypeBasedObject contentTypeBasedObject)
        {
            _contentTypeBasedObject = contentTypeBasedObject;
        }

        #endregion Konstruktor

        #region Methodes

        protected override void ReadValues()
        {
            // Cached per field like the other calculators. The flag is reset by
            // DataContainer.ResetCachingCalculatedFields.
            if (CalculationField.FieldValueHasBeenCalculated)
            {
                return;
            }
            _valueIsInt = true;
            _numberFieldType = null;
            _yearValues = new Dictionary<int, List<double>>();
            _monthValues = new Dictionary<int, List<double>>();
            if (CalculationField != null && CalculationField.BaseFieldType.FieldType == FieldType.BerechnungFelder)
            {
                values = new List<int>();
                doubleValues = new List<double>();
                CalculationObjectFieldsFieldType cft = CalculationField.BaseFieldType as CalculationObjectFieldsFieldType;
                // The fields are taken in the object's order. IDs without a field on the object add
                // nothing.
                foreach (BaseField field in ContentTypeBasedObject.Fields.Where(x => cft.CalculatedFieldIDs.Contains(x.BaseFieldType.ID)))
                {
                    // Formatted and parsed with the same culture, so a decimal separator cannot be
                    // read as a group separator.
                    string strValue = field.GetFieldValue(CultureInfo.CurrentCulture);
                    if (_numberFieldType == null)
                    {
                        //Hier wird der erste wahre Wert bestimmt.
                        ICalculationField calculationField = field as ICalculationField;
                        NumberField numberField = field as NumberField;
                        if (calculationField != null)
                        {
                            _numberFieldType = calculationField.GetNumberFieldTypeOfCalculatingFields();
                        }
                        else if (numberField != null)
                        {
                            _numberFieldType = numberField.BaseFieldType as NumberFieldType;
                        }
                    }
                    // Empty or unparsable values count as 0 in both lists.
                    int intValue = 0;
                    double dblValue = 0;
                    if (!string.IsNullOrEmpty(strValue))
                    {
                        if (!int.TryParse(strValue, out intValue))
                        {
                            //Int-Wert passt nicht zum Feld-Typ. Mindestens ein Double-Wert ist darin enthalten.
                            _valueIsInt = false;
                        }
                        double.TryParse(strValue, out dblValue);
                    }
                    values.Add(intValue);
                    doubleValues.Add(dblValue);

                    // Only calculated fields carry per-year and per-month values. Plain number
                    // fields add nothing to the dictionaries.
                    ICalculationField cfield = field as ICalculationField;
                    if (cfield != null)
                    {
                        foreach (KeyValuePair<int, double> item in cfield.GetYearValues())
                        {
                            if (!_yearValues.ContainsKey(item.Key))
                            {
                                _yearValues.Add(item.Key, new List<double>());
                            }
                            _yearValues[item.Key].Add(item.Value);
                        }
                        foreach (KeyValuePair<int, double> item in cfield.GetMonthValues())
                        {
                            if (!_monthValues.ContainsKey(item.Key))
                            {
                                _monthValues.Add(item.Key, new List<double>());
                            }
                            _monthValues[item.Key].Add(item.Value);
                        }
                    }
                }
            }
            // Also set after an unsupported field type, so that branch is not evaluated again.
            CalculationField.FieldValueHasBeenCalculated = true;
        }

        #endregion Methodes
    }
}
