using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Fenster mit eigener Hilfeseite; HelpPath geht an Helper.ShowHelp.
    /// </summary>
    public interface IHelpableForm
    {
        string HelpPath { get; }
    }

    /// <summary>
    /// Fenster, deren Inhalt das Hauptfenster drucken oder in der Vorschau zeigen kann.
    /// </summary>
    public interface IPrintable
    {
        void Drucken(PrintDocument document);
        /// <summary>
        /// Liefert den Handler, den der Aufrufer an das Vorschau-Dokument hängt.
        /// </summary>
        PrintPageEventHandler DruckVorschau(PrintDocument document);
    }

    /// <summary>
    /// Fenster, die einen Text für die Statusleiste liefern.
    /// </summary>
    public interface IStatusTextSender
    {
        event EventHandler<StatusEventArgs> StatusChanged;
        string StatusText { get; }
    }

    /// <summary>
    /// Kennzeichnet die Bereiche, die die ListBar in ihrem Panel zeigt.
    /// </summary>
    public interface IListBarContainer
    {
    }

    /// <summary>
    /// Tagesfeld, das eine Ansicht je nach Einstellung gegen ein anderes austauschen kann.
    /// </summary>
    public interface IReplaceableDayField
    {
        event EventHandler<AnsichtEventArgs> OpenAnsicht;
        DateTime Date { get; set; }
        void UpdateData();
        void UpdateOptions();
        bool HasFocus();
    }

    /// <summary>
    /// Gegenstück zu IColorChooser für Muster: Schraffur mit Vorder- und Hintergrundfarbe.
    /// </summary>
    public interface IHatchChooser
    {
        HatchStyle Hatch { get; set; }
        Color ForeColor { get; set; }
        Color BackColor { get; set; }
    }
}
