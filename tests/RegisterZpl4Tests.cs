using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using Zeitplaner.WinApp;

namespace Zeitplaner.Tests
{
    /// <summary>
    /// Runs the registration tool's own Main, and the tool as the program starts it after a valid key;
    /// .ci/run points MONO_REGISTRY_PATH at a temporary folder.
    /// </summary>
    public class RegisterZpl4Tests
    {
        private static readonly Type ProgramType = Type.GetType("RegisterZpl4.Program, Zeitplaner4Registrierung", true);

        private static string Key()
        {
            string regKey = (string)ProgramType.GetField("regKey", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            return string.Format(regKey, ProgramType.Assembly.GetName().Version.ToString().Remove(3));
        }

        private static void RunMain(params string[] args)
        {
            ProgramType.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
        }

        private static void DeleteKey()
        {
            string sub = Key().Substring(@"HKEY_LOCAL_MACHINE\".Length);
            Registry.LocalMachine.DeleteSubKeyTree(sub, false);
        }

        // Mono's registry keeps a key it has read in memory and does not see later writes of
        // another process, so each look at the tool's values runs in a fresh AppDomain.
        private static string[] ValuesInFreshDomain()
        {
            AppDomain domain = AppDomain.CreateDomain("Registry", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(ReadValues);
                return (string[])domain.GetData("values");
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void ReadValues()
        {
            AppDomain.CurrentDomain.SetData("values", Array.ConvertAll(new[] { "Name", "Company", "SN", "Wp" }, name => (string)Registry.GetValue(Key(), name, null)));
        }

        [Fact]
        public void MainStoresNameCompanyLicenceAndWpUnderTheVersionKey()
        {
            lock (ProgramType)
            {
                DeleteKey();
                RunMain("Erika Muster", "Muster GmbH", "SN-1");
                Assert.Equal("Erika Muster", Registry.GetValue(Key(), "Name", null));
                Assert.Equal("Muster GmbH", Registry.GetValue(Key(), "Company", null));
                Assert.Equal("SN-1", Registry.GetValue(Key(), "SN", null));
                Assert.Equal("", Registry.GetValue(Key(), "Wp", null));

                RunMain("A", "B", "C", "WP-2");
                Assert.Equal("WP-2", Registry.GetValue(Key(), "Wp", null));
                Assert.EndsWith(@"\4.0", Key());
            }
        }

        [Fact]
        public void SaveUserInfosOfTheProgramStartsTheToolWhichStoresTheValues()
        {
            lock (ProgramType)
            {
                DeleteKey();
                // Under the test runner Application.StartupPath is the runner's folder; the tool
                // comes from the tests' output (ProjectReference) as it lies beside the program.
                string tool = Path.Combine(Application.StartupPath, "Zeitplaner4Registrierung.exe");
                if (tool != ProgramType.Assembly.Location)
                    File.Copy(ProgramType.Assembly.Location, tool, true);

                Assert.True(RegistrationInfo.SaveUserInfos("Erika Muster", "Muster GmbH", "SN-3", "WP-3"));
                // the tool runs as its own process; Wp is written last
                string[] values = ValuesInFreshDomain();
                for (int i = 0; i < 300 && values[3] == null; i++)
                {
                    Thread.Sleep(50);
                    values = ValuesInFreshDomain();
                }
                Assert.Equal(new[] { "Erika Muster", "Muster GmbH", "SN-3", "WP-3" }, values);
            }
        }

        [Fact]
        public void MainWithFewerThanThreeArgumentsStoresNothing()
        {
            lock (ProgramType)
            {
                DeleteKey();
                RunMain("Name", "Firma");
                Assert.Null(Registry.GetValue(Key(), "Name", null));
            }
        }
    }
}
