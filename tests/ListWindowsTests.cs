/*
 * Drives the list windows that HauptFenster.OpenDataList opens, the edit dialogs that add to or
 * change those lists, the .ics holiday import dialog and two grid helpers. Each test checks both
 * the DataContainer lists and the grid rows, whose Tag holds each row's item. One main window is
 * created on first use and closed in Dispose, and the container is cleared before and after every
 * test. Modal dialogs and message boxes are answered from a timer by Dialogs.Answer or
 * Dialogs.Messages. Tests that change ConfirmActions, VersionInfo or files restore them in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zeitplaner.Business;
using Zeitplaner.Data;
using Zeitplaner.WinApp;
using Zeitplaner.WinApp.Ics;
using Zeitplaner.WinApp.Properties;

namespace Zeitplaner.Tests
{
    /// <summary>
    /// The data list windows as the main window opens them, their dialogs and the .ics import
    /// dialog.
    /// </summary>
    public class ListWindowsTests : IDisposable
    {
        /// <summary>
        /// The window is created on the first OpenDataList and kept for the rest of the test, so
        /// one test can open several lists in it.
        /// </summary>
        private HauptFenster _main;

        public ListWindowsTests()
        {
            // With notification, so Changed is reset and closing the main window asks nothing.
            DataContainer.Instance.ClearDataLists(true, true);
        }

        public void Dispose()
        {
            DataContainer.Instance.ClearDataLists(true, true);
            // The field is null when the test opened no list window.
            if (_main != null)
            {
                _main.Close();
                _main.Dispose();
            }
        }

        private T OpenDataList<T>(DataListType list) where T : Form
        {
            if (_main == null)
            {
                _main = new HauptFenster();
                _main.Show();
            }
            // Assert.IsType fails the test if another window type comes back, and returns the
            // window already cast.
            return Assert.IsType<T>(_main.OpenDataList(list));
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        private static object[] Tags(DataGridView grid)
        {
            // The row items come back in row order, which the tests compare with expected arrays.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Tag).ToArray();
        }

        /// <summary>
        /// Presses OK of the shown dialog's OkCancelPanel as a user would: it saves and closes.
        /// </summary>
        private static void PressOk(Form dlg)
        {
            Find<Button>(dlg, "_btnOk").PerformClick();
            // A dialog whose input is refused stays open instead, as the duplicate-name test
            // shows.
            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.True(dlg.IsDisposed);
        }

        [Fact]
        public void ColourListShowsTheColoursAndOneNewFromFarbDialog()
        {
            Farbe rot = new Farbe("Rot");
            DataContainer.Instance.Farben.Add(rot);
            FarbListenFenster fenster = OpenDataList<FarbListenFenster>(DataListType.Farbliste);
            NumberedDataGridView grid = Find<NumberedDataGridView>(fenster, "dataGridView1");
            Assert.Equal(new object[] { rot }, Tags(grid));

            // The dialog is not tied to the list window, yet the grid gains the new row, so the
            // window follows the container's list.
            FarbDialog dlg = new FarbDialog();
            dlg.Show();
            Find<TextBox>(dlg, "_tbName").Text = "Urlaub";
            Find<RadioButton>(dlg, "_rdColor").Checked = true;
            Find<ColorChooser>(dlg, "_colorChooser").Farbe = Color.SeaGreen;
            PressOk(dlg);

            Farbe urlaub = DataContainer.Instance.Farben.Single(f => f.Name == "Urlaub");
            // Colours are compared as ARGB because Color equality also compares the name, and the
            // named SeaGreen would not equal an unnamed colour with the same value.
            Assert.Equal(Color.SeaGreen.ToArgb(), urlaub.BackColor.ToArgb());
            Assert.Equal(new object[] { rot, urlaub }, Tags(grid));
            Assert.Equal("2 Farben", fenster.StatusText);
        }

        [Fact]
        public void CategoryListShowsANewCategoryFromKategorieDialogAndRefusesADuplicateName()
        {
            KategorieListenFenster fenster = OpenDataList<KategorieListenFenster>(DataListType.Kategorieliste);
            NumberedDataGridView grid = Find<NumberedDataGridView>(fenster, "dataGridView1");

            KategorieDialog dlg = new KategorieDialog();
            dlg.Show();
            Find<TextBox>(dlg, "_tbName").Text = "Arbeit";
            PressOk(dlg);

            Kategorie arbeit = DataContainer.Instance.Kategorien.Single();
            Assert.Equal("Arbeit", arbeit.Name);
            Assert.Equal(new object[] { arbeit }, Tags(grid));

            using (KategorieDialog doppelt = new KategorieDialog())
            {
                doppelt.Show();
                Find<TextBox>(doppelt, "_tbName").Text = "Arbeit";
                // Dialogs.Messages answers the refusal box with Yes and returns its text; the
                // dialog stays visible and nothing is added.
                Assert.Equal(new[] { "Der Name \"Arbeit\" ist bereits vergeben. Bitte geben Sie einen anderen Namen ein." },
                    Dialogs.Messages(() => Find<Button>(doppelt, "_btnOk").PerformClick(), DialogResult.Yes));
                Assert.True(doppelt.Visible);
            }
            // The same instance is still the only category, so the refused OK did not replace it.
            Assert.Same(arbeit, DataContainer.Instance.Kategorien.Single());
            Assert.Equal(new object[] { arbeit }, Tags(grid));
        }

        [Fact]
        public void HolidayListDeletesTheSelectedEntry()
        {
            int confirm = Settings.Default.ConfirmActions;
            // ConfirmActions is a bit mask; with this bit cleared, DeleteSelectedData deletes
            // without showing a confirmation box.
            Settings.Default.ConfirmActions = confirm & ~8192; // Confirm.DeleteFerien aus
            try
            {
                Ferientermin sommer = new Ferientermin { Name = "Sommer", Start = new DateTime(2025, 7, 14), Ende = new DateTime(2025, 8, 22) };
                Ferientermin herbst = new Ferientermin { Name = "Herbst", Start = new DateTime(2025, 10, 13), Ende = new DateTime(2025, 10, 25) };
                DataContainer.Instance.Ferientermine.Add(sommer);
                DataContainer.Instance.Ferientermine.Add(herbst);
                FerienListenFenster fenster = OpenDataList<FerienListenFenster>(DataListType.Ferienliste);
                NumberedDataGridView grid = Find<NumberedDataGridView>(fenster, "dataGridView1");
                // The selection is cleared first so that only the summer row is selected, since
                // DeleteSelectedData acts on the selection.
                grid.ClearSelection();
                grid.Rows.Cast<DataGridViewRow>().Single(r => r.Tag == sommer).Selected = true;

                fenster.DeleteSelectedData();

                Assert.Equal(new[] { herbst }, DataContainer.Instance.Ferientermine.ToArray());
                Assert.Equal(new object[] { herbst }, Tags(grid));
            }
            finally
            {
                Settings.Default.ConfirmActions = confirm;
            }
        }

        [Fact]
        public void EditedSpecialDayStaysASpecialDay()
        {
            SpecialDay fruehling = new SpecialDay("Frühlingsanfang") { Feiertagsart = HolidayType.SpringStart };
            DataContainer.Instance.SpecialDays.Add(fruehling);
            int notified = 0;
            EventHandler<BaseItemEventArgs<Feiertag>> count = (s, e) => notified++;
            // The count is attached to the singleton's list, so finally removes it before the next
            // test can raise the event.
            DataContainer.Instance.SpecialDays.DataListChanged += count;
            try
            {
                FeiertagsDialog dlg = new FeiertagsDialog(fruehling);
                dlg.Show();
                Find<TextBox>(dlg, "_tbName").Text = "Frühlingsbeginn";
                PressOk(dlg);
            }
            finally
            {
                DataContainer.Instance.SpecialDays.DataListChanged -= count;
            }

            Assert.Equal("Frühlingsbeginn", fruehling.Name);
            Assert.Equal(HolidayType.SpringStart, fruehling.Feiertagsart);
            Assert.Same(fruehling, DataContainer.Instance.SpecialDays.Single());
            Assert.Empty(DataContainer.Instance.Feiertage);
            // Renaming through FeiertagsDialog changes the item in place: same instance, same
            // kind, nothing moves to Feiertage, and the list reports exactly one change.
            Assert.Equal(1, notified);
        }

        /// <summary>
        /// ReadAllCalendarData hängt die Speicher-Handler an, die die Seitendatei schreiben; ein
        /// Timer füllt den modalen FeiertagsDialog aus und bestätigt ihn.
        /// </summary>
        [Fact]
        public void SpecialDayListAddsAndDeletesAndTheSideFileFollows()
        {
            // A new directory under the temp path keeps this run's data apart from any other.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            string datei = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lanrario-Software", "Zeitplaner4", FileNames.SpecialDays);
            int version = RegistrationInfo.VersionInfo, confirm = Settings.Default.ConfirmActions;
            RegistrationInfo.VersionInfo = 3; // Extra: Anlegen und Löschen
            Settings.Default.ConfirmActions = confirm & ~4096; // Confirm.DeleteSpecialday aus
            try
            {
                // The file is deleted first so that its contents come only from this test's saves.
                File.Delete(datei);
                CalendarData.ReadAllCalendarData(dir);
                FeiertagsListenFenster fenster = OpenDataList<FeiertagsListenFenster>(DataListType.SpecialDayList);
                Assert.Equal("Besondere Tage", fenster.Text);
                NumberedDataGridView grid = Find<NumberedDataGridView>(fenster, "dataGridView1");
                // The list shows two rows before the add, and again after the new day is deleted.
                Assert.Equal(2, grid.Rows.Count);

                // CreateNewData opens FeiertagsDialog modally; the timer fills in the name and
                // presses OK inside it.
                Dialogs.Answer(fenster.CreateNewData, dlg =>
                {
                    Find<TextBox>(dlg, "_tbName").Text = "Tag X";
                    Find<Button>(dlg, "_btnOk").PerformClick();
                });

                SpecialDay neu = Assert.IsType<SpecialDay>(DataContainer.Instance.SpecialDays.Single(d => d.Name == "Tag X"));
                Assert.Contains(neu, Tags(grid));
                // After the add, the side file holds the new name in quotes; after the delete it
                // no longer does.
                Assert.Contains("\"Tag X\"", File.ReadAllText(datei));

                grid.ClearSelection();
                grid.Rows.Cast<DataGridViewRow>().Single(r => r.Tag == neu).Selected = true;
                fenster.DeleteSelectedData();

                Assert.DoesNotContain(neu, DataContainer.Instance.SpecialDays);
                Assert.Equal(2, grid.Rows.Count);
                Assert.DoesNotContain("\"Tag X\"", File.ReadAllText(datei));
            }
            finally
            {
                // Runs before the settings and files are restored, so no handler from this test
                // remains attached.
                SideFilesTests.HandlerAbmelden();
                RegistrationInfo.VersionInfo = version;
                Settings.Default.ConfirmActions = confirm;
                File.Delete(datei);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void IcsImportDialogAddsTwoEventsAsHolidaysAndRefusesABrokenDate()
        {
            // A new random name for each run, so the import reads only the file this test writes.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ics");
            // The events are wrapped in a VCALENDAR with CRLF line ends; the trailing empty string
            // makes the file end with a line break.
            Func<string[], string> ics = events => string.Join("\r\n", new[] { "BEGIN:VCALENDAR", "VERSION:2.0" }.Concat(events).Concat(new[] { "END:VCALENDAR", "" }));
            try
            {
                using (ImportIcsFerienDialog dlg = new ImportIcsFerienDialog())
                {
                    dlg.Show();
                    // The name is entered before the file is written, because the file is only
                    // read when OK is pressed.
                    Find<TextBox>(dlg, "_tbImportFileName").Text = file;
                    // April has 30 days, so a DTSTART of the 31st is refused as an invalid date.
                    File.WriteAllText(file, ics(new[] { "BEGIN:VEVENT", "SUMMARY:Osterferien", "DTSTART;VALUE=DATE:20250431", "DTEND;VALUE=DATE:20250503", "END:VEVENT" }));

                    // Exactly one box appears, saying no holidays were found and naming the broken
                    // date.
                    string fehler = Dialogs.Messages(() => Find<Button>(dlg, "_btnOk").PerformClick(), DialogResult.Yes).Single();
                    Assert.StartsWith("In dieser Datei konnten keine Ferientermine gefunden werden.", fehler);
                    Assert.Contains("ungültiges Datum '20250431' in DTSTART", fehler);
                    Assert.True(dlg.Visible);
                    Assert.Empty(DataContainer.Instance.Ferientermine);

                    File.WriteAllText(file, ics(new[]
                    {
                        "BEGIN:VEVENT", "SUMMARY:Sommerferien", "DTSTART;VALUE=DATE:20250714", "DTEND;VALUE=DATE:20250823", "END:VEVENT",
                        "BEGIN:VEVENT", "SUMMARY:Herbstferien", "DESCRIPTION:Niedersachsen", "DTSTART;VALUE=DATE:20251013", "DTEND;VALUE=DATE:20251026", "END:VEVENT"
                    }));
                    Find<RadioButton>(dlg, "_rdColor").Checked = true;
                    Find<ColorChooser>(dlg, "_colorChooser").Farbe = Color.Gold;
                    // Two boxes appear: the first asks whether to import and Yes confirms it, and
                    // the second reports success.
                    List<string> meldungen = Dialogs.Messages(() => PressOk(dlg), DialogResult.Yes);
                    Assert.Equal(2, meldungen.Count);
                    Assert.EndsWith("Sollen diese importiert werden?", meldungen[0]);
                    Assert.StartsWith("Der Import wurde erfolgreich durchgeführt.", meldungen[1]);
                }

                Ferientermin[] ferien = DataContainer.Instance.Ferientermine.OrderBy(f => f.Start).ToArray();
                Assert.Equal(new[] { "Sommerferien", "Herbstferien" }, ferien.Select(f => f.Name));
                Assert.Equal(new[] { new DateTime(2025, 7, 14), new DateTime(2025, 10, 13) }, ferien.Select(f => f.Start));
                // DTEND of an all-day event is exclusive in iCalendar, so each end comes out one
                // day earlier: 23 Aug becomes 22 Aug and 26 Oct becomes 25 Oct.
                Assert.Equal(new[] { new DateTime(2025, 8, 22), new DateTime(2025, 10, 25) }, ferien.Select(f => f.Ende));
                // DESCRIPTION becomes the Description of the Ferientermin, and SUMMARY becomes its
                // Name.
                Assert.Equal("Niedersachsen", ferien[1].Description);
                Assert.All(ferien, f =>
                {
                    Assert.Equal(Color.Gold, f.BackColor);
                    Assert.False(f.WithHatch);
                });
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ColumnMaskHidesAndShowsColumns()
        {
            using (NumberedDataGridView grid = new NumberedDataGridView())
            {
                grid.Columns.Add("a", "A");
                grid.Columns.Add("b", "B");
                grid.Columns.Add("c", "C");

                // The mask is read bit by bit from the first column: 5 is binary 101, so A and C
                // are shown and B is hidden.
                grid.ShowHideColumns(5);
                Assert.Equal(new[] { true, false, true }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Visible));
                // GetShownColumns gives the mask back as it was set: 5 here, and -1 below.
                Assert.Equal(5, grid.GetShownColumns());

                // -1 has all bits set, so every column is shown.
                grid.ShowHideColumns(-1);
                Assert.All(grid.Columns.Cast<DataGridViewColumn>(), c => Assert.True(c.Visible));
                Assert.Equal(-1, grid.GetShownColumns());
            }
        }

        [Fact]
        public void LinkSearchRebuildsTheListOncePerInput()
        {
            Link web = new Link("Web", "https://example.org");
            DataContainer.Instance.Links.Add(web);
            DataContainer.Instance.Links.Add(new Link("Datei", @"C:\x.txt"));
            LinkListenFenster fenster = OpenDataList<LinkListenFenster>(DataListType.Linkliste);
            int rebuilt = 0;
            // StatusChanged is counted as a rebuild of the list.
            fenster.StatusChanged += (s, e) => rebuilt++;

            // Typing two characters sets Text once; the rebuild is expected once for that input,
            // and only the link named Web remains in the grid.
            Find<LinkListenSuche>(fenster, "_linkSearch").Controls.OfType<TextBox>().First().Text = "We";

            Assert.Equal(1, rebuilt);
            Assert.Equal(new object[] { web }, Tags(Find<NumberedDataGridView>(fenster, "dataGridView1")));
        }
    }
}
