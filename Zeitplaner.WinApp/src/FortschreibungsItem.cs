/*
 * Wraps a FortschreibungsArt so that a list can show a German label for it; ToString maps each
 * known value to its display text.
 */
using Zeitplaner.Business;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Eintrag der Auswahl der Fortschreibungsart; die Einträge stehen in der Reihenfolge von
    /// FortschreibungsArt, weil der Listenindex auf die Art gecastet wird.
    /// </summary>
    public class FortschreibungsItem
    {
        /// <summary>
        /// Fixed at construction, so an item always shows the same label.
        /// </summary>
        private readonly FortschreibungsArt _art;

        public FortschreibungsItem(FortschreibungsArt art)
        {
            _art = art;
        }

        public override string ToString()
        {
            // List controls that have no DisplayMember show an object's ToString, so this switch
            // supplies the visible text of each entry.
            switch (_art)
            {
                case FortschreibungsArt.None: return "Keine Fortschreibung";
                case FortschreibungsArt.Dayly: return "Täglich";
                case FortschreibungsArt.Weekly: return "Wöchentlich";
                case FortschreibungsArt.Monthly: return "Monatlich";
                case FortschreibungsArt.XWeekdayInMonth: return "X. Wochentag im Monat";
                case FortschreibungsArt.XLastWeekdayInMonth: return "X. letzter Wochentag im Monat";
                case FortschreibungsArt.XDayInMonth: return "X. Tag im Monat";
                case FortschreibungsArt.XLastDayInMonth: return "X. letzter Tag im Monat";
                case FortschreibungsArt.Yearly: return "Jährlich";
                case FortschreibungsArt.UserDefined: return "Benutzerdefiniert";
                case FortschreibungsArt.Wochenfortschreibung: return "Schemabasierte Wochenfortschreibung";
                case FortschreibungsArt.DaylyOnlyChangeExisting: return "Täglich (nur bestehende Einträge ändern)";
                // A value with no case here shows its enum member name, or its number if it is not
                // a defined member of FortschreibungsArt.
                default: return _art.ToString();
            }
        }
    }
}
