using System.IO;
using System.Windows.Forms;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Mauszeiger der Farbwerkzeuge aus den .cur-Dateien im Ordner "cursors" neben dem Programm
    /// (Zeitplaner.WinApp/cursors).
    /// </summary>
    public static class CursorFactory
    {
        /// <summary>
        /// Dateien in der Reihenfolge von FarbTool; der Zeiger hat keine eigene Datei.
        /// </summary>
        private static readonly string[] __fileNames =
        {
            null,
            "farbeplus.cur",
            "farbeminus.cur",
            "farbeneu.cur",
            "allefarbenloeschen.cur",
        };

        private static string CursorPath(string fileName)
        {
            string programPath = Path.GetDirectoryName(typeof(CursorFactory).Assembly.Location);
            return Path.Combine(Path.Combine(programPath, "cursors"), fileName);
        }

        /// <summary>
        /// true, wenn die Dateien aller Farbwerkzeuge vorhanden sind. Sonst bleibt die
        /// Jahresansicht beim Zeiger und meldet das.
        /// </summary>
        public static bool CursorFileExists
        {
            get
            {
                foreach (string fileName in __fileNames)
                {
                    if (fileName != null && !File.Exists(CursorPath(fileName))) return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Zeiger für das Farbwerkzeug (int-Wert von FarbTool); für FarbTool.Zeiger der normale.
        /// </summary>
        public static Cursor Create(int farbTool)
        {
            string fileName = __fileNames[farbTool];
            if (fileName == null) return Cursors.Default;
            return new Cursor(CursorPath(fileName));
        }
    }
}
