/*
 * A plain text field whose Clone copies its field type, name and value into a new instance.
 */
namespace Zeitplaner.Business.Wartung
{    
    public class TextField : BaseTextField
    {      
        public override BaseField Clone(ICalculatorFactory calculatorFactory)
        {
            return new TextField() { BaseFieldType = BaseFieldType, Name = Name, Value = Value };
        }
    }
}
