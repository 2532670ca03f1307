using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zeitplaner.Business;
using Zeitplaner.Data;
using Zeitplaner.WinApp;
using Zeitplaner.WinApp.Properties;

namespace Zeitplaner.Tests
{
    /// <summary>
    /// The program's start: the main window as Program creates it, its navigation bar, the file
    /// menu's save and open, the save of the user settings, and the licence state without a key.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        private readonly HauptFenster _main = new HauptFenster();

        public ProgramTests()
        {
            DataContainer.Instance.ClearDataLists(true, false);
            _main.Show();
        }

        public void Dispose()
        {
            DataContainer.Instance.ClearDataLists(true, true);
            _main.Close();
            _main.Dispose();
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void DataSectionOfTheNavigationBarOpensTheColourListOnce()
        {
            ListBar bar = _main.Controls.OfType<ListBar>().Single();
            Field<ToolStripButton>(bar, "_toolStripBtnData").PerformClick();
            ListBarDataContainer container = Field<Panel>(bar, "panel1").Controls.OfType<ListBarDataContainer>().Single();

            Click(Field<Label>(container, "_lblFarben"));
            FarbListenFenster fenster = Assert.IsType<FarbListenFenster>(_main.MdiChildren.Single());
            Assert.Same(_main, fenster.MdiParent);

            Click(Field<Label>(container, "_lblFarben"));
            Assert.Same(fenster, _main.MdiChildren.Single());
        }

        [Fact]
        public void SaveThenOpenThroughTheFileMenuBringsTheDataBack()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zpl4");
            try
            {
                Farbe farbe = new Farbe("Urlaub");
                DataContainer.Instance.Farben.Add(farbe);
                DataContainer.Instance.Termine.Add(new Termin { Name = "Zahnarzt", Start = new DateTime(2025, 3, 4, 9, 0, 0), Ende = new DateTime(2025, 3, 4, 10, 0, 0), Farbe = farbe });
                DataContainer.Instance.NotifyDataChanged();
                DataContainer.Instance.ZplFileName = file;
                Assert.True((bool)typeof(HauptFenster).GetMethod("SaveFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_main, null));
                Assert.False(DataContainer.Instance.Changed);

                DataContainer.Instance.ClearDataLists(false, false);
                Assert.True(_main.OpenZplFile(file));

                Termin termin = DataContainer.Instance.Termine.Single();
                Assert.Equal("Zahnarzt", termin.Name);
                Assert.Equal(new DateTime(2025, 3, 4, 9, 0, 0), termin.Start);
                Assert.Equal("Urlaub", termin.Farbe.Name);
                Assert.Equal(file, DataContainer.Instance.MruFiles.First());
                Assert.Contains(Path.GetFileName(file), _main.Text);
            }
            finally
            {
                DataContainer.Instance.ClearDataLists(false, false);
                File.Delete(file);
            }
        }

        [Fact]
        public void SavingTheSettingsKeepsTheDefaultsOfUntouchedSettings()
        {
            // Mono's settings provider keeps the path of the user.config in UserLocalFullPath.
            string userConfig = (string)typeof(LocalFileSettingsProvider).Assembly.GetType("System.Configuration.CustomizableFileSettingsProvider").GetProperty("UserLocalFullPath", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            File.Delete(userConfig);
            Settings.Default.Reload();
            try
            {
                Settings.Default.ConfirmActions = 8191;
                SettingsHelper.SaveSettingsSafe();

                Settings.Default.Reload();
                Assert.Equal(8191, Settings.Default.ConfirmActions);
                Assert.Equal(Color.FromArgb(216, 213, 252), Settings.Default.KalBackColor);
            }
            finally
            {
                File.Delete(userConfig);
                Settings.Default.Reload();
            }
        }

        [Fact]
        public void WithoutAKeyTheProgramRunsUnlicensedAndRefusesAnInvalidKey()
        {
            Assert.NotEqual(RegistrationCode.ValidLicence, RegistrationInfo.CheckSavedLicence());
            Assert.False(RegistrationInfo.IsStandardVersion);
            Assert.Equal(248, Field<Label>(Field<Panel>(_main.Controls.OfType<ListBar>().Single(), "panel1").Controls.OfType<ListBarAnsichtContainer>().Single(), "_lblStunden").Top); // below Wochenansicht

            Assert.NotEqual(RegistrationCode.ValidLicence, _main.Registrieren("Erika", "Muster GmbH", "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY"));
            Assert.False(RegistrationInfo.IsStandardVersion);
            Assert.NotEqual("ABCDE-FGHIJ-KLMNO-PQRST-UVWXY", RegistrationInfo.GetSavedLicenceNumber());
        }
    }
}
