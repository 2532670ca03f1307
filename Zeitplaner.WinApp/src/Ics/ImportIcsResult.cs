namespace Zeitplaner.WinApp.Ics
{
    /// <summary>
    /// Ergebnis eines ics-Imports; None: noch nicht importiert.
    /// </summary>
    public enum ImportIcsResult
    {
        None,
        Success,
        NoEvents,
        Error,
    }
}
