/*
 * A layout-only field whose display value and stored value are the same: a line of 200 dashes or
 * the header text, chosen by its SeparatorFieldType.
 */
namespace Zeitplaner.Business.Wartung
{
    public class SeparatorField : BaseField
    {
        protected override string GetDisplayValue()
        {
            // BaseFieldType must be a SeparatorFieldType, or this cast throws.
            var fieldType = (SeparatorFieldType) BaseFieldType;
            return fieldType.SeparatorLine ? string.Empty.PadRight(200, '-') : fieldType.HeaderText;
        }

        protected override string GetFieldValue()
        {
            return GetDisplayValue();
        }

        public override BaseField Clone(ICalculatorFactory calculatorFactory)
        {
            return new SeparatorField {BaseFieldType = BaseFieldType, Name = Name};
        }
    }
}
