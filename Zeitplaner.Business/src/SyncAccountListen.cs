using Zeitplaner.Business.Sync;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Liste der Google-Konten
    /// </summary>
    public class GoogleAccountListe : BaseSyncAccountListe<GoogleAccount>
    {
    }

    /// <summary>
    /// Liste der Zeitplaner-Online-Konten
    /// </summary>
    public class ZplOnlineAccountListe : BaseSyncAccountListe<ZplOnlineAccount>
    {
    }
}
