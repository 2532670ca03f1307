namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Welche Farben eine Ansicht zeigt: die von Hand gesetzten Tagesfarben oder die Farben der
    /// Termine bzw. Aufgaben.
    /// </summary>
    public enum FarbAnsichtsArt
    {
        ManuelleFarben,
        TerminFarben,
        AufgabenFarben,
    }

    /// <summary>
    /// Anordnung der Tage in der Jahresansicht. Wird aus der Einstellung KalDayOrder (int,
    /// Vorgabe 0) gecastet, daher WeekDayOrder = 0.
    /// </summary>
    public enum YearDayOrder
    {
        WeekDayOrder = 0,
        DayNumberOrder = 1,
    }

    /// <summary>
    /// Welche Tagesdaten der Jahreswandkalender zeigt; SettingValues nimmt die Auswahl aus den
    /// Einstellungen.
    /// </summary>
    public enum WandKalenderType
    {
        TagesInfo,
        Termine,
        Aufgaben,
        Ereignisse,
        SettingValues,
        Namenstagskalender,
    }
}
