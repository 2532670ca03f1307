/*
 * Checks that a formula field computes its value from the number fields of the same maintenance
 * object, using the CalculatorFactory each field is built with. With a = 2.5 and b = -4,
 * "[a]*[b]+1" gives -10 + 1 = -9.
 */
using System.Globalization;
using Xunit;
using Zeitplaner.Business.Wartung;
using Zeitplaner.Data.Wartung;

namespace Zeitplaner.Tests
{
    public class CalculatorsTests
    {
        [Fact]
        public void FormulaFieldComputesFromTheNumberFieldsOfItsObject()
        {
            var a = new NumberFieldType { ID = "a" };
            var b = new NumberFieldType { ID = "b" };
            var formula = new FormulaFieldType { ID = "f", Formula = "[a]*[b]+1" };
            var objekt = new WartungsObject { ContentType = new ContentType() };
            objekt.ContentType.FieldDefinitions.AddRange(new BaseFieldType[] { a, b, formula });

            // wie ZplFileReader die Felder eines Objekts anlegt
            foreach (var (definition, value) in new[] { ((BaseFieldType)a, "2.5"), (b, "-4"), (formula, "99") })
            {
                // Every field gets a factory made for objekt, the object whose fields the formula
                // reads.
                var field = BaseField.CreateField(definition.FieldType, new CalculatorFactory(objekt));
                field.BaseFieldType = definition;
                // The formula field is given "99" like any other value, and the assertion below
                // expects the computed -9 instead.
                field.SetFieldValue(value, CultureInfo.InvariantCulture);
                objekt.Fields.Add(field);
            }

            Assert.Equal("-9", objekt.Fields[2].GetFieldValue(CultureInfo.InvariantCulture));
        }
    }
}
