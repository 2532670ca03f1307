namespace Zeitplaner.Business.Wartung
{
    /// <summary>
    /// Art der Terminvorgabe eines Arbeitstyps (WorkingType.RememberType); 0 = keine Erinnerung
    /// </summary>
    public enum WartungsTerminTyp
    {
        KeinTermin = 0,
        Woche = 1,
        Monat = 2,
        Jahr = 3,
    }

    /// <summary>
    /// Create-Protokoll-Verhalten eines Arbeitstyps (WorkingType.CreateProtkollType); 1 ist der
    /// Vorgabewert neuer Arbeitstypen.
    /// </summary>
    public enum CreateProtkollTypes
    {
        VOR_EXECUTION = 1,
    }
}
