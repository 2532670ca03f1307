/*
 * Tests the program's start-up paths through a HauptFenster that each test builds and shows, while
 * the DataContainer singleton is cleared before and after. Private fields, the protected OnClick
 * and private window methods are reached by reflection, and the forms these actions open are
 * answered by callbacks through Dialogs.Answer or collected through Dialogs.Messages. Tests that
 * touch temporary files, user settings, the registry or the update URL restore them in finally
 * blocks, so later tests see the earlier state. The update test serves the version file from a
 * local HttpListener instead of a remote server.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using Zeitplaner.Business;
using Zeitplaner.Data;
using Zeitplaner.WinApp;
using Zeitplaner.WinApp.Properties;

namespace Zeitplaner.Tests
{
    /// <summary>
    /// The program's start: the main window as Program creates it, its navigation bar, the file
    /// menu's new, save and open (with the password dialog), the save of the user settings, the
    /// location profile dialog, the licence state without a key, and the help menu's info and update
    /// check.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new test class instance for each test, so each test gets a fresh window.
        /// </summary>
        private readonly HauptFenster _main = new HauptFenster();

        /// <summary>
        /// The data are cleared before the window is shown, so it opens on an empty container.
        /// </summary>
        public ProgramTests()
        {
            DataContainer.Instance.ClearDataLists(true, false);
            _main.Show();
        }

        /// <summary>
        /// Clears the shared data first, then closes and disposes the window, so no forms outlive
        /// the test.
        /// </summary>
        public void Dispose()
        {
            DataContainer.Instance.ClearDataLists(true, true);
            _main.Close();
            _main.Dispose();
        }

        /// <summary>
        /// Reads a private instance field by name. A wrong name makes GetField return null, and the
        /// GetValue call then throws a NullReferenceException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Labels have no PerformClick, so the protected OnClick is invoked directly to raise their
        /// Click event.
        /// </summary>
        private static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Calls a parameterless private method of the window and returns its result, which is null
        /// for void methods.
        /// </summary>
        private object Run(string method)
        {
            return typeof(HauptFenster).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_main, null);
        }

        [Fact]
        public void DataSectionOfTheNavigationBarOpensTheColourListOnce()
        {
            ListBar bar = _main.Controls.OfType<ListBar>().Single();
            // Switching the bar to its data section puts a ListBarDataContainer into the bar's
            // panel1.
            Field<ToolStripButton>(bar, "_toolStripBtnData").PerformClick();
            ListBarDataContainer container = Field<Panel>(bar, "panel1").Controls.OfType<ListBarDataContainer>().Single();

            // The first click on the colour label opens the colour list as an MDI child of the
            // main window.
            Click(Field<Label>(container, "_lblFarben"));
            FarbListenFenster fenster = Assert.IsType<FarbListenFenster>(_main.MdiChildren.Single());
            Assert.Same(_main, fenster.MdiParent);

            // A second click opens no new window; the one already open stays the only MDI child.
            Click(Field<Label>(container, "_lblFarben"));
            Assert.Same(fenster, _main.MdiChildren.Single());

            // back to the views: the data section's container is released
            Field<ToolStripButton>(bar, "_toolStripBtnView").PerformClick();
            // The data container is disposed when the view section replaces it.
            Assert.True(container.IsDisposed);
        }

        [Fact]
        public void SaveThenOpenThroughTheFileMenuBringsTheDataBack()
        {
            // A unique temporary name, so parallel or repeated runs do not share a file.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zpl4");
            try
            {
                Farbe farbe = new Farbe("Urlaub");
                DataContainer.Instance.Farben.Add(farbe);
                DataContainer.Instance.Termine.Add(new Termin { Name = "Zahnarzt", Start = new DateTime(2025, 3, 4, 9, 0, 0), Ende = new DateTime(2025, 3, 4, 10, 0, 0), Farbe = farbe });
                // Marks the data as changed, so the save has something to write and the check that
                // Changed is cleared afterwards means something.
                DataContainer.Instance.NotifyDataChanged();
                // With a file name already set, SaveFile writes there and does not need a file
                // dialog.
                DataContainer.Instance.ZplFileName = file;
                // SaveFile reports success as a bool, which is unboxed from the reflection result.
                Assert.True((bool)typeof(HauptFenster).GetMethod("SaveFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_main, null));
                Assert.False(DataContainer.Instance.Changed);

                DataContainer.Instance.ClearDataLists(false, false);
                // Opening the file loads the data back into the cleared container.
                Assert.True(_main.OpenZplFile(file));

                Termin termin = DataContainer.Instance.Termine.Single();
                Assert.Equal("Zahnarzt", termin.Name);
                Assert.Equal(new DateTime(2025, 3, 4, 9, 0, 0), termin.Start);
                // The appointment's colour is linked again to the loaded colour named Urlaub.
                Assert.Equal("Urlaub", termin.Farbe.Name);
                // The opened file becomes the first entry of the recently used files.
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
            // Deleting the user config makes the reload start from the built-in defaults.
            File.Delete(userConfig);
            Settings.Default.Reload();
            try
            {
                // Only ConfirmActions is changed before the save.
                Settings.Default.ConfirmActions = 8191;
                SettingsHelper.SaveSettingsSafe();

                // Reloading reads the values back from the saved file rather than from memory.
                Settings.Default.Reload();
                Assert.Equal(8191, Settings.Default.ConfirmActions);
                // KalBackColor was never touched, and after the save and reload it still has this
                // default.
                Assert.Equal(Color.FromArgb(216, 213, 252), Settings.Default.KalBackColor);
            }
            finally
            {
                // Removes the test's config file and reloads, so later tests see the defaults
                // again.
                File.Delete(userConfig);
                Settings.Default.Reload();
            }
        }

        [Fact]
        public void WrongPasswordThatPassesThePaddingIsReportedAsWrongAndAskedAgain()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zpl4");
            try
            {
                DataContainer.Instance.Farben.Add(new Farbe("Urlaub"));
                // The file is saved encrypted with this password.
                DataContainer.Instance.ZplFilePwd = "richtig";
                DataContainer.Instance.SaveZplFile(file, false);
                DataContainer.Instance.ClearDataLists(false, false);
                // about one wrong password in 256 passes the padding check of the decryption
                string falsch = Enumerable.Range(0, 10000).Select(i => "falsch" + i).First(p =>
                {
                    // The encoder is disposed after each try, whether it succeeds or throws.
                    try { using (FileEncoder encoder = new FileEncoder(p)) encoder.Decrypt(file); return true; }
                    catch (CryptographicException) { return false; }
                });

                // The password dialog gets the wrong password first and the right one second. A
                // third prompt would make Dequeue throw on the empty queue.
                Queue<string> answers = new Queue<string>(new[] { falsch, "richtig" });
                List<string> prompts = new List<string>();
                // Answer returns the result of OpenZplFile, which must be true once the right
                // password is given.
                Assert.True(Dialogs.Answer(() => _main.OpenZplFile(file), f =>
                {
                    // A form without the title Passwort is an error message. Its text is recorded
                    // and the form closed, so an error shown in place of the retry prompt shows up
                    // in prompts.
                    if (f.Text != "Passwort")
                    {
                        prompts.Add(f.Text); // an error message instead of the question
                        f.Close();
                        return;
                    }
                    // The password dialog's single label holds the prompt, which tells the first
                    // question from the repeated one.
                    prompts.Add(f.Controls.OfType<Label>().Single().Text);
                    f.Controls.OfType<TextBox>().Single().Text = answers.Dequeue();
                    ((Button)f.AcceptButton).PerformClick();
                }));
                // Exactly two prompts and no error message, so the wrong password was caught even
                // though the padding check passed.
                Assert.Equal(new[] { "Die Datei ist mit einem Passwort geschützt. Bitte geben Sie das Passwort ein:",
                    "Das Passwort ist falsch. Bitte geben Sie das Passwort erneut ein:" }, prompts);
                // The data come from the file opened with the right password.
                Assert.Equal("Urlaub", DataContainer.Instance.Farben.Single().Name);
            }
            finally
            {
                DataContainer.Instance.ClearDataLists(false, false);
                File.Delete(file);
            }
        }

        [Fact]
        public void LocationProfileOkStoresTheProfileAndTheNextVisitEditsTheSameOne()
        {
            // The selected profile ID and the profile count are kept so finally can undo the
            // test's changes.
            string savedId = Settings.Default.LocationProfileId;
            int count = DataContainer.Instance.LocationProfiles.Count;
            Queue<string> names = new Queue<string>(new[] { "Zuhause", "Büro" });
            List<string> shown = new List<string>();
            // Each visit runs the private profile editor, records the dialog title and the current
            // name, types the next queued name and confirms with OK.
            Action visit = () => Dialogs.Answer(() => typeof(HauptFenster).GetMethod("StandortprofilBearbeiten", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_main, null), f =>
            {
                TextBox name = (TextBox)f.Controls.Find("_tbName", true).Single();
                shown.Add(f.Text + ": " + name.Text);
                name.Text = names.Dequeue();
                ((Button)f.Controls.Find("_btnOk", true).Single()).PerformClick();
            });
            try
            {
                visit();
                // The new profile is appended at the end of the list.
                Zeitplaner.Business.SunMoonCalc.LocationProfile profile = DataContainer.Instance.LocationProfiles.Last();
                Assert.Equal(count + 1, DataContainer.Instance.LocationProfiles.Count);
                Assert.Equal("Zuhause", profile.Name);
                // Confirming makes the new profile the selected one in the settings.
                Assert.Equal(profile.ID, Settings.Default.LocationProfileId);

                visit();
                // The first visit shows the dialog for a new profile with an empty name, and the
                // second shows the editor for the stored profile.
                Assert.Equal(new[] { "Neues Standortprofil anlegen: ", "Standortprofil bearbeiten: Zuhause" }, shown);
                Assert.Equal(count + 1, DataContainer.Instance.LocationProfiles.Count);
                // The second visit renamed the same profile object instead of adding one, as the
                // unchanged count also shows.
                Assert.Equal("Büro", profile.Name);
            }
            finally
            {
                // Removes every profile added after the saved count.
                DataContainer.Instance.LocationProfiles.RemoveRange(count, DataContainer.Instance.LocationProfiles.Count - count);
                Settings.Default.LocationProfileId = savedId;
                // Persists the restored selection.
                SettingsHelper.SaveSettingsSafe();
            }
        }

        [Fact]
        public void WithoutAKeyTheProgramRunsUnlicensedAndRefusesAnInvalidKey()
        {
            // No valid licence is stored for this test run.
            Assert.NotEqual(RegistrationCode.ValidLicence, RegistrationInfo.CheckSavedLicence());
            Assert.False(RegistrationInfo.IsStandardVersion);
            Assert.Equal(248, Field<Label>(Field<Panel>(_main.Controls.OfType<ListBar>().Single(), "panel1").Controls.OfType<ListBarAnsichtContainer>().Single(), "_lblStunden").Top); // below Wochenansicht

            // An invalid key is refused: Registrieren returns a code other than ValidLicence.
            Assert.NotEqual(RegistrationCode.ValidLicence, _main.Registrieren("Erika", "Muster GmbH", "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY"));
            Assert.False(RegistrationInfo.IsStandardVersion);
            // The refused key is not stored as the saved licence number.
            Assert.NotEqual("ABCDE-FGHIJ-KLMNO-PQRST-UVWXY", RegistrationInfo.GetSavedLicenceNumber());
        }

        [Fact]
        public void NewFileDropsTheDataAndTheTitleIsUnbenannt()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zpl4");
            try
            {
                DataContainer.Instance.Farben.Add(new Farbe("Urlaub"));
                DataContainer.Instance.Termine.Add(new Termin { Name = "Zahnarzt", Start = new DateTime(2025, 3, 4, 9, 0, 0), Ende = new DateTime(2025, 3, 4, 10, 0, 0) });
                // Saving under the new file name also updates the window title.
                DataContainer.Instance.SaveZplFile(file, false);
                Assert.Equal("Zeitplaner - " + Path.GetFileName(file), _main.Text);

                // The private NewFile handler is run through reflection.
                Run("NewFile");

                Assert.Empty(DataContainer.Instance.Termine);
                Assert.Empty(DataContainer.Instance.Farben);
                // The new file has an empty name until it is saved.
                Assert.Equal("", DataContainer.Instance.ZplFileName);
                Assert.Equal("Zeitplaner - Unbenannt", _main.Text);
            }
            finally
            {
                DataContainer.Instance.ClearDataLists(false, false);
                File.Delete(file);
            }
        }

        [Fact]
        public void InfoShowsTheSavedNameAndTheUnlicensedVersion()
        {
            // Name und Firma schreibt das Registrierungsprogramm, wie SaveUserInfos es startet; ohne Lizenzschlüssel
            Type tool = Type.GetType("RegisterZpl4.Program, Zeitplaner4Registrierung", true);
            // Runs the tool's Main with name, company and an empty key, which stores the name and
            // company without a licence.
            tool.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { "Erika Muster", "Muster GmbH", "" } });
            try
            {
                // ShowInfo must show exactly one message.
                string info = Dialogs.Messages(() => Run("ShowInfo")).Single();

                // Without a licence the info shows question marks in place of the version.
                Assert.Contains("Version: ???", info);
                Assert.Contains("Registriert für: Erika Muster Muster GmbH", info);
            }
            finally
            {
                // Deletes the tool's registry key, so later tests start without stored user data.
                // The false argument means no error if the key is missing.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Lanrario-Software\Zeitplaner\4.0", false);
            }
        }

        [Fact]
        public void UpdateCheckReadsTheVersionFileFromTheUpdateUrl()
        {
            // Binding to port 0 lets the system pick a free port. The listener is stopped again so
            // the HttpListener can use that port.
            TcpListener frei = new TcpListener(IPAddress.Loopback, 0);
            frei.Start();
            string url = string.Format("http://127.0.0.1:{0}/version.txt", ((IPEndPoint)frei.LocalEndpoint).Port);
            frei.Stop();
            // The old update URL is kept and restored in finally.
            object alt = Settings.Default["UpdateUrl"];
            Settings.Default["UpdateUrl"] = url;
            HttpListener listener = new HttpListener();
            // The listener's prefix is the URL's directory with its trailing slash, which
            // HttpListener requires.
            listener.Prefixes.Add(url.Replace("version.txt", ""));
            try
            {
                // Serves exactly one request, whose body is the given version text, while the
                // update check runs against the URL.
                Func<string, UpdateCheck> check = version =>
                {
                    // GetContextAsync completes on the next incoming request, so the response is
                    // written only after the check has connected.
                    Task serve = listener.GetContextAsync().ContinueWith(t =>
                    {
                        byte[] body = Encoding.ASCII.GetBytes(version);
                        t.Result.Response.OutputStream.Write(body, 0, body.Length);
                        t.Result.Response.Close();
                    });
                    UpdateCheck result = UpdateChecker.CheckForUpdate(UpdateChecker.GetCurrentUpdateVersionNumber());
                    // Waits up to five seconds for the response to be sent, so no served request
                    // is still pending when the check's result is returned.
                    serve.Wait(5000);
                    return result;
                };
                // The listener has not been started yet, so the connection fails and the check
                // reports NoConnection.
                Assert.Equal(UpdateCheck.NoConnection, UpdateChecker.CheckForUpdate(UpdateChecker.GetCurrentUpdateVersionNumber()));

                listener.Start();
                // The installed version is the program's file version.
                Version installiert = new Version(new AssemblyData().FileVersion);
                // Serving the installed version itself counts as up to date.
                Assert.Equal(UpdateCheck.VersionIsUpToDate, check(installiert.ToString()));
                // A served version whose revision is one higher than the installed one counts as a
                // new update.
                Assert.Equal(UpdateCheck.NewUpdate, check(new Version(installiert.Major, installiert.Minor, installiert.Build, installiert.Revision + 1).ToString()));
            }
            finally
            {
                listener.Close();
                // Restores the earlier update URL, so later tests do not point at the closed local
                // listener.
                Settings.Default["UpdateUrl"] = alt;
            }
        }
    }
}
