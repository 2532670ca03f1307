using System;
using System.Text.RegularExpressions;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Importregel: passt der Name eines importierten Termins zu Text (über Operator), erhält er
    /// die Farbe, Kategorie und Verknüpfung der Regel
    /// </summary>
    public class ImportRule : BaseItem
    {
        public string Text { get; set; }
        public CompareRuleOperator Operator { get; set; }

        /// <summary>
        /// Flag, ob Groß-/Kleinschreibung ignoriert wird
        /// </summary>
        public bool CaseInvariant { get; set; }

        public Farbe Farbe { get; set; }
        public Kategorie Kategorie { get; set; }
        public Link Link { get; set; }

        /// <summary>
        /// Testet, ob der Name des Termins die Regel erfüllt
        /// </summary>
        public bool Matches(Termin termin)
        {
            // Imported entries may have no subject.
            string name = termin.Name ?? string.Empty;
            StringComparison comparison = CaseInvariant ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            switch (Operator)
            {
                case CompareRuleOperator.Equals:
                    return string.Equals(name, Text, comparison);
                case CompareRuleOperator.Contains:
                    return name.IndexOf(Text, comparison) >= 0;
                case CompareRuleOperator.StartsWith:
                    return name.StartsWith(Text, comparison);
                case CompareRuleOperator.EndsWith:
                    return name.EndsWith(Text, comparison);
                case CompareRuleOperator.Regex:
                    return Regex.IsMatch(name, Text, CaseInvariant ? RegexOptions.IgnoreCase | RegexOptions.CultureInvariant : RegexOptions.None);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Überträgt die gesetzten Regeldaten (Farbe, Kategorie, Verknüpfung) auf den Termin
        /// </summary>
        /// <returns>true, wenn sich am Termin etwas geändert hat</returns>
        public bool SetRuleData(Termin termin)
        {
            bool changed = false;
            if (Farbe != null && termin.Farbe != Farbe)
            {
                termin.Farbe = Farbe;
                changed = true;
            }
            if (Kategorie != null && termin.Kategorie != Kategorie)
            {
                termin.Kategorie = Kategorie;
                changed = true;
            }
            if (Link != null && termin.Link != Link)
            {
                termin.Link = Link;
                changed = true;
            }
            return changed;
        }
    }
}
