/*
 * A text-based telephone field whose Clone copies its field type, name and value into a new
 * instance.
 */
namespace Zeitplaner.Business.Wartung
{    
    public class TelephoneField : BaseTextField
    {
        public override BaseField Clone(ICalculatorFactory calculatorFactory)
        {
            return new TelephoneField() { BaseFieldType = BaseFieldType, Name = Name, Value = Value };
        }
    }
}
