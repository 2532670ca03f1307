/*
 * A number field that stores its value as raw text and formats it for display using its
 * NumberFieldType. Display rules apply in order: currency format first, then fixed decimals for
 * numbers that are not whole with more than zero decimals, otherwise the raw text followed by the
 * unit.
 */
using System;

namespace Zeitplaner.Business.Wartung
{
    public class NumberField : BaseField
    {
        private string _value;

        

        public string Value
        {
            get { return _value; }

            set { _value = value; }
        }

        protected override string GetFieldValue()
        {
            return Value;
        }
        
        protected override void SetFieldValue(string value)
        {
            Value = value;
        }
        
        /// <summary>
        /// BaseFieldType must be a NumberFieldType for the cast below. Example: value "3", not
        /// whole, 2 decimals, unit "kg" gives "3.00 kg" in the current culture; an empty value is
        /// returned without a unit.
        /// </summary>
        protected override string GetDisplayValue()
        {      
            if (!string.IsNullOrEmpty(this.Value))
            {
                var numberFieldType = (NumberFieldType)this.BaseFieldType;
                if (numberFieldType.IsCurrency)
                {
                    return double.Parse(this.Value).ToString("C");
                }

                if (!numberFieldType.WholeNumber)
                {
                    var doubleValue = Double.Parse(this.Value);
                    // With zero decimals the value falls through and is shown as typed, plus the
                    // unit.
                    if (numberFieldType.Decimals > 0)
                    {
                        return doubleValue.ToString("N" + numberFieldType.Decimals) + " " + numberFieldType.UnitSymbol;
                    }
                }

                return GetFieldValue() + " " + numberFieldType.UnitSymbol;
            }

            return GetFieldValue();
        }

        public override BaseField Clone(ICalculatorFactory calculatorFactory)
        {
            return new NumberField
            {
                BaseFieldType = BaseFieldType,
                Name = Name,
                Value = Value
            };
        }
    }
}
