/*
 * A field whose value is computed rather than stored: it gets a formula calculator from the
 * factory, links itself to it, and forwards every value, display and aggregate query to it. Writes
 * through SetFieldValue are dropped, so the value changes only through the calculator. Clone
 * builds a new field with its own calculator from the given factory and copies only the type and
 * name.
 */
#region Using Directives

using System.Collections.Generic;

#endregion

namespace Zeitplaner.Business.Wartung
{
    public class FormulaField : BaseField, ICalculationField
    {
        private IFormulaCalculator FormulaCalculator;
        private bool _fieldValueHasBeenCalculated;

        public bool FieldValueHasBeenCalculated
        {
            get { return _fieldValueHasBeenCalculated; }
            set { _fieldValueHasBeenCalculated = value; }
        }

        public FormulaField(ICalculatorFactory calculatorFactory)
        {
            FormulaCalculator = calculatorFactory.CreateFormulaCalculator();
            // The calculator is given this field as its CalculationField right after it is
            // created, before any value is read.
            FormulaCalculator.CalculationField = this;
        }

        #region IBaseField Implementation

        protected override string GetFieldValue()
        {
            // Value is a double here, so the text follows the current culture's number format.
            return FormulaCalculator.Value.ToString();
        }

        /// <summary>
        /// Intentionally empty: a stored value is never kept, because the calculator produces it.
        /// </summary>
        protected override void SetFieldValue(string value)
        {
        }

        protected override string GetDisplayValue()
        {
            return FormulaCalculator.DisplayValue;
        }

        /// <summary>
        /// The factory passed in creates a fresh calculator, so the clone and the original never
        /// share calculation state.
        /// </summary>
        public override BaseField Clone(ICalculatorFactory calculatorFactory)
        {
            return new FormulaField(calculatorFactory)
            {
                BaseFieldType = BaseFieldType,
                Name = Name
            };
        }

        #endregion

        /// <summary>
        /// These getters hand out the calculator's own collections rather than copies.
        /// </summary>
        public Dictionary<int, List<double>> GetRawValuesByYear()
        {
            return FormulaCalculator.RawValuesByYear;
        }

        public Dictionary<int, List<double>> GetRawValuesByMonth()
        {
            return FormulaCalculator.RawValuesByMonth;
        }

        public INumberFieldType GetNumberFieldTypeOfCalculatingFields()
        {
            return FormulaCalculator.NumberFieldType;
        }

        public Dictionary<int,double> GetMonthValues()
        {
            return FormulaCalculator.ValuesByMonth;
        }

        public Dictionary<int,double> GetYearValues()
        {
            return FormulaCalculator.ValuesByYear;
        }

        public double GetTotalValue()
        {
            return FormulaCalculator.Value;
        }
    }
}
