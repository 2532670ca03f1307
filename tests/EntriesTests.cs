/*
 * Checks series entries, the task dialog and per-day colours. Series are built through a
 * Fortschreibung attached to a Termin. The task dialog is driven through its named controls.
 * TagesDatenListe colour calls are checked for their return values and for the dates they report.
 * The dialog test writes into the shared DataContainer.Instance, so that singleton is emptied
 * after each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zeitplaner.Business;
using Zeitplaner.Business.CalendarCalc;
using Zeitplaner.Business.DataLists;
using Zeitplaner.Data;
using Zeitplaner.WinApp;

namespace Zeitplaner.Tests
{
    public class EntriesTests : IDisposable
    {
        public void Dispose()
        {
            // xUnit calls Dispose after every test; clearing the singleton's lists keeps the tasks
            // added by the dialog test out of later tests, whose assertions compare exact list
            // contents.
            DataContainer.Instance.ClearDataLists(true);
        }

        /// <summary>
        /// legt die Serie an, wie die Aufrufer es tun: t.Fortschreibung.CreateEintraege(t, ...)
        /// </summary>
        private static List<ZeitEintrag> Serie(FortschreibungsArt art, DateTime start, DateTime ende)
        {
            Fortschreibung f = new Fortschreibung();
            f.Art = art;
            // Only the date part goes into the Fortschreibung; the time of day comes from the
            // Termin's Start, as the 9 o'clock weekly entries show.
            f.Start = start.Date;
            f.Ende = ende;
            // All weekend switches are on, so the weekly run and the monthly dates that fall on a
            // Saturday or Sunday keep every day.
            f.AnWochenEnden = f.AnSamstagen = f.AnSonntagen = true;
            Termin t = new Termin { Name = "Serie", Start = start, Ende = start.AddHours(1), Fortschreibung = f };
            // The holiday, vacation and day-data lists are empty, so none of their entries can
            // move or drop a date of the series.
            return t.Fortschreibung.CreateEintraege(t, new FeiertagsListe(), new FerienterminListe(), new TagesDatenListe(), false);
        }

        [Fact]
        public void FortschreibungCreatesWeeklyAndMonthlySeriesOfTermine()
        {
            // Weekly from Monday the 1st to the 29th gives five entries, and the end day itself is
            // included.
            List<ZeitEintrag> woche = Serie(FortschreibungsArt.Weekly, new DateTime(2024, 1, 1, 9, 0, 0), new DateTime(2024, 1, 29));
            Assert.Equal(new[] { 1, 8, 15, 22, 29 }.Select(d => new DateTime(2024, 1, d, 9, 0, 0)), woche.Select(z => z.Start));
            Assert.All(woche, z => Assert.IsType<Termin>(z));
            Assert.All(woche, z => Assert.Equal(TimeSpan.FromHours(1), z.Dauer));
            Assert.All(woche, z => Assert.Equal("Serie", z.Name));

            // vom 31. an: kürzere Monate enden am letzten Tag
            List<ZeitEintrag> monat = Serie(FortschreibungsArt.Monthly, new DateTime(2024, 1, 31, 10, 0, 0), new DateTime(2024, 6, 30));
            Assert.Equal(new[]
                {
                    new DateTime(2024, 1, 31, 10, 0, 0), new DateTime(2024, 2, 29, 10, 0, 0), new DateTime(2024, 3, 31, 10, 0, 0),
                    new DateTime(2024, 4, 30, 10, 0, 0), new DateTime(2024, 5, 31, 10, 0, 0), new DateTime(2024, 6, 30, 10, 0, 0)
                }, monat.Select(z => z.Start));
            // Every entry refers to the one shared Fortschreibung, and that object lists all six
            // entries.
            Assert.Same(monat[0].Fortschreibung, monat[5].Fortschreibung);
            Assert.Equal(6, monat[0].Fortschreibung.ZeitEintraege.Count);

            // alle zwei Monate: die Vorschau einer bestehenden Serie (ChangeFortschreibung, wie
            // FortschreibungsDataInput ihre Tage zeigt) bleibt im Raster der Serie
            Fortschreibung zwei = new Fortschreibung { Art = FortschreibungsArt.Monthly, BenutzerTage = 2, AnWochenEnden = true, AnSamstagen = true, AnSonntagen = true };
            // Here BenutzerTage = 2 with Monthly gives every second month, from the 15th of
            // January.
            zwei.Start = new DateTime(2024, 1, 15);
            zwei.Ende = new DateTime(2024, 9, 30);
            Termin t = new Termin { Name = "Serie", Start = new DateTime(2024, 1, 15, 10, 0, 0), Ende = new DateTime(2024, 1, 15, 11, 0, 0), Fortschreibung = zwei };
            // The preview is given the series' own start, end and count, so it keeps the grid from
            // the 15th: months 1, 3, 5, 7 and 9, up to the end in September.
            List<ZeitEintrag> vorschau = zwei.ChangeFortschreibung(t, new FeiertagsListe(), new FerienterminListe(), new TagesDatenListe(), zwei.Start, zwei.Ende, zwei.AnzahlEintraege, false);
            Assert.Equal(new[] { 1, 3, 5, 7, 9 }.Select(m => new DateTime(2024, m, 15)), vorschau.Select(z => z.Start.Date));
        }

        private static T Find<T>(Control owner, string name) where T : Control
        {
            // Controls.Find with true also searches nested containers; Single fails unless exactly
            // one control has the name.
            return (T)owner.Controls.Find(name, true).Single();
        }

        [Fact]
        public void AufgabenDialogWithAWeeklyFortschreibungAddsTheTaskOnEachWeek()
        {
            DateTime montag = new DateTime(2025, 3, 3);
            using (AufgabenDialog dialog = new AufgabenDialog(montag))
            {
                // Show creates the controls and lets their events run; the dialog is never modal
                // here, so the test keeps control.
                dialog.Show();
                Find<TextBox>(dialog, "_tbName").Text = "Gießen";
                Find<ComboBox>(dialog, "_ddlFortschreibungsArt").SelectedIndex = (int)FortschreibungsArt.Weekly;
                Find<RadioButton>(dialog, "_rdbDate").Checked = true;
                // The series ends by date on the 24th, four Mondays after it starts on the 3rd.
                Find<DateTimePicker>(dialog, "_dtpDate").Value = new DateTime(2025, 3, 24);
                Find<Button>(dialog, "_btnOk").PerformClick();
            }

            // The tasks are sorted by start, so the assertion does not depend on the order
            // Aufgaben keeps.
            Assert.Equal(new[] { 3, 10, 17, 24 }.Select(d => new DateTime(2025, 3, d)), DataContainer.Instance.Aufgaben.Select(a => a.Start).OrderBy(d => d));
            Assert.All(DataContainer.Instance.Aufgaben, a => Assert.Equal("Gießen", a.Name));
        }

        [Fact]
        public void TagesFarbenChangeTheDayAndReportTheDate()
        {
            TagesDatenListe tage = new TagesDatenListe();
            List<DateTime> gemeldet = new List<DateTime>();
            tage.TagesDatenChanged += (s, e) => gemeldet.AddRange(e.DatesChanged);
            DateTime tag = new DateTime(2024, 3, 5);
            // The day number is the index into tage; the DateTime passed next to it is what the
            // change event reports.
            int nr = Kalender.KalenderTagesNr(tag);
            Farbe rot = new Farbe("rot"), blau = new Farbe("blau");
            Func<IEnumerable<Farbe>> farben = () => tage[nr].Farben.Cast<ITagesFarbe>().Select(f => f.Farbe);

            Assert.True(tage.AddFarbe(nr, tag, rot, TypeOfDrawing.NotSet, null, true));
            // Adding a colour the day already has returns false and reports nothing.
            Assert.False(tage.AddFarbe(nr, tag, rot, TypeOfDrawing.NotSet, null, true));
            Assert.True(tage.AddFarbe(nr, tag, blau, TypeOfDrawing.NotSet, null, true));
            Assert.Equal(new[] { rot, blau }, farben());

            Assert.True(tage.DeleteFarbe(nr, tag, rot, true));
            Assert.Equal(new[] { blau }, farben());

            // FarbeNeu replaces all of the day's colours: blue is gone and only red remains.
            Assert.True(tage.FarbeNeu(nr, tag, rot, TypeOfDrawing.NotSet, null));
            Assert.Equal(new[] { rot }, farben());

            Assert.True(tage.AlleFarbenLoeschen(nr, tag, true));
            Assert.Empty(farben());
            // Clearing or deleting on a day with no colours returns false and reports nothing.
            Assert.False(tage.AlleFarbenLoeschen(nr, tag, true));
            Assert.False(tage.DeleteFarbe(nr, tag, rot, true));

            // jede Änderung meldet den Tag genau einmal, ohne Änderung keine Meldung
            Assert.Equal(Enumerable.Repeat(tag, 5), gemeldet);
        }
    }
}
