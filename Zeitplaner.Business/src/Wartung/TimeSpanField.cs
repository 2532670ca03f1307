/*
 * Holds a period as a start and an end time. The stored value is both times as invariant-culture
 * text joined by a semicolon, so it parses the same under any culture. The display text uses the
 * current culture and asks the field's TimeSpanFieldType whether to show dates only.
 */
using System;
using System.Globalization;

namespace Zeitplaner.Business.Wartung
{
    public class TimeSpanField : BaseField
    {
        #region Properties
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        #endregion

        #region Overrides
        protected override string GetFieldValue()
        {
            return String.Format("{0};{1}",
                Start.ToString(CultureInfo.InvariantCulture),
                End.ToString(CultureInfo.InvariantCulture));
        }

        protected override void SetFieldValue(string value)
        {
            // A null value throws here, and fewer than two parts leaves Start and End unchanged.
            var splits = value.Split(';');
            if (splits.Length > 1)
            {
                Start = DateTime.Parse(splits[0], CultureInfo.InvariantCulture);
                End = DateTime.Parse(splits[1], CultureInfo.InvariantCulture);
            }
        }

        protected override string GetDisplayValue()
        {
            // A minimum or maximum date on either end counts as not set and gives an empty
            // display.
            if (Start == DateTime.MinValue || Start == DateTime.MaxValue ||
                End == DateTime.MinValue || End == DateTime.MaxValue)
            {
                return "";
            }

            // BaseFieldType must be a TimeSpanFieldType, or the cast throws.
            var settings = (TimeSpanFieldType)BaseFieldType;
            if (settings.DateOnly)
            {
                return String.Format("vom {0} bis {1}", Start.ToShortDateString(), End.ToShortDateString());
            }

            return String.Format("vom {0} {1} bis {2} {3}", 
                Start.ToShortDateString(), 
                Start.ToShortTimeString(),
                End.ToShortDateString(),
                End.ToShortTimeString());
        }

        public override BaseField Clone(ICalculatorFactory calculatorFactory)
        {
            return new TimeSpanField() { BaseFieldType = BaseFieldType, Name = Name, Start = Start, End = End };
        }
    }
    #endregion
}
