/*
 * Tests field values and field definitions. A number field made by CreateField takes a value in
 * one culture and returns it in another with that culture's decimal separator, while a text field
 * returns the text unchanged. For four definition kinds, settings taken from a filled definition
 * and applied to a fresh one of the same kind must read back unchanged.
 */
using System.Globalization;
using Xunit;
using Zeitplaner.Business.Wartung;

namespace Zeitplaner.Tests
{
    public class WartungTests
    {
        [Fact]
        public void CreatedNumberFieldConvertsItsValueBetweenCultures()
        {
            // CreateField is given null as its second argument; the definition is then attached by
            // hand before the value is set.
            var field = BaseField.CreateField(FieldType.Zahl, null);
            field.BaseFieldType = BaseFieldType.CreateFieldDefinition(FieldType.Zahl);
            // The value is read with the invariant culture, so the point is the decimal separator.
            field.SetFieldValue("1234.5", CultureInfo.InvariantCulture);

            Assert.IsType<NumberField>(field);
            Assert.Equal("1234.5", field.GetFieldValue(CultureInfo.InvariantCulture));
            // The same stored number comes out with a comma under German formatting.
            Assert.Equal("1234,5", field.GetFieldValue(CultureInfo.GetCultureInfo("de-DE")));

            // Textfelder werden nicht umgerechnet
            var text = BaseField.CreateField(FieldType.Text, null);
            // The German culture is given, but the text keeps its point, because text fields are
            // not converted.
            text.SetFieldValue("1234.5", CultureInfo.GetCultureInfo("de-DE"));
            Assert.Equal("1234.5", text.GetFieldValue(CultureInfo.InvariantCulture));
        }

        [Theory]
        [InlineData(FieldType.Auswahl)]
        [InlineData(FieldType.Berechnung)]
        [InlineData(FieldType.BerechnungFelder)]
        [InlineData(FieldType.BerechnungUnterObjekteFelder)]
        public void FieldDefinitionSettingsRoundTrip(FieldType fieldType)
        {
            var definition = BaseFieldType.CreateFieldDefinition(fieldType);
            // Taken before Fill, so the NotEqual below shows that Fill changed the settings;
            // otherwise an empty round trip would also pass.
            var defaultSettings = definition.GetFieldSettings();
            Fill(definition);
            var settings = definition.GetFieldSettings();

            var copy = BaseFieldType.CreateFieldDefinition(fieldType);
            // A fresh definition of the same kind gets the settings, so they alone must carry
            // every value that Fill set.
            copy.SetFieldSettings(settings);

            Assert.NotEqual(defaultSettings, settings);
            Assert.Equal(definition.GetType(), copy.GetType());
            Assert.Equal(settings, copy.GetFieldSettings());
        }

        /// <summary>
        /// Each block runs only when the definition has that type. A kind that matches none of them
        /// keeps its default settings and fails the NotEqual check in the round trip.
        /// </summary>
        private static void Fill(BaseFieldType definition)
        {
            var choice = definition as ChoiceFieldType;
            if (choice != null)
                choice.Choices.AddRange(new[] { "rot", "grün" });

            var contentType = definition as CalculationContentTypeFieldType;
            if (contentType != null)
            {
                contentType.IsWorkingType = false;
                contentType.WorkingTypeID = "w1";
                contentType.DocumentTypeID = "d1";
                contentType.CalculatedFieldID = "f1";
                contentType.CalculationType = CalculationType.Maximum;
                contentType.CalculationInverval = CalculationInvervalType.Monat;
            }

            var objectFields = definition as CalculationObjectFieldsFieldType;
            if (objectFields != null)
            {
                objectFields.CalculatedFieldIDs.AddRange(new[] { "f1", "f2" });
                objectFields.CalculationType = CalculationType.Durchschnitt;
            }

            var subObjects = definition as CalculationSubObjectsFieldFieldType;
            if (subObjects != null)
            {
                subObjects.ObjectTypeID = "o1";
                subObjects.CalculatedFieldID = "f1";
                subObjects.CalculationInverval = CalculationInvervalType.Jahr;
            }
        }
    }
}
