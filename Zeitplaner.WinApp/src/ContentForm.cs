using System.Windows.Forms;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Basis der Inhaltsfenster (Ansichten und Datenlisten), die das Hauptfenster als Kind
    /// aufnimmt. Ein ToolStrip-Mitglied gibt es hier nicht: JahresAnsichtsFenster bringt sein
    /// eigenes mit.
    /// </summary>
    public class ContentForm : Form
    {
    }
}
