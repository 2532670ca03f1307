/*
 * Every public getter re-reads the values and then aggregates them. Calculation type and interval
 * come from CalculationField.BaseFieldType when it implements ICalculationFieldType; otherwise the
 * getters fall back to Summe and NotSet. CalculationField must be set before any getter runs.
 * Value returns either the total or the latest year or month, depending on the interval, and
 * DisplayValue formats that number with the decimals and symbol chosen from the collected data.
 */
using System.Collections.Generic;
using System.Linq;
using Zeitplaner.Business.Base;

namespace Zeitplaner.Business.Wartung
{
    /// <summary>
    /// Basis der Rechner für Berechnungsfelder: ReadValues sammelt die Werte, die Basis fasst sie
    /// nach Rechenart (CalculationType) und Intervall der Felddefinition des CalculationField zusammen.
    /// Jede Abfrage ruft zuerst ReadValues auf.
    /// </summary>
    public abstract class BaseNumberFieldCalculator : IBaseNumberFieldCalculator
    {
        /// <summary>
        /// alle Werte sind ganze Zahlen: die Anzeige hat dann keine Nachkommastellen
        /// </summary>
        protected bool _valueIsInt = true;
        /// <summary>
        /// Can stay null after ReadValues; DisplayValue then uses 2 decimals and adds no symbol.
        /// </summary>
        protected INumberFieldType _numberFieldType;
        /// <summary>
        /// Werte je Jahr bzw. je Monatsnummer (Jahr * 12 + Monat - 1)
        /// </summary>
        protected Dictionary<int, List<double>> _yearValues = new Dictionary<int, List<double>>();
        /// <summary>
        /// LastValue takes the highest key as the latest period. This holds only as long as the
        /// keys grow with time, as the month formula above makes them do (month 3 of year 1 gives
        /// 1*12+2 = 14).
        /// </summary>
        protected Dictionary<int, List<double>> _monthValues = new Dictionary<int, List<double>>();
        /// <summary>
        /// alle Werte als ganze Zahlen (nicht ganzzahlige als 0) und als Dezimalzahlen; gerechnet
        /// wird mit doubleValues
        /// </summary>
        protected List<int> values = new List<int>();
        protected List<double> doubleValues = new List<double>();

        /// <summary>
        /// Read by FieldCalculationType and FieldInvervalType without a null check, so a getter
        /// called before this is assigned throws a NullReferenceException.
        /// </summary>
        public ICalculationField CalculationField { get; set; }

        /// <summary>
        /// füllt values, doubleValues, _yearValues, _monthValues, _valueIsInt und _numberFieldType
        /// </summary>
        protected abstract void ReadValues();

        /// <summary>
        /// Rechenart der Felddefinition; Summe, wenn sie keine Berechnungsdefinition ist
        /// </summary>
        private CalculationType FieldCalculationType
        {
            get
            {
                // A null BaseFieldType also yields null through the cast, so it counts as Summe as
                // well.
                var calculationFieldType = CalculationField.BaseFieldType as ICalculationFieldType;
                return calculationFieldType != null ? calculationFieldType.CalculationType : CalculationType.Summe;
            }
        }

        public INumberFieldType NumberFieldType
        {
            get
            {
                // Reads first, so the returned definition matches the values just collected.
                ReadValues();
                return _numberFieldType;
            }
        }

        /// <summary>
        /// Gesamt (und NotSet): Rechenart über alle Werte; Jahr/Monat: Wert des letzten Jahres bzw.
        /// Monats mit Werten (0, wenn es keinen gibt).
        /// </summary>
        public double Value
        {
            get
            {
                // Example with Jahr: if ValuesByYear is {4: 10, 7: 3}, then Value is 3, the value
                // of the highest key, not a total over all years.
                switch (FieldInvervalType)
                {
                    case FieldInvervalType.Jahr:
                        return LastValue(ValuesByYear);
                    case FieldInvervalType.Monat:
                        return LastValue(ValuesByMonth);
                    default:
                        // Gesamt and NotSet both end here, so a non-calculation definition gives
                        // the sum of all values.
                        return Total(FieldCalculationType);
                }
            }
        }

        /// <summary>
        /// Value mit den Nachkommastellen und dem Symbol der Zahlendefinition; eine Anzahl ohne Symbol
        /// </summary>
        public string DisplayValue
        {
            get
            {
                // Value runs first because it calls ReadValues, which sets _valueIsInt and
                // _numberFieldType before the lines below read them.
                var value = Value;
                if (FieldCalculationType == CalculationType.Anzahl)
                    return value.ToString("N0");

                // Example: values 1 and 2 with Durchschnitt give 1.5, which shows with Decimals
                // places (0 if WholeNumber, 2 without a definition). The same integer values with
                // Summe give 3 and 0 decimals.
                var decimals = _valueIsInt && FieldCalculationType != CalculationType.Durchschnitt
                    ? 0
                    : _numberFieldType == null ? 2 : _numberFieldType.WholeNumber ? 0 : _numberFieldType.Decimals;
                // The "N" format rounds to the given number of decimals and adds the current
                // culture's group separators, for example 1234.5 with N1 gives "1,234.5" under
                // en-US.
                var text = value.ToString("N" + decimals);
                if (_numberFieldType != null && !string.IsNullOrEmpty(_numberFieldType.DisplaySymbol))
                    text += " " + _numberFieldType.DisplaySymbol;
                return text;
            }
        }

        /// <summary>
        /// Max, Min, Sum, Count and Avarage ignore the definition's calculation type and interval
        /// and always aggregate all values.
        /// </summary>
        public double Max
        {
            get { return Total(CalculationType.Maximum); }
        }

        public double Min
        {
            get { return Total(CalculationType.Minimum); }
        }

        public double Sum
        {
            get { return Total(CalculationType.Summe); }
        }

        public int Count
        {
            // The cast to int drops any fractional part of the aggregated result.
            get { return (int)Total(CalculationType.Anzahl); }
        }

        public double Avarage
        {
            get { return Total(CalculationType.Durchschnitt); }
        }

        public Dictionary<int, List<double>> RawValuesByYear
        {
            get
            {
                ReadValues();
                return _yearValues;
            }
        }

        /// <summary>
        /// Only ValuesByYear and ValuesByMonth follow the definition's calculation type; the other
        /// per-period getters use a fixed type.
        /// </summary>
        public Dictionary<int, double> ValuesByYear
        {
            get { return ByYear(FieldCalculationType); }
        }

        public Dictionary<int, double> MaxByYear
        {
            get { return ByYear(CalculationType.Maximum); }
        }

        public Dictionary<int, double> MinByYear
        {
            get { return ByYear(CalculationType.Minimum); }
        }

        public Dictionary<int, double> SumByYear
        {
            get { return ByYear(CalculationType.Summe); }
        }

        public Dictionary<int, double> CountByYear
        {
            get { return ByYear(CalculationType.Anzahl); }
        }

        public Dictionary<int, double> AvarageByYear
        {
            get { return ByYear(CalculationType.Durchschnitt); }
        }

        public Dictionary<int, List<double>> RawValuesByMonth
        {
            get
            {
                ReadValues();
                return _monthValues;
            }
        }

        public Dictionary<int, double> ValuesByMonth
        {
            get { return ByMonth(FieldCalculationType); }
        }

        public Dictionary<int, double> MaxByMonth
        {
            get { return ByMonth(CalculationType.Maximum); }
        }

        public Dictionary<int, double> MinByMonth
        {
            get { return ByMonth(CalculationType.Minimum); }
        }

        public Dictionary<int, double> SumByMonth
        {
            get { return ByMonth(CalculationType.Summe); }
        }

        public Dictionary<int, double> CountByMonth
        {
            get { return ByMonth(CalculationType.Anzahl); }
        }

        public Dictionary<int, double> AvarageByMonth
        {
            get { return ByMonth(CalculationType.Durchschnitt); }
        }

        /// <summary>
        /// Intervall der Berechnungsdefinition des Feldes; NotSet bei anderen Felddefinitionen
        /// </summary>
        public FieldInvervalType FieldInvervalType
        {
            get
            {
                var calculationFieldType = CalculationField.BaseFieldType as ICalculationFieldType;
                if (calculationFieldType == null)
                    return FieldInvervalType.NotSet;
                // Any interval other than Jahr or Monat becomes Gesamt. NotSet is returned only
                // when the definition is not a calculation definition.
                switch (calculationFieldType.CalculationInverval)
                {
                    case CalculationInvervalType.Jahr:
                        return FieldInvervalType.Jahr;
                    case CalculationInvervalType.Monat:
                        return FieldInvervalType.Monat;
                    default:
                        return FieldInvervalType.Gesamt;
                }
            }
        }

        private double Total(CalculationType calculationType)
        {
            ReadValues();
            return NumberAggregator.Aggregate(doubleValues, calculationType);
        }

        private Dictionary<int, double> ByYear(CalculationType calculationType)
        {
            ReadValues();
            // Each year key is aggregated separately from its own list of values.
            return NumberAggregator.AggregateByKey(_yearValues, calculationType);
        }

        private Dictionary<int, double> ByMonth(CalculationType calculationType)
        {
            ReadValues();
            return NumberAggregator.AggregateByKey(_monthValues, calculationType);
        }

        private static double LastValue(Dictionary<int, double> valuesByKey)
        {
            // An empty dictionary gives 0 and not an exception from Max.
            return valuesByKey.Count == 0 ? 0 : valuesByKey[valuesByKey.Keys.Max()];
        }
    }
}
