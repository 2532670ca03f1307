/*
 * A field whose value is never entered but is produced by a calculator taken from the factory,
 * chosen in the constructor according to the field type. The calculator gets a back-reference to
 * this field and reads its BaseFieldType lazily, so the definition can be set after construction.
 * SetFieldValue is not overridden, so values written through BaseField are ignored. All getters
 * delegate to the calculator.
 */
using System.Collections.Generic;

namespace Zeitplaner.Business.Wartung
{
    /// <summary>
    /// Feld der Berechnungsarten (Berechnung, BerechnungFelder, BerechnungUnterObjekteFelder); der
    /// Wert wird nicht eingegeben, sondern vom passenden Rechner der Fabrik ermittelt.
    /// </summary>
    public class CalculationNumberField : BaseField, ICalculationField
    {
        private readonly FieldType _fieldType;
        private readonly IBaseNumberFieldCalculator _calculator;

        public CalculationNumberField(FieldType fieldType, ICalculatorFactory calculatorFactory)
        {
            _fieldType = fieldType;
            // Any field type other than Berechnung or BerechnungFelder gets the sub-objects
            // calculator; BaseField.CreateField passes only the three calculation types.
            if (fieldType == FieldType.Berechnung)
                _calculator = calculatorFactory.CreateSubContentTypeCalculator();
            else if (fieldType == FieldType.BerechnungFelder)
                _calculator = calculatorFactory.CreateObjectFieldsCalculator();
            else
                _calculator = calculatorFactory.CreateSubObjectsFieldCalculator();
            // Must be set here, because every calculator getter dereferences CalculationField.
            _calculator.CalculationField = this;
        }

        public bool FieldValueHasBeenCalculated { get; set; }

        protected override string GetFieldValue()
        {
            // double.ToString() uses the current culture, which matches the rule in BaseField that
            // stored numbers are in the current culture, so GetFieldValue(culture) can parse and
            // reformat this text.
            return _calculator.Value.ToString();
        }

        protected override string GetDisplayValue()
        {
            return _calculator.DisplayValue;
        }

        /// <summary>
        /// Die Kopie erhält einen eigenen Rechner aus der angegebenen Fabrik.
        /// </summary>
        public override BaseField Clone(ICalculatorFactory calculatorFactory)
        {
            // The copy shares the same BaseFieldType instance and does not clone it.
            return new CalculationNumberField(_fieldType, calculatorFactory)
            {
                BaseFieldType = BaseFieldType,
                Name = Name
            };
        }

        public Dictionary<int, List<double>> GetRawValuesByYear()
        {
            return _calculator.RawValuesByYear;
        }

        public Dictionary<int, List<double>> GetRawValuesByMonth()
        {
            return _calculator.RawValuesByMonth;
        }

        public INumberFieldType GetNumberFieldTypeOfCalculatingFields()
        {
            return _calculator.NumberFieldType;
        }

        public Dictionary<int, double> GetMonthValues()
        {
            return _calculator.ValuesByMonth;
        }

        public Dictionary<int, double> GetYearValues()
        {
            return _calculator.ValuesByYear;
        }

        /// <summary>
        /// Returns Value, which follows the interval, so for Jahr or Monat this is the latest
        /// period rather than a sum over all values.
        /// </summary>
        public double GetTotalValue()
        {
            return _calculator.Value;
        }
    }
}
