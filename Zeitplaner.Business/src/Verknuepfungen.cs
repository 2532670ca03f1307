using System;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Recurrence kinds; serialized by ordinal, so append only. Wochenfortschreibung is for
    /// processes only.
    /// </summary>
    [Serializable]
    public enum FortschreibungsArt
    {
        None,
        Dayly,
        Weekly,
        Monthly,
        XWeekdayInMonth,
        XLastWeekdayInMonth,
        XDayInMonth,
        XLastDayInMonth,
        Yearly,
        UserDefined,
        Wochenfortschreibung,		// die ist nur für Prozesse
        DaylyOnlyChangeExisting,    // Tagesfortschreibung die nur bestehende verändert NICHT erzeugt

        // Namen der Eingabemaske (FortschreibungsDataInput) für dieselben Arten. Sie bekommen
        // keine eigenen Werte: die Maske castet den Listenindex auf die Art, und Fortschreibung
        // berechnet nur die Arten oben.
        CostumDaily = Dayly,
        CostumWeekly = Weekly,
        CostumMonthly = Monthly,
        CostumBimonthly = XWeekdayInMonth,
        CostumQuarter = XLastWeekdayInMonth,
        CostumQuadri = XDayInMonth,
        CostumSemester = XLastDayInMonth,
        CostumYearly = Yearly,
        CostumUser = UserDefined,
        Irregular = Wochenfortschreibung,
        CostumRepeatDaily = DaylyOnlyChangeExisting,
    }

    /// <summary>
    /// Gemeinsmes Interface für alle Klassen die eine Verknüpfung mit anderen Objekten ermöglichen
    /// </summary>
    public interface IVerknuepfung : IBaseItem
    {
        /// <summary>
        /// Testet, ob die Verknüpfung an dem übergebenen Datum vorhanden ist
        /// </summary>
        bool IsValid(DateTime date);
        /// <summary>
        /// Testet, ob die Verknüpfung im Datum-Intervall vorhanden ist
        /// </summary>
        bool IsValid(DateTime from, DateTime to);
        /// <summary>
        /// Testet, ob die Verknüpfung in Teilen im Datum-Intervall vorhanden ist
        /// </summary>
        bool IsPartialValid(DateTime from, DateTime to);

        /// <summary>
        /// When ValidInfinite is set, EndDate presumably has no effect on validity.
        /// </summary>
        string Name { get; set; }
        string Description { get; set; }
        bool ValidInfinite { get; set; }
        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }
    }
}
