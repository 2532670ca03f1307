/*
 * Reduces a set of numbers to one value by the chosen calculation type, either for a single
 * collection or for each key of a dictionary of lists.
 */
using System.Collections.Generic;
using System.Linq;
using Zeitplaner.Business.Wartung;

namespace Zeitplaner.Business.Base
{
    /// <summary>
    /// Fasst Zahlenwerte nach einer CalculationType zusammen; eine leere Menge ergibt 0.
    /// </summary>
    public static class NumberAggregator
    {
        public static double Aggregate(ICollection<double> values, CalculationType calculationType)
        {
            // Count is checked before the empty test, so an empty set gives 0 here too.
            if (calculationType == CalculationType.Anzahl)
                return values.Count;
            // LINQ Average, Max and Min throw on an empty sequence, so empty input returns 0
            // before reaching them.
            if (values.Count == 0)
                return 0;

            switch (calculationType)
            {
                case CalculationType.Durchschnitt:
                    return values.Average();
                case CalculationType.Maximum:
                    return values.Max();
                case CalculationType.Minimum:
                    return values.Min();
                // Any other type sums the values: 2, 3 and 5 give 10.
                default:
                    return values.Sum();
            }
        }

        /// <summary>
        /// Aggregat je Schlüssel (Jahr oder Monatsnummer)
        /// </summary>
        public static Dictionary<int, double> AggregateByKey(Dictionary<int, List<double>> values,
            CalculationType calculationType)
        {
            // Each key keeps its own aggregate; a key with an empty list maps to 0.
            return values.ToDictionary(x => x.Key, x => Aggregate(x.Value, calculationType));
        }
    }
}
