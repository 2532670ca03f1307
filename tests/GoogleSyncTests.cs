/*
 * Runs the Google calendar sync against the calendar server that CalendarServer.Reset empties,
 * checking an export-then-import round trip, the deletion of cancelled events and the licence
 * check in the main window's menu and in the account timer. Each test starts and ends with an
 * empty server and empty DataContainer lists. Tests export with one account, clear the local lists
 * and then import with another. What arrives locally can therefore only have come from the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Google.Apis.Calendar.v3;
using Google.Apis.Services;
using Xunit;
using Zeitplaner.Business;
using Zeitplaner.Data;
using Zeitplaner.Data.Google;
using Zeitplaner.WinApp;

namespace Zeitplaner.Tests
{
    /// <summary>
    /// GoogleSync against the stand-ins of Google's sign-in and calendar, and the licence it
    /// needs from the main window's menu and the account timer.
    /// </summary>
    public class GoogleSyncTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this constructor and Dispose bracket every
        /// single test.
        /// </summary>
        public GoogleSyncTests()
        {
            CalendarServer.Reset();
            DataContainer.Instance.ClearDataLists(false, false);
        }

        public void Dispose()
        {
            DataContainer.Instance.ClearDataLists(false, false);
            CalendarServer.Reset();
        }

        /// <summary>
        /// One month back and one ahead; every appointment these tests add lies a few days after
        /// today, inside that window.
        /// </summary>
        private static GoogleAccount Account(bool export, bool import, bool deleteCancelled = false)
        {
            return new GoogleAccount
            {
                Name = "anna", SyncPastMonths = 1, SyncNextMonths = 1,
                SyncExportTermine = export, SyncImportTermine = import, SyncDeleteCancelledEvents = deleteCancelled
            };
        }

        /// <summary>
        /// as the account timer does: ids made fit for Google, then one run
        /// </summary>
        private static CalendarSyncResultState Sync(GoogleAccount account)
        {
            // Ids are checked and fixed before the run; the cancellation test later deletes the
            // server event by termin.ID, so it relies on that id being the one used for the event.
            DataContainer.Instance.Termine.CheckAndFixAllTerminIds();
            return new GoogleSync(false).DoSynchronisation(GoogleSyncData.Create(account));
        }

        private static Termin AddTermin(string name, DateTime start, DateTime ende, bool ganzTaegig, string googleFarbId)
        {
            // Each appointment gets its own Farbe with a Google colour id; the round trip compares
            // GoogleId, so that id has to survive export and import.
            var farbe = new Farbe("Google " + googleFarbId) { GoogleId = googleFarbId };
            DataContainer.Instance.Farben.Add(farbe);
            var t = new Termin { Name = name, Start = start, Ende = ende, GanzTaegig = ganzTaegig, Farbe = farbe };
            DataContainer.Instance.Termine.Add(t);
            return t;
        }

        [Fact]
        public void ExportedAppointmentsComeBackIntoAnEmptyContainer()
        {
            // Dates are relative to today, so the appointments stay inside the one-month sync
            // window whenever the test runs.
            DateTime start = DateTime.Today.AddDays(2).AddHours(14);
            AddTermin("Besprechung", start, start.AddMinutes(90), false, "5");
            // all-day from the 5th to the 6th day from today, Ende is the last day
            AddTermin("Messe", DateTime.Today.AddDays(5), DateTime.Today.AddDays(6), true, "11");
            // The expected values are taken before the container is cleared, sorted by start so
            // the list order does not matter.
            var expected = DataContainer.Instance.Termine.OrderBy(t => t.Start)
                .Select(t => new object[] { t.Name, t.Start, t.Ende, t.GanzTaegig, t.Farbe.GoogleId }).ToList();

            // An export-only run reports None: nothing changed locally.
            Assert.Equal(CalendarSyncResultState.None, Sync(Account(true, false)));

            DataContainer.Instance.ClearDataLists(false, false);
            // Importing into the cleared container reports ChangesSaved.
            Assert.Equal(CalendarSyncResultState.ChangesSaved, Sync(Account(false, true)));

            var actual = DataContainer.Instance.Termine.OrderBy(t => t.Start)
                .Select(t => new object[] { t.Name, t.Start, t.Ende, t.GanzTaegig, t.Farbe.GoogleId }).ToList();
            Assert.Equal(expected, actual);
        }

        /// <summary>
        /// Extras > Google-Kalender as the main window runs it; the timer keeps and closes every
        /// message and sync dialog that opens (the dialog by its title).
        /// </summary>
        private static List<string> GoogleMenu(HauptFenster main)
        {
            List<string> opened = new List<string>();
            // GoogleSynchronisieren is private and is invoked by reflection. The timer in
            // Dialogs.Answer closes each modal form as it appears, so the call returns instead of
            // waiting for a user.
            Dialogs.Answer(() => typeof(HauptFenster).GetMethod("GoogleSynchronisieren", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null), form =>
            {
                // The sync dialog is recorded by its title; any other form is recorded by its
                // message text, which is null if it is not a message box.
                opened.Add(form is GoogleCalendarSyncDialog ? form.Text : Dialogs.MessageText(form));
                form.Close();
            });
            return opened;
        }

        [Fact]
        public void WithoutTheLicenceTheMenuRefusesAndTheAccountTimerDoesNotSyncWithItBothRun()
        {
            // Both version values are saved so that finally can restore them for later tests.
            int versionInfo = DataContainer.Instance.VersionInfo, registriert = RegistrationInfo.VersionInfo;
            DateTime start = DateTime.Today.AddDays(2).AddHours(14);
            AddTermin("Besprechung", start, start.AddHours(1), false, "5");
            // The appointment is exported first and then cleared locally, so an import has
            // something to bring back.
            Sync(Account(true, false));
            DataContainer.Instance.ClearDataLists(false, false);
            GoogleAccount account = Account(false, true);
            // The account timer's private handler is called directly, with the account as sender.
            MethodInfo timerElapsed = typeof(DataContainer).GetMethod("_googleAccounts_SyncTimerElapsed", BindingFlags.NonPublic | BindingFlags.Instance);
            HauptFenster main = new HauptFenster();
            main.Show();
            try
            {
                // Extraversion: alles außer Google
                DataContainer.Instance.VersionInfo = RegistrationInfo.VersionInfo = 3;
                // With 3 the menu only shows the refusal message, and the timer handler imports
                // nothing.
                Assert.Equal(new[] { "Die Synchronisierung mit Google-Kalender steht nur in der Version \"Extra mit Google Sync\" zur Verfügung." }, GoogleMenu(main));
                timerElapsed.Invoke(DataContainer.Instance, new object[] { account, EventArgs.Empty });
                Assert.Empty(DataContainer.Instance.Termine);

                DataContainer.Instance.VersionInfo = RegistrationInfo.VersionInfo = 4;
                // With 4 the menu opens the sync dialog, and the same handler imports the exported
                // appointment.
                Assert.Equal(new[] { "Synchronisation mit Google Kalender" }, GoogleMenu(main));
                timerElapsed.Invoke(DataContainer.Instance, new object[] { account, EventArgs.Empty });
                Assert.Equal("Besprechung", DataContainer.Instance.Termine.Single().Name);
            }
            finally
            {
                DataContainer.Instance.VersionInfo = versionInfo;
                RegistrationInfo.VersionInfo = registriert;
                // the timer sync's SyncFinished queued SyncDatenAnzeigen: run it here, not in a later test
                Application.DoEvents();
                DataContainer.Instance.ClearDataLists(false); // unsaved: else closing would ask to save
                main.Close();
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CancelledEventDeletesTheAppointmentOnlyWithSyncDeleteCancelledEvents(bool deleteCancelled)
        {
            DateTime start = DateTime.Today.AddDays(1).AddHours(8);
            var termin = AddTermin("Frühstück", start, start.AddHours(1), false, "2");
            Sync(Account(true, false));
            // The exported event is deleted on the server through the calendar API, addressed by
            // the appointment's ID in the primary calendar.
            new CalendarService(new BaseClientService.Initializer()).Events.Delete("primary", termin.ID).Execute();

            Sync(Account(false, true, deleteCancelled));

            // The appointment stays locally unless SyncDeleteCancelledEvents is set.
            Assert.Equal(!deleteCancelled, DataContainer.Instance.Termine.Contains(termin));
        }
    }
}
