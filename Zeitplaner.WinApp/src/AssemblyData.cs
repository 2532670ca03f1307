using System;
using System.IO;
using System.Reflection;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Versions- und Copyright-Angaben des Programms aus den Attributen seiner Assembly.
    /// </summary>
    public class AssemblyData
    {
        private readonly Assembly _assembly = typeof(AssemblyData).Assembly;

        private T GetAttribute<T>() where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(_assembly, typeof(T));
        }

        /// <summary>
        /// Vierteilige Dateiversion, z.B. "4.0.0.0"; ohne Attribut die Assembly-Version.
        /// </summary>
        public string FileVersion
        {
            get
            {
                AssemblyFileVersionAttribute attr = GetAttribute<AssemblyFileVersionAttribute>();
                return attr != null ? attr.Version : _assembly.GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Produktversion, beginnt mit "Haupt.Neben" (z.B. "4.0"); ohne Attribut die Dateiversion.
        /// </summary>
        public string ProductVersion
        {
            get
            {
                AssemblyInformationalVersionAttribute attr = GetAttribute<AssemblyInformationalVersionAttribute>();
                return attr != null ? attr.InformationalVersion : FileVersion;
            }
        }

        public string AssemblyCopyright
        {
            get
            {
                AssemblyCopyrightAttribute attr = GetAttribute<AssemblyCopyrightAttribute>();
                return attr != null ? attr.Copyright : string.Empty;
            }
        }

        /// <summary>
        /// Erstellungszeit: letzte Änderung der Assembly-Datei, im Format "s"
        /// (yyyy-MM-ddTHH:mm:ss), das DateTime.TryParse in jeder Kultur liest.
        /// </summary>
        public string InternalTimestamp
        {
            get { return File.GetLastWriteTime(_assembly.Location).ToString("s"); }
        }
    }
}
