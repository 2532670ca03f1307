namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Ergebnis von UpdateChecker.CheckForUpdate.
    /// </summary>
    public enum UpdateCheck
    {
        VersionIsUpToDate,
        NewUpdate,
        NoConnection,
        Error,
    }

    /// <summary>
    /// Ergebnis der Lizenzprüfung in RegistrationInfo.
    /// </summary>
    public enum RegistrationCode
    {
        ValidLicence,
        InvalidLicence,
        InvalidTestingLicence,
        InvalidUpdate,
        OutOfDate,
    }
}
