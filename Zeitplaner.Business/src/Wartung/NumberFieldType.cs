/*
 * Describes a plain number field type and stores its whole-number flag, decimals, currency flag,
 * currency symbol and unit symbol as "wholeNumber;decimals;isCurrency;currency;unit".
 * SetFieldSettings reads back only as many groups as the string contains and keeps current values
 * for the rest.
 */
namespace Zeitplaner.Business.Wartung
{
    public class NumberFieldType : BaseNumberFieldType
    {
        public NumberFieldType()
        {
            FieldType = FieldType.Zahl;
            Description = "Zahl";
        }

        #region BaseFieldType Implementation

        public override string GetFieldSettings()
        {
            return $"{WholeNumber};{Decimals};{IsCurrency};{CurrencySymbol};{UnitSymbol}";
        }

        public override void SetFieldSettings(string settings)
        {
            if (!string.IsNullOrEmpty(settings))
            {
                string[] values = settings.Split(new[] { ';' });
                // Example: "True;0" sets only WholeNumber and Decimals; "False;2;True;€" also sets
                // the currency; a fifth part adds the unit. Three parts set only the first two
                // values. Malformed bool or int text throws to the caller, because nothing catches
                // it here.
                if (values.Length > 1)
                {
                    WholeNumber = bool.Parse(values[0]);
                    Decimals = int.Parse(values[1]);
                }
                if (values.Length > 3)
                {
                    IsCurrency = bool.Parse(values[2]);
                    CurrencySymbol = values[3];
                }
                if (values.Length > 4)
                {
                    UnitSymbol = values[4];
                }
            }
        }

        public override BaseFieldType Clone()
        {
            return new NumberFieldType
            {
                FieldType = FieldType,
                Name = Name,
                Required = Required,
                OrderNo = OrderNo,
                WholeNumber = WholeNumber,
                Decimals = Decimals,
                IsCurrency = IsCurrency,
                CurrencySymbol = CurrencySymbol,
                UnitSymbol = UnitSymbol
            };
        }
        
        #endregion

        /// <summary>
        /// For a currency type only the currency flags are compared, so two different currency
        /// symbols still count as equal units; otherwise the unit symbols must match exactly.
        /// </summary>
        public bool CheckEqualUnits(NumberFieldType nft)
        {
            if (this.IsCurrency)
            {
                return this.IsCurrency == nft.IsCurrency;
                
            }
            return this.UnitSymbol == nft.UnitSymbol;
        }
    }
}
