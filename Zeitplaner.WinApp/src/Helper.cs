using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Forms;
using Zeitplaner.Business;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Ein paar nicht Business bezogene Datenzugriffsroutinen und weitere Funktionen.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Holt sich das aktuelle Resourcen Count für GDI Objekte
        /// </summary>
        internal static int GetGuiResourcesGdiCount
        {
            get
            {
                // GetGuiResources flag 0 asks for the count of GDI objects held by this process;
                // the handle from Process.Handle refers to the current process.
                return GetGuiResources(Process.GetCurrentProcess().Handle, 0);
            }
        }

        /// <summary>
        /// Control kompatible Resources des Windows-Betriebssystem holen
        /// </summary>
        internal static int GetGuiResourcesUserCount
        {
            get
            {
                // Flag 1 asks for the count of USER objects (windows, menus, cursors) held by this
                // process.
                return GetGuiResources(Process.GetCurrentProcess().Handle, 1);
            }
        }


        /// <summary>
        /// Controls kompatible Resources des Windows-Betriebssystem holen via WinApi-Funktion
        /// </summary>
        /// <param name="hProcess">Handle zum aktuellen Prozess</param>
        /// <param name="uiFlags">1 = User, 0 = Gdi</param>
        /// <returns></returns>
        [DllImport("User32", EntryPoint = "GetGuiResources")]
        public static extern int GetGuiResources(IntPtr hProcess, int uiFlags);

        /// <summary>
        /// Event wenn die Optionen sich ändern
        /// </summary>
        public static event EventHandler OptionsChanged;

        /// <summary>
        /// Benachrichtigt über geänderte Optionen
        /// </summary>
        public static void NotifyOptionsChanged()
        {
            // The sender is null because the event is static; handlers must not rely on a sender
            // object.
            if (OptionsChanged != null) OptionsChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Show an OpenFileDialog pointing to a zeitplaner file.
        /// </summary>
        /// <returns></returns>
        public static string ShowOpenZplFileDialog(IWin32Window owner)
        {
            return ShowOpenZplFileDialog(owner, "", "", null);
        }

        /// <summary>
        /// Show an OpenFileDialog pointing to a zeitplaner file with configured file extension .
        /// </summary>
        /// <param name="fileType">Data File Type</param>
        /// <param name="fileAddDescription">Addition Data File Type Description, e.g. for Jahresdatei -> (Vorlage)</param>
        /// <param name="path">Pfad</param>
        /// <returns>FileDialog OK ausgewählt = File, sonst Null</returns>
        public static string ShowOpenZplFileDialog(IWin32Window owner, string fileType, string fileAddDescription, string path)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // A null or empty path leaves InitialDirectory unset, so the dialog chooses its own
            // start folder.
            if (!String.IsNullOrEmpty(path))
            {
                dlg.InitialDirectory = path;
            }
            // An empty fileType falls back to the default .zpl4 filter, so the one-argument
            // overload always shows .zpl4 files first.
            if (string.IsNullOrEmpty(fileType))
            {
                dlg.Filter = "Zeitplaner Dateien (*.zpl4)|*.zpl4|Alle Dateien (*.*)|*.*";
            }
            else
            {
                // Placeholder {0} is the file extension without a dot and {1} is the extra
                // description, e.g. fileType "zpl4" and description "(Vorlage)" give "Zeitplaner
                // Dateien (Vorlage) (*.zpl4)|*.zpl4|...".
                dlg.Filter = string.Format(CultureInfo.CurrentCulture, "Zeitplaner Dateien {1} (*.{0})|*.{0}|Alle Dateien (*.*)|*.*", fileType, fileAddDescription) ;
            }
            // Cancel or closing the dialog returns null, never an empty string; callers must check
            // for null.
            if (dlg.ShowDialog(owner) == DialogResult.OK)
            {
                return dlg.FileName;
            }
            else
                return null;
        }
        /// <summary>
        /// Show an OpenFileDialog pointing to a ini file.
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        public static string ShowOpenIniFileDialog(IWin32Window owner)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Ini Dateien (*.ini)|*.ini|Alle Dateien (*.*)|*.*";
            if (dlg.ShowDialog(owner) == DialogResult.OK)
            {
                return dlg.FileName;
            }
            else
                return null;
        }

        /// <summary>
        /// Show an OpenFileDialog pointing to any "image" file. Multiple files are allowed
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        public static string[] ShowOpenImageFileDialog(IWin32Window owner)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Alle Dateien (*.*)|*.*";
            dlg.Multiselect = true;
            if (dlg.ShowDialog(owner) == DialogResult.OK)
            {
                return dlg.FileNames;
            }
            else
                return null;
        }

        /// <summary>
        /// Show an OpenFileDialog pointing to any file. Multiple files are allowed
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        public static string[] ShowOpenMultipleFileDialog(IWin32Window owner)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Alle Dateien (*.*)|*.*";
            dlg.Multiselect = true;
            if (dlg.ShowDialog(owner) == DialogResult.OK)
            {
                return dlg.FileNames;
            }
            else
                return null;
        }


        /// <summary>
        /// Show an OpenFileDialog pointing to any "Sound/Video" file.
        /// </summary>
        /// <param name="owner"></param>
        public static string ShowOpenMusicFileDialog(IWin32Window owner)
        {
            // Calls the array overload with multiselect off, so at most one file comes back; null
            // is passed through when the dialog was cancelled.
            string[] set = ShowOpenMusicFileDialog(owner, false);
            if (set != null && set.Length > 0)
            {
                return set[0];
            }
            else
            {
                return null;
            }

        }

        public static string ShowOpenIcsFileDialog(IWin32Window owner)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Alle Dateien (*.*)|*.*";
            if (dlg.ShowDialog(owner) == DialogResult.OK)
            {
                return dlg.FileName;
            }
            else
                return null;
        }

        public static string ShowOpenXlsxFileDialog(IWin32Window owner)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Excel Dateien (*.xlsx)|*.xlsx";
            if (dlg.ShowDialog(owner) == DialogResult.OK)
            {
                return dlg.FileName;
            }
            else
                return null;
        }

        /// <summary>
        /// Ermöglicht die Auswahl von Audio- und Videodateien.
        /// Außerdem kann die Methode mehrere Dateien zurück geben
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="allowSelectMultipleFiles"></param>
        /// <returns></returns>
        public static string[] ShowOpenMusicFileDialog(IWin32Window owner, bool allowSelectMultipleFiles)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = allowSelectMultipleFiles;
            dlg.Filter =
                "Alle Typen|*.wav;*.snd;*.au;*.aif;*.cda;*.avi;*.wmv;*.mpeg;*.mpg;*.m1v;*.mp2;*.mp3;*.m1v;*.mpa;*.mpe;*.asx;*.wax;*.m3u;*.wpl;*.wvx;*.wmx|" +
                "Audio-Datei (*.wav;*.snd;*.au;*.aif)|*.wav;*.snd;*.au;*.aif|" +
                "CD-Audiospur (*.cda)|*.cda|" +
                "Video-Datei (*.avi;*.wmv)|*.avi;*.wmv|" +
                "Video-Datei (MPEG) (*.mpeg;*.mpg;*.m1v;*.mp2;*.m1v;*.mpa;*.mpe)|*.mpeg;*.mpg;*.m1v;*.mp2;*.m1v;*.mpa;*.mpe|" +
                "Mp3-Dateien(*.mp3)|*.mp3|" +
                "Medien-Wiedergabelisten(*.asx;*.wax;*.m3u;*.wpl;*.wvx;*.wmx)|*.asx;*.wax;*.m3u;*.wpl;*.wvx;*.wmx|" +
                "Alle Dateien(*.*)|*.*";
            if (dlg.ShowDialog(owner) == DialogResult.OK)
            {
                // With single selection the one file is wrapped in an array, so callers of this
                // overload always get an array or null.
                if (allowSelectMultipleFiles)
                    return dlg.FileNames;
                else
                    return new string[] { dlg.FileName };
            }
            else
                return null;
        }

        /// <summary>
        /// Shared limit for USER objects, GDI objects and kernel handles in
        /// CheckMaxHandlesAndUserObjects.
        /// </summary>
        private static int MaxUIResourceCount = 5000;

        /// <summary>
        /// Prüfen, ob auf den UI-Resourcen etwas kritisches passiert
        /// </summary>
        /// <returns></returns>
        public static bool CheckMaxHandlesAndUserObjects()
        {
            int userObjectCount = GetGuiResourcesUserCount;
            int guiResourcesGdiCount = GetGuiResourcesGdiCount;
            int handleCount = Process.GetCurrentProcess().HandleCount;
            // All three counts must stay below MaxUIResourceCount for the result to be true;
            // reaching the limit on any one of them returns false. Each call reads a fresh
            // snapshot, so the result can differ between calls.
            return userObjectCount < MaxUIResourceCount && guiResourcesGdiCount < MaxUIResourceCount && handleCount < MaxUIResourceCount;
        }

        /// <summary>
        /// Prüfen, ob der aktuelle Benutzer Administratorrechte hat.
        /// </summary>
        /// <returns>true, sofern er Adminrechte hat.</returns>
        internal static bool CheckForAdminRights()
        {
            WindowsIdentity user = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(user);
            // There is a difference between administrators and Administrators.
            // We are actually checking for built in Windows Administrators group here.
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        public static void PrintHeaderText(Graphics g, PrintPageEventArgs e, string headerText, int year)
        {
            // Both spellings of the placeholder are replaced, e.g. "Plan <Jahr>" with year 2024
            // becomes "Plan 2024".
            headerText = headerText.Replace("<jahr>", year.ToString()).Replace("<Jahr>", year.ToString());
            Font printFont = new Font("Times New Roman", 16);
            int headerTextWidth = (int)g.MeasureString(headerText, printFont).Width;
            int headerTextHeight = (int)g.MeasureString(headerText, printFont).Height;


            // Centres the text on the whole page, not on the margins: a page right edge of 850 and
            // a text width of 200 give x = 425 - 100 = 325.
            int headerLeft = (e.PageBounds.Right / 2 - headerTextWidth / 2);
            // Puts the header one and a half text heights above the top margin, e.g. top margin
            // 100 and height 20 give y = 70.
            int headerTop = e.MarginBounds.Top - (int)(headerTextHeight * 1.5);

            g.DrawString(headerText, printFont, Brushes.Black, headerLeft, headerTop);
        }

        public static void PrintCopyRightInfo(Graphics g, PrintPageEventArgs e)
        {
            string CopyRight = new AssemblyData().AssemblyCopyright;
            Font printFont = new Font("Times New Roman", 8);
            int CopyRightTextWidth = (int)g.MeasureString(CopyRight, printFont).Width;
            int CopyRightTextHeight = (int)g.MeasureString(CopyRight, printFont).Height;


            int PageWidth = e.PageBounds.Width - e.MarginBounds.Right;
            // Height of the strip below the bottom margin; the footer lines use a quarter of it.
            int PageHeight = e.PageBounds.Height - e.MarginBounds.Bottom;

            int CopyRightRight = e.MarginBounds.Right - CopyRightTextWidth;
            // Right-aligns the text to the right margin. Its bottom edge sits one quarter of the
            // bottom strip below the margin, e.g. page height 1100, margin bottom 1000 and text
            // height 12 give y = 1000 + 25 - 12 = 1013.
            int CopyRightBottom = e.MarginBounds.Bottom + PageHeight / 4 - CopyRightTextHeight;

            g.DrawString(CopyRight, printFont, Brushes.Black, CopyRightRight, CopyRightBottom);
        }

        public static void PrintZplVersionInfo(Graphics g, PrintPageEventArgs e)
        {
            string ZplVersion = $"Erstellt mit Zeitplaner Version {new AssemblyData().FileVersion}";
            Font printFont = new Font("Times New Roman", 8);
            int ZplVersionTextHeight = (int)g.MeasureString(ZplVersion, printFont).Height;


            int PageHeight = e.PageBounds.Height - e.MarginBounds.Bottom;


            int ZplVersionLeft = e.MarginBounds.Left;
            int ZplVersionBottom = e.MarginBounds.Bottom + PageHeight / 4 - ZplVersionTextHeight;

            g.DrawString(ZplVersion, printFont, Brushes.Black, ZplVersionLeft, ZplVersionBottom);
        }

        public static void PrintPageNumber(Graphics g, PrintPageEventArgs e, int currentPage, int maxPages)
        {
            string pageinf = "Seite " + currentPage;
            // "von n" is added only when the total is known (above zero) and not smaller than the
            // current page, e.g. page 3 of 5 gives "Seite 3 von 5", and page 6 with 5 pages gives
            // just "Seite 6".
            if (maxPages > 0 && maxPages >= currentPage)
            {
                pageinf = pageinf + " von " + maxPages;
            }

            Font printFont = new Font("Times New Roman", 8);
            int PageNumberTextHeight = (int)g.MeasureString(pageinf, printFont).Height;
            int PageNumberTextWidth = (int)g.MeasureString(pageinf, printFont).Width;

            int PageHeight = e.PageBounds.Height - e.MarginBounds.Bottom;

            // Centres the text between the left and right margins, unlike the header, which is
            // centred on the whole page.
            int LocationHorizontalCenter = e.MarginBounds.Left + (e.MarginBounds.Width / 2) - PageNumberTextWidth/2;
            int PageNumberBottom = e.MarginBounds.Bottom + PageHeight / 4 - PageNumberTextHeight;

            g.DrawString(pageinf, printFont, Brushes.Black, LocationHorizontalCenter, PageNumberBottom);
        }

        /// <summary>
        /// Zeigt den Zeitplaner Hilfe-Dialog <code>Zeitplaner4.chm</code> im Pfad passend zu <code>Application.StartupPath</code>
        /// </summary>
        /// <param name="ctrl">Control, zu dem der Hilfe-Dialog gehören soll, null führt zu einem normalen Fenster in der Taskliste</param>
        /// <param name="addUrl">ein per ZP-Dokumentationsstandard im chm vorhandener Teil-Url zu dem Kapitel, das für die Seite passt, null für Hauptkapitel</param>
        public static void ShowHelp(Control ctrl, string addUrl)
        {
            // The file check uses the startup folder, but Help.ShowHelp gets only the bare file
            // name.
            if (!File.Exists($"{Application.StartupPath}\\Zeitplaner4.chm"))
            {
                MessageDialog.ShowErrorNoHelpFile(null);
                return;
            }
            if (!string.IsNullOrEmpty(addUrl))
            {
                // A chapter name without an extension gets ".html" added, e.g. "kalender" becomes
                // "kalender.html"; an existing ".HTML" is kept because the check ignores case.
                if (!addUrl.EndsWith(".html", StringComparison.OrdinalIgnoreCase))
                {
                    addUrl += ".html";
                }
            }
            // A null or empty addUrl opens the help file at its start page.
            Help.ShowHelp(null, "Zeitplaner4.chm", addUrl);
        }

        /// <summary>
        /// Zeichnet das rote <code>x</code> für "Falsch", ein gelbes <code>!</code> für "Unvollständig" und ein grünes V für "Richtig"
        /// </summary>
        /// <param name="graphics">Grafik-Objekt, auf das gezeichnet werden soll</param>
        /// <param name="status">Status des auszugebenden Elements</param>
        /// <param name="redPen">Stift für das rote x zum Zeichnen von STATUS_FALSCH</param>
        /// <param name="greenPen">Stift für das grüne V zum Zeichnen von STATUS_RICHTIG</param>
        /// <param name="yellowPen">Stift für das gelbe ! zum Zeichnen von STATUS_UNVOLLST</param>
        /// <param name="x">x-Position für das Primärsymbol vor einem neuen Bild</param>
        /// <param name="y">y-Position für das Primärsymbol vor einem neuen Bild</param>
        /// <param name="h">Höhe des neu zu zeichnenden Symbols, die Breite ist identisch und in vielen Fällen ist passend(z.B. identisch(TreeNode.ImageList.ImageSize.Height)=identisch(TreeNode.ImageList.ImageSize.Width))</param>
        internal static void DrawStatusImage(Graphics graphics, Status status, Pen redPen, Pen greenPen, Pen yellowPen, int x, int y, int h)
        {
            // A status that matches none of the three cases draws nothing.
            if (status == Status.STATUS_FALSCH)
            {
                // Each list goes over the same diagonal twice, which draws one line of the x; the
                // second call draws the crossing diagonal. The symbol fills an h by h square
                // starting at (x, y).
                graphics.DrawLines(redPen, new[] {
                                           new Point(x, y),
                                           new Point(x + h, y + h),
                                           new Point(x, y),
                                           new Point(x + h, y + h)
                                       });
                graphics.DrawLines(redPen, new[] {
                                           new Point(x + h, y),
                                           new Point(x, y + h),
                                           new Point(x + h, y),
                                           new Point(x, y + h)
                                       });
            }
            else if (status == Status.STATUS_RICHTIG)
            {
                // Check mark from the left middle down to the bottom centre and up to the top
                // right, then drawn again backwards along the same path.
                graphics.DrawLines(greenPen, new[] {
                                               new Point(x, y + h/2),
                                               new Point(x + h / 2, y+ h),
                                               new Point(x + h, y ),
                                               new Point(x + h / 2, y + h),
                                               new Point(x, y + h/2),
                                               new Point(x + h / 2, y+ h)
                                           });
            }
            else if (status == Status.STATUS_UNVOLLST)
            {
                // Draws a closed triangle outline (bottom left, top centre, bottom right, back to
                // bottom left), then goes once more to the top.
                graphics.DrawLines(yellowPen, new[] {
                                                new Point(x , y + h),
                                                new Point(x + h / 2, y),
                                                new Point(x + h , y + h),
                                                new Point(x , y + h),
                                                new Point(x + h / 2 , y)
                                            });
            }
        }

        internal static void ShowTreeNodeBackground(this TreeNode treeNode, Color backColor, bool ShowColorAsTreeNodeBackground)
        {
            // A null node or a switched-off option leaves the node unchanged; the existing color
            // is never reset here.
            if (treeNode != null && ShowColorAsTreeNodeBackground)
            {
                treeNode.BackColor = backColor;
            }
        }
    }
}
