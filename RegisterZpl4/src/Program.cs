/*
 * Stores user registration details passed on the command line, preferring a version-specific
 * registry key under HKLM and falling back to a binary file in the common application data folder.
 * Main needs at least three arguments and treats the fourth as optional, defaulting it to empty.
 * When the registry write succeeds, any earlier fallback file is deleted so only one copy is kept.
 * Both the key and the file name include the same short version string.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Security.Permissions;
using System.Reflection;
using System.IO;

namespace RegisterZpl4
{
    class Program
    {
        /// <summary>
        /// The {0} placeholder receives the result of ShortAssemblyVersion.
        /// </summary>
        private static string regKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Lanrario-Software\Zeitplaner\{0}";

        static void Main(string[] args)
        {
            // With fewer than three arguments nothing is written.
            if (args != null && args.Length > 2)
            {
                String wplic = "";
                if (args.Length > 3)
                    wplic = args[3];
                SaveUserInfos(args[0],
                              args[1],
                              args[2],
                              wplic);
            }
        }

        /// <summary>
        /// Returns true if either the registry or the file write succeeds, and false only when both
        /// throw; any registry exception is swallowed and leads to the file fallback.
        /// </summary>
        internal static bool SaveUserInfos(String name,
                                   String company,
                                   String licence,
                                   String wplic)
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            string regS;
            regS = String.Format(culture,
                                 regKey,
                                 ShortAssemblyVersion());
            try
            {
                Registry.SetValue(regS, "Name", name);
                Registry.SetValue(regS, "Company", company);
                Registry.SetValue(regS, "SN", licence);
                Registry.SetValue(regS, "Wp", wplic);
                // An exception here also falls into the catch below, so the file is rewritten even
                // though the registry values were already set.
                DeleteUserInfoFile();
                return true;
            }
            catch (Exception)
            {
            }
            try
            {
                SaveUserInfosToAppData(name, company, licence, wplic);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The demand requires the current principal to be in the Administrators role; a failed
        /// demand throws, which SaveUserInfos reports as false.
        /// </summary>
        [PrincipalPermission(SecurityAction.Demand,
                     Role = @"BUILTIN\Administrators")]
        internal static void SaveUserInfosToAppData(String name,
                                            String company,
                                            String licence,
                                            String wplic)
        {
            string version = ShortAssemblyVersion();
            string dataPath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            dataPath = Path.Combine(dataPath, "Lanrario-Software\\Zeitplaner4\\data");
            if (!Directory.Exists(dataPath))
                Directory.CreateDirectory(dataPath);
            dataPath = Path.Combine(dataPath, String.Concat("regdat", version, ".dat"));
            Stream stream = null;
            BinaryWriter bw = null;
            try
            {
                // FileMode.Create overwrites any existing file.
                stream = new FileStream(dataPath, FileMode.Create);
                bw = new BinaryWriter(stream);
                // Each string is written length-prefixed in this fixed order, so a reader must
                // read the four values in the same order.
                bw.Write(name);
                bw.Write(company);
                bw.Write(licence);
                bw.Write(wplic);
            }
            finally
            {
                if (bw != null)
                    bw.Close();
                if (stream != null)
                    stream.Close();
            }
        }

        internal static void DeleteUserInfoFile()
        {
            string version = ShortAssemblyVersion();
            string dataPath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            dataPath = Path.Combine(dataPath, "Lanrario-Software\\Zeitplaner4\\data");
            // Builds the same path as SaveUserInfosToAppData but does not create the directory.
            dataPath = Path.Combine(dataPath, String.Concat("regdat", version, ".dat"));
            if (File.Exists(dataPath))
            {
                File.Delete(dataPath);
            }
        }

        internal static string ShortAssemblyVersion()
        {
            string assvrs = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            return assvrs.Remove(3);
        }
    }
}
