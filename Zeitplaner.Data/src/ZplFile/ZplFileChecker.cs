using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace Zeitplaner.Data
{
    /// <summary>
    /// Prüfsumme der Zeitplaner-Datei: ein MD5-Hash über das XML ohne Prüfsumme, als letztes
    /// Attribut des Wurzelelements gespeichert
    /// </summary>
    public static class ZplFileChecker
    {
        internal const string HashAttribute = "hash";

        private static readonly Regex __hashRegex = new Regex(" " + HashAttribute + "=\"([0-9a-f]*)\"");

        /// <summary>
        /// liefert die gespeicherte Prüfsumme (leer, wenn keine vorhanden ist)
        /// </summary>
        public static string GetHashFromXml(string xml)
        {
            Match m = __hashRegex.Match(xml);
            return m.Success ? m.Groups[1].Value : string.Empty;
        }

        /// <summary>
        /// entfernt die Prüfsumme aus dem XML
        /// </summary>
        public static string DeleteHashFromXml(string xml)
        {
            return __hashRegex.Replace(xml, string.Empty, 1);
        }

        public static string CreateMD5Hash(string text, Encoding encoding)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(encoding.GetBytes(text));
                return BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
            }
        }
    }

    /// <summary>
    /// Ergebnis der Versionsprüfung beim Öffnen einer Datei
    /// </summary>
    public enum ZplFileReaderInfo
    {
        Normal,
        NewerZplVersion,
        FileFromOldTestVersion,
        ImportError,
        Import
    }

    /// <summary>
    /// Einstellungen eines Exports; der Export schreibt die Datei wie beim Speichern
    /// </summary>
    public class ExportSettings
    {
    }
}
