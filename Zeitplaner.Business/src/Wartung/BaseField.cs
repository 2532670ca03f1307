using System;
using System.Globalization;

namespace Zeitplaner.Business.Wartung
{
    /// <summary>
    /// Basis aller Felder eines ContentTypeBasedObject. Zahlenwerte werden intern in der aktuellen
    /// Kultur gehalten; die öffentlichen Get/SetFieldValue rechnen sie in die angegebene Kultur um.
    /// </summary>
    public abstract class BaseField : BaseItem, IBaseField
    {
        public BaseFieldType BaseFieldType { get; set; }

        public string Name { get; set; }

        protected abstract string GetFieldValue();

        /// <summary>
        /// Felder ohne gespeicherten Wert (z.B. Trennlinie) ignorieren den Wert.
        /// </summary>
        protected virtual void SetFieldValue(string value)
        {
        }

        protected virtual string GetDisplayValue()
        {
            return GetFieldValue();
        }

        public abstract BaseField Clone(ICalculatorFactory calculatorFactory);

        /// <summary>
        /// Wert des Feldes; Zahlen werden in culture formatiert, alle anderen Werte unverändert geliefert.
        /// </summary>
        public string GetFieldValue(CultureInfo culture)
        {
            return ConvertNumber(GetFieldValue(), CultureInfo.CurrentCulture, culture);
        }

        /// <summary>
        /// setzt den Wert; eine Zahl wird aus formatProvider gelesen (z.B. der Kultur der Datei)
        /// </summary>
        public void SetFieldValue(string value, IFormatProvider formatProvider)
        {
            SetFieldValue(ConvertNumber(value, formatProvider, CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Nur Zahlen- und Berechnungsfelder halten Zahlen; nicht lesbare Werte bleiben unverändert.
        /// </summary>
        private string ConvertNumber(string value, IFormatProvider from, IFormatProvider to)
        {
            double number;
            if ((this is NumberField || this is ICalculationField)
                && double.TryParse(value, NumberStyles.Float, from, out number))
            {
                return number.ToString(to);
            }

            return value;
        }

        /// <summary>
        /// Neues, leeres Feld zur Feldart; Arten ohne eigene Feldklasse (Datum, JaNein, Auswahl,
        /// Farbe, Email, Adresse) halten ihren Wert als Text.
        /// </summary>
        public static BaseField CreateField(FieldType fieldType, ICalculatorFactory calculatorFactory)
        {
            switch (fieldType)
            {
                case FieldType.Zahl:
                    return new NumberField();
                case FieldType.Zeitraum:
                    return new TimeSpanField();
                case FieldType.Url:
                    return new UrlField();
                case FieldType.Telefon:
                    return new TelephoneField();
                case FieldType.Formel:
                    return new FormulaField(calculatorFactory);
                case FieldType.Trennlinie:
                    return new SeparatorField();
                case FieldType.Berechnung:
                case FieldType.BerechnungFelder:
                case FieldType.BerechnungUnterObjekteFelder:
                    return new CalculationNumberField(fieldType, calculatorFactory);
                default:
                    return new TextField();
            }
        }
    }

    /// <summary>
    /// Feld mit einem Textwert
    /// </summary>
    public abstract class BaseTextField : BaseField
    {
        public string Value { get; set; }

        protected override string GetFieldValue()
        {
            return Value;
        }

        protected override void SetFieldValue(string value)
        {
            Value = value;
        }
    }
}
