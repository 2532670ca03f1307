using System.Diagnostics;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Verknüpfung zu einer Datei, einem Programm oder einer Internetadresse (LinkValue)
    /// </summary>
    public class Link : Verknuepfung
    {
        public Link(string name, string linkValue)
            : base(name)
        {
            LinkValue = linkValue;
        }

        public string LinkValue { get; set; }

        /// <summary>
        /// öffnet LinkValue über die Shell (Win32Exception, wenn das nicht geht)
        /// </summary>
        public void Execute()
        {
            Process.Start(new ProcessStartInfo(LinkValue) { UseShellExecute = true });
        }
    }
}
