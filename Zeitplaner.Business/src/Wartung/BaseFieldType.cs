namespace Zeitplaner.Business.Wartung
{
    /// <summary>
    /// Felddefinition eines ContentType; die artspezifischen Einstellungen werden als ein Text
    /// gespeichert (GetFieldSettings / SetFieldSettings).
    /// </summary>
    public abstract class BaseFieldType : BaseItem
    {
        public FieldType FieldType { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public bool Required { get; set; }

        /// <summary>
        /// Reihenfolge der Felder im Objekt
        /// </summary>
        public int OrderNo { get; set; }

        public virtual string GetFieldSettings()
        {
            return string.Empty;
        }

        /// <summary>
        /// Feldarten ohne Einstellungen ignorieren den Text.
        /// </summary>
        public virtual void SetFieldSettings(string settings)
        {
        }

        public abstract BaseFieldType Clone();

        /// <summary>
        /// Neue Felddefinition zur Feldart; Arten ohne eigene Definition (Datum, JaNein, Farbe, Email,
        /// Adresse) werden als Textfeld dieser Art angelegt.
        /// </summary>
        public static BaseFieldType CreateFieldDefinition(FieldType fieldType)
        {
            switch (fieldType)
            {
                case FieldType.Zahl:
                    return new NumberFieldType();
                case FieldType.Zeitraum:
                    return new TimeSpanFieldType();
                case FieldType.Url:
                    return new UrlFieldType();
                case FieldType.Telefon:
                    return new TelephoneFieldType();
                case FieldType.Formel:
                    return new FormulaFieldType();
                case FieldType.Trennlinie:
                    return new SeparatorFieldType();
                case FieldType.Auswahl:
                    return new ChoiceFieldType();
                case FieldType.Berechnung:
                    return new CalculationContentTypeFieldType();
                case FieldType.BerechnungFelder:
                    return new CalculationObjectFieldsFieldType();
                case FieldType.BerechnungUnterObjekteFelder:
                    return new CalculationSubObjectsFieldFieldType();
                default:
                    return new TextFieldType { FieldType = fieldType };
            }
        }
    }

    /// <summary>
    /// Felddefinition mit Zahlenformat (Nachkommastellen, Währung, Einheit)
    /// </summary>
    public abstract class BaseNumberFieldType : BaseFieldType, INumberFieldType
    {
        public bool WholeNumber { get; set; }

        public bool IsCurrency { get; set; }

        public string CurrencySymbol { get; set; }

        public string UnitSymbol { get; set; }

        public int Decimals { get; set; }

        /// <summary>
        /// Währungssymbol bei Währungen, sonst die Einheit
        /// </summary>
        public string DisplaySymbol
        {
            get { return IsCurrency ? CurrencySymbol : UnitSymbol; }
        }
    }
}
