using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Zeitplaner.Business.Wartung;

namespace Zeitplaner.Data.Wartung
{
    /// <summary>
    /// Computes the Formula of a FormulaFieldType, e.g. "[id1]*[id2]+1", from the fields of one
    /// object: each [id] stands for the value of the object's field whose definition has that ID.
    /// </summary>
    public class FormulaCalculator : BaseNumberFieldCalculator, IFormulaCalculator
    {
        #region Logging

        private static readonly ILog __logger = LogManager.GetLogger(typeof(FormulaCalculator));
        #endregion Logging

        private ContentTypeBasedObject _contentTypeBasedObject;

        #region Konstruktor

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="contentTypeBasedObject">das Objekt, dessen Felder die Formel liest</param>
        public FormulaCalculator(ContentTypeBasedObject contentTypeBasedObject)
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
            if (CalculationField != null && CalculationField.BaseFieldType.FieldType == FieldType.Formel)
            {
                values = new List<int>();
                doubleValues = new List<double>();
                FormulaFieldType fft = CalculationField.BaseFieldType as FormulaFieldType;
                // Decimals and unit of the formula definition format the result.
                _numberFieldType = fft;
                try
                {
                    // An ID without a field on the object stays null and counts as 0, like an
                    // empty or unparsable value in the other calculators.
                    Dictionary<string, BaseField> fields = fft.FormulaFieldIds.Distinct().ToDictionary(id => id, id => _contentTypeBasedObject.Fields.FirstOrDefault(x => x.BaseFieldType.ID == id));
                    Dictionary<string, double> totals = fields.ToDictionary(x => x.Key, x => ReadValue(x.Value));

                    double total = Calculate(fft.Formula, totals);
                    values.Add(IsInt(total) ? (int)total : 0);
                    doubleValues.Add(total);
                    CalculateByKey(_yearValues, fft.Formula, fields, totals, x => x.GetYearValues());
                    CalculateByKey(_monthValues, fft.Formula, fields, totals, x => x.GetMonthValues());
                }
                catch (Exception ex)
                {
                    // An invalid formula leaves the lists empty, so the field shows 0.
                    __logger.Error(string.Format("Error calculating formula '{0}'. Please check your formula field definitions.", fft.Formula), ex);
                    _valueIsInt = true;
                    values = new List<int>();
                    doubleValues = new List<double>();
                    _yearValues = new Dictionary<int, List<double>>();
                    _monthValues = new Dictionary<int, List<double>>();
                }
            }
            // Also set after an unsupported field type or an error, so it is not evaluated again.
            CalculationField.FieldValueHasBeenCalculated = true;
        }

        /// <summary>
        /// Computes the formula once per year or month for which a referenced calculated field has
        /// a value. There a calculated field without a value for that key counts as 0, every other
        /// field with its total value.
        /// </summary>
        private void CalculateByKey(Dictionary<int, List<double>> target, string formula, Dictionary<string, BaseField> fields, Dictionary<string, double> totals, Func<ICalculationField, Dictionary<int, double>> valuesByKey)
        {
            Dictionary<string, Dictionary<int, double>> keyedValues = fields.Where(x => x.Value is ICalculationField).ToDictionary(x => x.Key, x => valuesByKey((ICalculationField)x.Value));
            foreach (int key in keyedValues.Values.SelectMany(x => x.Keys).Distinct())
            {
                Dictionary<string, double> valuesOfKey = totals.ToDictionary(x => x.Key, x => !keyedValues.ContainsKey(x.Key) ? x.Value : keyedValues[x.Key].ContainsKey(key) ? keyedValues[x.Key][key] : 0);
                target.Add(key, new List<double> { Calculate(formula, valuesOfKey) });
            }
        }

        /// <summary>
        /// Replaces each [id] by its value and evaluates the arithmetic with DataTable.Compute.
        /// </summary>
        private double Calculate(string formula, Dictionary<string, double> valuesById)
        {
            string expression = formula;
            foreach (KeyValuePair<string, double> item in valuesById)
            {
                // Exponent notation makes DataTable compute in double: whole numbers would
                // otherwise be Int32 (overflow) and fractions decimal (division by 0 throws).
                // The brackets keep negative values intact.
                expression = expression.Replace("[" + item.Key + "]", "(" + item.Value.ToString("E16", CultureInfo.InvariantCulture) + ")");
            }
            double result = Convert.ToDouble(new DataTable { Locale = CultureInfo.InvariantCulture }.Compute(expression, null), CultureInfo.InvariantCulture);
            if (!IsInt(result))
            {
                _valueIsInt = false;
            }
            return result;
        }

        /// <summary>
        /// Read like the other calculators read their fields; no field, an empty or an unparsable
        /// value gives 0.
        /// </summary>
        private static double ReadValue(BaseField field)
        {
            double value = 0;
            if (field != null)
            {
                double.TryParse(field.GetFieldValue(CultureInfo.CurrentCulture), out value);
            }
            return value;
        }

        private static bool IsInt(double value)
        {
            return value % 1 == 0 && value >= int.MinValue && value <= int.MaxValue;
        }

        #endregion Methodes
    }
}
