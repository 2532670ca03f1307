/*
 * Drives the 3.x import dialog against a temporary .zpl file written by the container itself. A
 * polling timer closes the dialog's modal message boxes and records their text so tests can assert
 * on them. The constructor and Dispose both clear the shared DataContainer singleton, so each test
 * starts and ends empty. The success test saves a colour and an appointment, clears the container,
 * opens the main window's colour list, confirms the dialog and checks the reimported data, its
 * fresh IDs and the refreshed grid. The failure test confirms with no file on disk and checks
 * nothing changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zeitplaner.Business;
using Zeitplaner.Data;
using Zeitplaner.WinApp;

namespace Zeitplaner.Tests
{
    /// <summary>
    /// Import of an old 3.x file through ImportZpl3xDialog: OK runs the background
    /// worker with the converter (stand-in stubs/Zpl3xImport), a missing old file is refused.
    /// </summary>
    public class Zpl3xImportTests : IDisposable
    {
        private static DataContainer Dc => DataContainer.Instance;
        /// <summary>
        /// A random name in the temp folder; the file exists only once a test saves to it, which
        /// the missing-file test relies on.
        /// </summary>
        private readonly string _oldFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zpl");
        private readonly List<string> _messages = new List<string>();
        /// <summary>
        /// The WinForms timer ticks on the UI thread, so it also fires inside the message loop a
        /// modal box runs while it is open.
        /// </summary>
        private readonly Timer _timer = new Timer { Interval = 50 };

        /// <summary>
        /// The dialog reports through modal message boxes (MessageDialog); the timer closes each
        /// one and keeps its text. Cleared with notification, which also resets Changed.
        /// </summary>
        public Zpl3xImportTests()
        {
            Dc.ClearDataLists(true);
            FieldInfo text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            _timer.Tick += (s, e) =>
            {
                // ToList copies the matches first because Close changes Application.OpenForms
                // during the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => text.DeclaringType.IsInstanceOfType(f)).ToList())
                {
                    _messages.Add((string)text.GetValue(box));
                    box.Close();
                }
            };
            _timer.Start();
        }

        public void Dispose()
        {
            _timer.Dispose();
            Dc.ClearDataLists(true);
            File.Delete(_oldFile);
        }

        private ImportZpl3xDialog ShowAndConfirm()
        {
            ImportZpl3xDialog dialog = new ImportZpl3xDialog { OldZplFileName = _oldFile };
            // Show rather than ShowDialog, so the click can run on this thread; a message box
            // raised by OK blocks until the timer closes it.
            dialog.Show();
            ((Button)dialog.Controls.Find("_btnOk", true).Single()).PerformClick();
            return dialog;
        }

        [Fact]
        public void OkImportsTheOldFileWithNewIdsAndTheOpenListShowsIt()
        {
            Farbe farbe = new Farbe("Urlaub");
            Dc.Farben.Add(farbe);
            Dc.Termine.Add(new Termin { Name = "Zahnarzt", Start = new DateTime(2025, 3, 4, 9, 0, 0), Ende = new DateTime(2025, 3, 4, 10, 0, 0), Farbe = farbe });
            string[] alteIds = { farbe.ID, Dc.Termine[0].ID };
            Dc.SaveZplFile(_oldFile, false);
            Dc.ClearDataLists(true);

            HauptFenster main = new HauptFenster();
            main.Show();
            try
            {
                Form liste = main.OpenDataList(DataListType.Farbliste);
                DataGridView grid = (DataGridView)liste.Controls.Find("dataGridView1", true).Single();
                // The list is opened while still empty, so the later row check proves it refreshed
                // after the import.
                Assert.Equal(0, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));

                using (ImportZpl3xDialog dialog = ShowAndConfirm())
                {
                    // A successful import closes and disposes the dialog itself.
                    Assert.True(dialog.IsDisposed);
                }

                Assert.Equal(new[] { "Der Import wurde erfolgreich abgeschlossen." }, _messages);
                Termin termin = Dc.Termine.Single();
                Assert.Equal("Zahnarzt", termin.Name);
                Assert.Equal(new DateTime(2025, 3, 4, 9, 0, 0), termin.Start);
                Assert.Same(Dc.Farben.Single(), termin.Farbe);
                Assert.Equal("Urlaub", termin.Farbe.Name);
                // No ID from the saved file survives, so the import assigns new ones.
                Assert.Empty(alteIds.Intersect(new[] { termin.ID, termin.Farbe.ID }));
                Assert.Equal("", Dc.ZplFileName);
                // Column 1 holds the colour name.
                Assert.Equal(new object[] { "Urlaub" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[1].Value));
            }
            finally
            {
                Dc.ClearDataLists(true); // the import is unsaved: else closing would ask to save
                main.Close();
            }
        }

        [Fact]
        public void AMissingOldFileIsReportedAndChangesNothing()
        {
            Farbe farbe = new Farbe("Urlaub");
            Dc.Farben.Add(farbe);
            string id = farbe.ID;

            using (ImportZpl3xDialog dialog = ShowAndConfirm())
            {
                Assert.Equal(new[] { string.Format("Die Datei \"{0}\" wurde nicht gefunden.", _oldFile) }, _messages);
                // After the error the dialog stays open, so it is cancelled by hand.
                Assert.True(dialog.Visible);
                ((Button)dialog.Controls.Find("_btnCancel", true).Single()).PerformClick();
            }
            Assert.Same(farbe, Dc.Farben.Single());
            Assert.Equal(id, farbe.ID);
            Assert.Empty(Dc.Termine);
        }
    }
}
