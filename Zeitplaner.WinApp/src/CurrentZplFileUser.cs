using System.Windows.Forms;
using Zeitplaner.Data;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Prüft vor einer Änderung, ob der Benutzer die geöffnete Zeitplanerdatei bearbeiten darf.
    /// </summary>
    public static class CurrentZplFileUser
    {
        /// <summary>
        /// false, wenn das Konto keine Schreibrechte hat oder die Datei gerade jemand anderes
        /// bearbeitet; der Benutzer bekommt dann die passende Meldung.
        /// </summary>
        public static bool CanEditCurrentFile(IWin32Window owner)
        {
            if (!DataContainer.Instance.CheckEditorAccounts())
            {
                MessageDialog.ShowErrorInvalidEditorAccount(owner);
                return false;
            }
            if (DataContainer.Instance.CheckZplFileIsInUse())
            {
                MessageDialog.ShowErrorZplFileIsInUse(owner, DataContainer.Instance.GetCurrentZplFileEditor());
                return false;
            }
            return true;
        }
    }
}
