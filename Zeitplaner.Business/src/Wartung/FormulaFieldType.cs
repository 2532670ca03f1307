/*
 * Describes a formula field type, holding the formula text, decimals, unit symbol and calculation
 * interval, and storing them as one semicolon-separated settings string. GetFieldSettings writes
 * formula;decimals;unit;interval, and SetFieldSettings reads that string back, keeping defaults
 * for parts that are missing or cannot be parsed. FormulaFieldIds pulls the bracketed references
 * out of the formula, and UpdateCalculatedFieldIs rewrites them using a map from old ids to new
 * ids.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Zeitplaner.Business.Base;

namespace Zeitplaner.Business.Wartung
{
    public class FormulaFieldType : BaseNumberFieldType, ICalculationFieldType
    {
        private string _formula;

        public string Formula
        {
            get { return _formula; }
            set { _formula = value; }
        }

        /// <summary>
        /// Defaults are two decimals, a sum and the overall interval until settings are loaded.
        /// </summary>
        public FormulaFieldType()
        {
            FieldType = FieldType.Formel;
            Decimals = 2;
            CalculationType = CalculationType.Summe;
            CalculationInverval = CalculationInvervalType.Gesamt;
            Description = "Formel";
        }

        #region BaseFieldType Implementation

        public override string GetFieldSettings()
        {
            return
                $"{Formula};{Decimals};{UnitSymbol};{CalculationInverval}";
        }

        public override void SetFieldSettings(string settings)
        {
            // The whole string is taken as the formula first, so a bare formula such as "[a]+[b]"
            // with two or fewer parts stays complete.
            Formula = settings;
            if (!string.IsNullOrEmpty(settings))
            {
                string[] values = settings.Split(new[]
                {
                    ';'
                });
                // Example: "[a]*2;3;kg;Gesamt" splits into four parts, giving formula "[a]*2", 3
                // decimals, unit "kg" and interval Gesamt; a formula containing a semicolon would
                // be cut at it.
                if (values.Length > 2)
                {
                    Formula = values[0];
                    try
                    {
                        // If the text is not a number, the previous value is kept, which is 2 for
                        // a new instance.
                        Decimals = int.Parse(values[1]);
                    }
                    catch (Exception)
                    {
                    }
                    UnitSymbol = values[2];
                }
                if (values.Length > 3)
                {
                    try
                    {
                        // If the name does not match, the interval keeps its previous value.
                        CalculationInverval =
                            (CalculationInvervalType)
                                Enum.Parse(typeof (CalculationInvervalType), values[3]);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // The description is rebuilt from the formula on every load, replacing the plain
            // "Formel".
            Description = "Formel: " + Formula;
        }

        public override BaseFieldType Clone()
        {
            // CalculationType and Description come from the constructor defaults here, not from
            // this instance.
            return new FormulaFieldType
            {
                FieldType = FieldType,
                Name = Name,
                Required = Required,
                OrderNo = OrderNo,
                Formula = Formula,
                Decimals = Decimals,
                UnitSymbol = UnitSymbol,
                CalculationInverval = CalculationInverval
            };
        }

        #endregion

        #region ICalculationFieldType Members

        public CalculationType CalculationType { get; set; }
        
        public CalculationInvervalType CalculationInverval { get; set; }
        /// <summary>
        /// Evaluated lazily on each enumeration; the non-greedy pattern makes "[a]+[b]" yield "a"
        /// and "b", and a repeated reference is yielded once per occurrence.
        /// </summary>
        public IEnumerable<string> FormulaFieldIds
        {
            get
            {
                var matchRegex = new Regex(@"\[.*?\]");
                foreach (Match foundMatch in matchRegex.Matches(Formula))
                {
                    yield return foundMatch.Value.Replace("[", "").Replace("]", "");
                }
            }
        }
        /// <summary>
        /// Keys are applied one after another across the whole formula text, so text inserted for
        /// one key can be matched by a later key.
        /// </summary>
        public void UpdateCalculatedFieldIs(IDictionary<string, string> idsMap)
        {
            foreach (var key in idsMap.Keys)
            {
                // Replace already swaps every occurrence, so one pass is enough even when the new
                // id contains the key.
                if (Formula.Contains(key))
                {
                    Formula = Formula.Replace(key, idsMap[key]);
                }
            }
        }

        #endregion
    }
}
