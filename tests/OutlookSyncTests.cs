/*
 * Tests the Outlook synchronisation against the Outlook store that these tests reset. Each test
 * puts entries into the shared DataContainer singleton or saves items in the store, then runs
 * DoSynchronisation with an OutlookSyncData that picks the directions, and checks the result in
 * the container or in the items. The constructor and Dispose both reset the store and clear the
 * container, so each test starts and ends with empty shared state. One test instead drives the
 * main window's Outlook menu entry through its options dialog, with a callback that answers each
 * form as it opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zeitplaner.Business;
using Zeitplaner.Business.Adressen;
using Zeitplaner.Business.CalendarCalc;
using Zeitplaner.Data;
using Zeitplaner.WinApp;
using Zeitplaner.WinApp.Properties;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Zeitplaner.Tests
{
    /// <summary>
    /// OutlookSync against the stand-in of Outlook, and Extras > Outlook with its options
    /// dialog.
    /// </summary>
    public class OutlookSyncTests : IDisposable
    {
        /// <summary>
        /// Both singletons outlive a single test, so they are emptied before each test. Without
        /// this, items saved by an earlier test would be imported again here.
        /// </summary>
        public OutlookSyncTests()
        {
            Outlook.OutlookStore.Reset();
            DataContainer.Instance.ClearDataLists(false, false);
        }

        /// <summary>
        /// Runs the same clean-up after the test, so a failing test leaves no entries or Outlook
        /// items behind for the next one.
        /// </summary>
        public void Dispose()
        {
            DataContainer.Instance.ClearDataLists(false, false);
            Outlook.OutlookStore.Reset();
        }

        /// <summary>
        /// Options that import appointments and tasks, including all-day ones and all dates. Tests
        /// that need the sync mode set ImportSync on the returned object.
        /// </summary>
        private static OutlookSyncData Import()
        {
            return new OutlookSyncData
            {
                ImportTermine = true, ImportAllTermine = true, ImportAllDayTermine = true,
                ImportAufgaben = true, ImportAllAufgaben = true
            };
        }

        /// <summary>
        /// Snapshot of the container's appointments, ordered by start, as name/start/end triples.
        /// Objects created by a later import then compare by content with the ones exported
        /// earlier, because xUnit compares nested arrays element by element.
        /// </summary>
        private static object[][] Termine()
        {
            return DataContainer.Instance.Termine.OrderBy(t => t.Start)
                .Select(t => new object[] { t.Name, t.Start, t.Ende }).ToArray();
        }

        [Fact]
        public void ExportedAppointmentsSeriesAndTaskComeBackIntoAnEmptyContainer()
        {
            // 4 March 2024 is a Monday. The single appointment starts one day and five hours
            // later, on Tuesday from 14:30 to 15:30.
            DateTime montag = new DateTime(2024, 3, 4, 9, 30, 0);
            DataContainer.Instance.Termine.Add(new Termin { Name = "Zahnarzt", Start = montag.AddDays(1).AddHours(5), Ende = montag.AddDays(1).AddHours(6) });
            // die Serie, wie ZeitEintragsDialog sie anlegt: wöchentlich an vier Montagen
            Fortschreibung f = new Fortschreibung { Art = FortschreibungsArt.Weekly };
            // The series runs from the Monday's date to 25 March, which gives weekly occurrences
            // on 4, 11, 18 and 25 March.
            f.Start = montag.Date;
            f.Ende = new DateTime(2024, 3, 25);
            // CreateFortschreibung expands the series into single appointments in the container,
            // as the count of five below shows.
            FortData.CreateFortschreibung(new Termin { Name = "Teamrunde", Start = montag, Ende = montag.AddHours(1), Fortschreibung = f }, true, null);
            DataContainer.Instance.Aufgaben.Add(new Aufgabe { Name = "Bericht", Start = montag, Ende = montag.AddDays(4) });
            // Taken before the export, so it is the reference that the round trip must reproduce
            // exactly.
            object[][] erwartet = Termine();
            // One single appointment plus four series occurrences makes 5.
            Assert.Equal(5, erwartet.Length);

            OutlookSyncData export = new OutlookSyncData
            {
                ExportTermine = true, ExportAllTermine = true, ExportAllDayTermine = true,
                ExportAufgaben = true, ExportAllAufgaben = true
            };
            // None means the sync reported no error state.
            Assert.Equal(CalendarSyncResultState.None, new OutlookSync().DoSynchronisation(export));

            // Empties the container so that only the import can fill it again.
            DataContainer.Instance.ClearDataLists(false, false);
            Assert.Equal(CalendarSyncResultState.None, new OutlookSync().DoSynchronisation(Import()));

            // Matches names, exact start and end times, and the order by start of all five
            // appointments.
            Assert.Equal(erwartet, Termine());
            Aufgabe bericht = DataContainer.Instance.Aufgaben.Single();
            // The task keeps its name and its four-day span.
            Assert.Equal(new object[] { "Bericht", montag, montag.AddDays(4) }, new object[] { bericht.Name, bericht.Start, bericht.Ende });
        }

        [Fact]
        public void ImportedSeriesOccurrencesAreNeverWrittenBackOverTheSeries()
        {
            DateTime montag = new DateTime(2024, 3, 4, 9, 30, 0);
            // Items are created through the Outlook application object and only become visible to
            // the sync after Save.
            var serie = (Outlook.AppointmentItem)new Outlook.ApplicationClass().CreateItem(Outlook.OlItemType.olAppointmentItem);
            serie.Subject = "Teamrunde";
            serie.Start = montag;
            serie.End = montag.AddHours(1);
            // Asking for the recurrence pattern makes the item a series. The test expects four
            // occurrences up to the pattern's end date of 25 March.
            serie.GetRecurrencePattern().PatternEndDate = new DateTime(2024, 3, 25);
            serie.Save();
            // ImportSync is set on the shared options, so the later import runs with the same
            // settings.
            OutlookSyncData import = Import();
            import.ImportSync = true;
            Assert.Equal(CalendarSyncResultState.None, new OutlookSync().DoSynchronisation(import));
            // Each occurrence of the series arrives as its own appointment.
            Assert.Equal(4, DataContainer.Instance.Termine.Count);

            // die Serie wird in Outlook geändert, der nächste Import aktualisiert ihre Vorkommen
            serie.Location = "Raum 2";
            serie.Save();
            // The re-import takes the series' new location into the appointments already in the
            // container.
            Assert.Equal(CalendarSyncResultState.None, new OutlookSync().DoSynchronisation(import));
            // Every occurrence carries the new location, not just some of them.
            Assert.All(DataContainer.Instance.Termine, t => Assert.Equal("Raum 2", t.Ort));

            // das erste Vorkommen wird im Zeitplaner geändert; der Export lässt die Serie unberührt
            Termin erster = DataContainer.Instance.Termine.OrderBy(t => t.Start).First();
            erster.Name = "Teamrunde verlegt";
            // Without SetChanged the rename would not mark the appointment as changed for the
            // export.
            erster.SetChanged();
            // Exports appointments only, with no task options set.
            OutlookSyncData export = new OutlookSyncData { ExportTermine = true, ExportAllTermine = true, ExportAllDayTermine = true };
            Assert.Equal(CalendarSyncResultState.None, new OutlookSync().DoSynchronisation(export));
            // The series item in Outlook keeps its subject, so the changed occurrence was not
            // written over the series.
            Assert.Equal("Teamrunde", serie.Subject);
        }

        /// <summary>
        /// Extras > Outlook as the main window runs it: the timer ticks the dialog's boxes for one
        /// direction (none for null), all dates, confirms it, and keeps and closes each message;
        /// a dialog still open after that is cancelled.
        /// </summary>
        private static List<string> OutlookMenu(HauptFenster main, bool? export)
        {
            // Collects the text of each message box in the order it appeared.
            List<string> messages = new List<string>();
            // Tells the dialog's first appearance, which is filled in and confirmed, from a later
            // one, which is cancelled so the menu action can end.
            bool confirmed = false;
            // Invokes the private menu handler by reflection. Dialogs.Answer hands every form that
            // opens to this callback.
            Dialogs.Answer(() => typeof(HauptFenster).GetMethod("OutlookSynchronisieren", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null), form =>
            {
                // The dialog is showing again after it was confirmed (for example after a
                // refusal), so Cancel closes it without a second attempt.
                if (form is OutlookSyncDialog && confirmed)
                    ((Button)form.Controls.Find("_btnCancel", true).Single()).PerformClick();
                else if (form is OutlookSyncDialog)
                {
                    // Set before the OK click is queued, so any reappearance of the dialog reaches
                    // the cancel branch.
                    confirmed = true;
                    Func<string, CheckBox> box = name => (CheckBox)form.Controls.Find(name, true).Single();
                    // Export boxes are ticked only for true, import boxes only for false. For null
                    // both stay unticked, which is the refused case.
                    box("_cbExportTermine").Checked = box("_cbExportAufgaben").Checked = export == true;
                    box("_cbImportTermine").Checked = box("_cbImportAufgaben").Checked = export == false;
                    box("_cbAllTime").Checked = true;
                    // after this tick, as the next one answers a refusal's message
                    form.BeginInvoke((Action)(() => ((Button)form.Controls.Find("_btnOk", true).Single()).PerformClick()));
                }
                else if (Dialogs.MessageText(form) != null)
                {
                    // Message boxes are recorded and closed so the handler can continue.
                    messages.Add(Dialogs.MessageText(form));
                    form.Close();
                }
            });
            return messages;
        }

        [Fact]
        public void TheOptionsDialogExportsAndImportsAndTheDayLinksHoldTheEntries()
        {
            // The stored last sync options are kept and restored in finally, so the run leaves
            // this setting as it found it.
            OutlookSyncData gespeichert = Settings.Default.OutlookLastSyncData;
            HauptFenster main = new HauptFenster();
            main.Show();
            try
            {
                // OK with nothing ticked is refused, and after Cancel no sync has run (the data are
                // cleared with notification first, which marks them unchanged)
                DataContainer.Instance.ClearDataLists(false);
                // With nothing ticked, OK is refused with exactly this one message, and the dialog
                // is then cancelled.
                Assert.Equal(new[] { "Bitte wählen Sie aus, ob Termine importiert oder exportiert werden sollen." }, OutlookMenu(main, null));
                // The title has no unsaved-changes marker, so the cancelled run changed no data.
                Assert.False(main.Text.EndsWith(" *"));

                // 3 June 2024 is a Monday. The second appointment falls two days later, on
                // Wednesday.
                DateTime tag = new DateTime(2024, 6, 3, 9, 0, 0);
                DataContainer.Instance.Termine.Add(new Termin { Name = "Zahnarzt", Start = tag, Ende = tag.AddHours(1) });
                DataContainer.Instance.Termine.Add(new Termin { Name = "Chor", Start = tag.AddDays(2).AddHours(10), Ende = tag.AddDays(2).AddHours(12) });
                DataContainer.Instance.Aufgaben.Add(new Aufgabe { Name = "Bericht", Start = tag, Ende = tag.AddDays(4) });
                // Exports both appointments and the task, and the run ends with a single
                // completion message.
                Assert.Equal(new[] { "Synchronisierung mit Outlook beendet." }, OutlookMenu(main, true));

                DataContainer.Instance.ClearDataLists(false);
                // The container was cleared first, so everything here comes from the import.
                Assert.Equal(new[] { "Synchronisierung mit Outlook beendet." }, OutlookMenu(main, false));

                Assert.Equal(new[] { "Zahnarzt", "Chor" }, DataContainer.Instance.Termine.OrderBy(t => t.Start).Select(t => t.Name));
                Assert.Equal("Bericht", DataContainer.Instance.Aufgaben.Single().Name);
                // Days are looked up by their calendar day number. The imported entries must also
                // be linked into their KalenderTag, not only listed in the container.
                KalenderTag montag = DataContainer.Instance.Tage[Kalender.KalenderTagesNr(tag)];
                Assert.Equal("Zahnarzt", montag.Termine.Single().Name);
                Assert.Equal("Bericht", montag.Aufgaben.Single().Name);
                // The Wednesday appointment is linked to its own day only.
                Assert.Equal("Chor", DataContainer.Instance.Tage[Kalender.KalenderTagesNr(tag.AddDays(2))].Termine.Single().Name);
                // The import leaves the data marked as unsaved in the window title.
                Assert.EndsWith(" *", main.Text);
            }
            finally
            {
                Settings.Default.OutlookLastSyncData = gespeichert;
                // Persists the restored options so the saved user settings match them again.
                SettingsHelper.SaveSettingsSafe();
                DataContainer.Instance.ClearDataLists(false); // unsaved: else closing would ask to save
                // Closing comes last, after the clear, so no save prompt blocks the test.
                main.Close();
            }
        }

        [Fact]
        public void ANewerContactUpdatesThePersonWithoutRepeatingItsEntries()
        {
            // The contact has exactly one entry in each list: a middle name, an email, a phone
            // number, a website and a messenger address.
            var kontakt = (Outlook.ContactItem)new Outlook.ApplicationClass().CreateItem(Outlook.OlItemType.olContactItem);
            kontakt.FirstName = "Eva";
            kontakt.MiddleName = "Maria";
            kontakt.LastName = "Berg";
            kontakt.Email1Address = "eva@berg.de";
            kontakt.HomeTelephoneNumber = "0301234";
            kontakt.PersonalHomePage = "berg.de";
            kontakt.IMAddress = "eva.berg";
            kontakt.Save();
            AddressGroup gruppe = new AddressGroup { Name = "Outlook" };
            DataContainer.Instance.AddressGroups.Add(gruppe);
            // Imported contacts go into the group created here, identified by its ID.
            OutlookSyncData import = new OutlookSyncData { ImportContacts = true, ImportSync = true, AdrGroupId = gruppe.ID };
            Assert.Equal(CalendarSyncResultState.None, new OutlookSync().DoSynchronisation(import));

            // der Kontakt wird in Outlook geändert; der nächste Import übernimmt die Änderung
            kontakt.Title = "Dr.";
            kontakt.Save();
            Assert.Equal(CalendarSyncResultState.None, new OutlookSync().DoSynchronisation(import));

            // Single fails if the second import added another person instead of updating the first
            // one.
            Person eva = DataContainer.Instance.Persons.Single();
            Assert.Equal("Dr.", eva.Title);
            // Each list still has exactly one entry, so updating the person did not append its
            // entries a second time.
            Assert.Equal(new object[] { 1, 1, 1, 1, 1 }, new object[] { eva.FurtherFirstNames.Count, eva.Emails.Count, eva.Telephones.Count, eva.Websites.Count, eva.Messenger.Count });
        }

        [Fact]
        public void AppointmentWithoutEndIsSkippedWithItsError()
        {
            // Only a start is set, so the item has no usable end date.
            var termin = (Outlook.AppointmentItem)new Outlook.ApplicationClass().CreateItem(Outlook.OlItemType.olAppointmentItem);
            termin.Subject = "Offen";
            termin.Start = new DateTime(2024, 5, 6, 10, 0, 0);
            // End bleibt Outlooks "kein Datum" (4501-01-01)
            termin.Save();

            // The sync returns this error state for the item instead of None.
            Assert.Equal(CalendarSyncResultState.OUTLOOK_APPOINTMENT_NO_START_OR_END_DATE_ERROR, new OutlookSync().DoSynchronisation(Import()));
            // The faulty appointment is skipped entirely, and nothing reaches the container.
            Assert.Empty(DataContainer.Instance.Termine);
        }
    }
}
