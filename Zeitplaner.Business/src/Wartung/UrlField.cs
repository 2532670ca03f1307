/*
 * A text-based URL field whose Clone copies its field type, name and value into a new instance.
 */
namespace Zeitplaner.Business.Wartung
{    
    public class UrlField : BaseTextField
    {
        public override BaseField Clone(ICalculatorFactory calculatorFactory)
        {
            return new UrlField() { BaseFieldType = BaseFieldType, Name = Name, Value = Value };
        }
    }
}
