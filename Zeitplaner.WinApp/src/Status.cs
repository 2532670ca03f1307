namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Zeichen von Helper.DrawStatusImage: rotes x, grünes Häkchen, gelbes Dreieck.
    /// Eigener Typ in Zeitplaner.WinApp, Zeitplaner.Business.Status ist der Bearbeitungsstand.
    /// </summary>
    public enum Status
    {
        STATUS_FALSCH,
        STATUS_RICHTIG,
        STATUS_UNVOLLST,
    }
}
