using System;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Neuer Text für die Statusleiste.
    /// </summary>
    public class StatusEventArgs : EventArgs
    {
        public StatusEventArgs(string statusText)
        {
            StatusText = statusText;
        }

        public string StatusText { get; private set; }
    }

    /// <summary>
    /// Verschieben eines Listeneintrags: Count &lt; 0 nach oben, &gt; 0 nach unten.
    /// ShowInOrder bittet stattdessen, die Liste wieder in ihrer Reihenfolge zu zeigen.
    /// Muss in Zeitplaner.WinApp stehen, sonst greift System.Windows.Forms.UpDownEventArgs.
    /// </summary>
    public class UpDownEventArgs : EventArgs
    {
        public UpDownEventArgs(int count, bool showInOrder)
        {
            Count = count;
            ShowInOrder = showInOrder;
        }

        public int Count { get; private set; }
        public bool ShowInOrder { get; private set; }
    }
}
