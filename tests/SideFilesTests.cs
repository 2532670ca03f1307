/*
 * Tests the side-file savers and readers and a colour statistic against the shared DataContainer
 * singleton. Most tests fill a list, write it with a saver into a per-test temporary folder, clear
 * the list, read the file back with a reader and compare IDs, fields, version stamps and
 * references. ReadAllCalendarData attaches save handlers to the lists, so the tests that call it
 * remove those handlers in a finally block. The constructor and Dispose both run Aufraeumen, which
 * keeps entries, file versions and side-file copies from passing from one test to the next.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xunit;
using Zeitplaner.Business;
using Zeitplaner.Business.CalendarCalc;
using Zeitplaner.Business.DataLists;
using Zeitplaner.Data;

namespace Zeitplaner.Tests
{
    /// <summary>
    /// Side files: the savers write to CommonApplicationData/Lanrario-Software/Zeitplaner4 (Mono:
    /// /usr/share/...), and a reader made later picks that copy up, as on the program's next start.
    /// Each test starts and ends with no such copy and empty lists.
    /// </summary>
    public class SideFilesTests : IDisposable
    {
        /// <summary>
        /// Hour, minute and second are all nonzero, so a saver or reader that kept only the date
        /// part would fail the version comparison.
        /// </summary>
        private static readonly DateTime Zeit = new DateTime(2023, 5, 6, 7, 8, 9);
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder under a Guid
        /// name; Dispose deletes it recursively.
        /// </summary>
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        public SideFilesTests() { Aufraeumen(); }

        public void Dispose()
        {
            Aufraeumen();
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Deletes the five side files from the common application data folder, then empties the
        /// lists and resets their file versions.
        /// </summary>
        private static void Aufraeumen()
        {
            string appData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lanrario-Software", "Zeitplaner4");
            foreach (string name in new[] { FileNames.Feiertage, FileNames.SpecialDays, FileNames.Ferien, FileNames.Namenstage, FileNames.LocationProfiles })
                File.Delete(Path.Combine(appData, name));
            DataContainer.Instance.ClearDataLists(true, false);
            // Only these three lists are reset, because they are the ones whose FileVersion the
            // tests set to 10.
            DataContainer.Instance.Feiertage.FileVersion = DataContainer.Instance.SpecialDays.FileVersion = DataContainer.Instance.Ferientermine.FileVersion = 0;
        }

        /// <summary>
        /// Gives each of the four version fields a different value, so AssertVersion fails if a
        /// reader puts a value into the wrong field. It returns the same item, so it can wrap a
        /// constructor call.
        /// </summary>
        private static T Versioniert<T>(T item) where T : VersionableBaseItem
        {
            item.Created = Zeit;
            item.LastModified = Zeit.AddDays(1);
            item.CreatedBy = "anna";
            item.LastModifiedBy = "bert";
            return item;
        }

        /// <summary>
        /// ID and the four version fields are compared as one array, so a failure shows all five
        /// values side by side.
        /// </summary>
        private static void AssertVersion(VersionableBaseItem a, VersionableBaseItem b)
        {
            Assert.Equal(new object[] { a.ID, a.Created, a.LastModified, a.CreatedBy, a.LastModifiedBy },
                new object[] { b.ID, b.Created, b.LastModified, b.CreatedBy, b.LastModifiedBy });
        }

        /// <summary>
        /// The same round trip runs for both holiday kinds. SpecialDay entries use the SpecialDays
        /// list and all others use Feiertage, and the saver and reader get the same type argument.
        /// </summary>
        [Theory]
        [InlineData(typeof(Feiertag))]
        [InlineData(typeof(SpecialDay))]
        public void HolidaysFileRoundTrip(Type art)
        {
            FeiertagsListe liste = art == typeof(SpecialDay) ? DataContainer.Instance.SpecialDays : DataContainer.Instance.Feiertage;
            // One factory takes the 13 constructor arguments and builds either kind, so both
            // theory cases use the same data; each item is also stamped by Versioniert.
            Func<string, HolidayType, int, int, TagDerWoche, Feiertag, DateTime, Color, bool, int, int, bool, bool, Feiertag> neu = (n, h, a, m, w, b, d, c, u, s, e, f, z) =>
                Versioniert(art == typeof(SpecialDay) ? new SpecialDay(n, h, a, m, w, b, d, c, u, s, e, f, z) : new Feiertag(n, h, a, m, w, b, d, c, u, s, e, f, z));
            // This entry is the reference holiday. The second entry names it as BezugsFeiertag, so
            // the reader has to rebuild an object reference, not only the holiday's values.
            Feiertag ostern = neu("Ostersonntag", HolidayType.EasterSunday, 0, 0, TagDerWoche.Montag, null, new DateTime(), Color.FromArgb(255, 128, 0), true, 2000, 2000, true, true);
            // The three entries differ in kind, booleans, year ranges and colours, so a field that
            // the saver or reader swaps or drops changes at least one comparison.
            Feiertag[] tage =
            {
                ostern,
                neu("Ostermontag", HolidayType.NDaysAfterHolidayx, 1, 0, TagDerWoche.Dienstag, ostern, new DateTime(), Color.FromArgb(1, 2, 3), false, 2001, 2030, false, true),
                neu("Tag X", HolidayType.FixDate, 2, 7, TagDerWoche.Sonntag, null, new DateTime(2020, 7, 14), Color.FromArgb(10, 20, 30), true, 1990, 1990, true, false),
            };
            liste.AddRange(tage);
            liste.FileVersion = 10; // wie nach dem Lesen beim Programmstart
            new FeiertagsFileSaver(art, Path.Combine(_dir, FileNames.Feiertage)).Save();
            // The list is emptied, so every entry found after Read must come from the file.
            liste.Clear();

            new FeiertagsFileReader(art, Path.Combine(_dir, FileNames.Feiertage)).Read();

            // Comparing the ID sequences checks that IDs survive and that the file order matches
            // the order of the list.
            Assert.Equal(tage.Select(t => t.ID), liste.Select(t => t.ID));
            foreach (Feiertag t in tage)
            {
                Feiertag r = liste.GetItemById(t.ID);
                // Checks the exact type, so a SpecialDay that is read back as a plain Feiertag
                // fails.
                Assert.IsType(art, r);
                // Colours are compared by ToArgb because Color equality also compares name and
                // known-colour state; a colour read back from its value would then differ.
                Assert.Equal(new object[] { t.Name, t.Feiertagsart, t.Anzahl, t.ImMonat, t.Wochentag, t.Datum, t.BackColor.ToArgb(), t.Unbegrenzt, t.Startjahr, t.Endjahr, t.Arbeitsfrei, t.Anzeigen },
                    new object[] { r.Name, r.Feiertagsart, r.Anzahl, r.ImMonat, r.Wochentag, r.Datum, r.BackColor.ToArgb(), r.Unbegrenzt, r.Startjahr, r.Endjahr, r.Arbeitsfrei, r.Anzeigen });
                AssertVersion(t, r);
                // The reference must be the very instance that the list holds under the referenced
                // ID, not an equal copy. Entries without a reference must read back as null.
                Assert.Same(t.BezugsFeiertag == null ? null : liste.GetItemById(t.BezugsFeiertag.ID), r.BezugsFeiertag);
            }
        }

        /// <summary>
        /// The end date is tage days after the start. schraffur switches between hatch pattern 4
        /// with a back colour and no hatch with NoBackColor set, so the two entries differ in all
        /// three of these fields.
        /// </summary>
        private static Ferientermin Ferien(string name, DateTime start, int tage, bool schraffur)
        {
            return Versioniert(new Ferientermin { Name = name, Description = name + " Beschreibung", Start = start, Ende = start.AddDays(tage),
                BackColor = Color.FromArgb(200, 210, 220), ForeColor = Color.FromArgb(5, 6, 7), NoBackColor = !schraffur, WithHatch = schraffur, HatchNumber = schraffur ? 4 : 0 });
        }

        [Fact]
        public void SchoolHolidaysFileRoundTrip()
        {
            Ferientermin[] ferien = { Ferien("Sommerferien", new DateTime(2024, 7, 25), 42, true), Ferien("Herbstferien", new DateTime(2024, 10, 28), 5, false) };
            DataContainer.Instance.Ferientermine.AddRange(ferien);
            // Set as it would be after the read at program start, before the saver runs.
            DataContainer.Instance.Ferientermine.FileVersion = 10;
            new FerienFileSaver(Path.Combine(_dir, FileNames.Ferien)).Save();
            DataContainer.Instance.Ferientermine.Clear();

            new FerienFileReader(Path.Combine(_dir, FileNames.Ferien)).Read();

            // Checks that both entries come back in the order they were saved.
            Assert.Equal(ferien.Select(f => f.ID), DataContainer.Instance.Ferientermine.Select(f => f.ID));
            foreach (Ferientermin f in ferien)
            {
                Ferientermin r = DataContainer.Instance.Ferientermine.GetItemById(f.ID);
                // Every field is compared, including Description and ForeColor, which the holiday
                // test does not use.
                Assert.Equal(new object[] { f.Name, f.Description, f.Start, f.Ende, f.BackColor.ToArgb(), f.ForeColor.ToArgb(), f.NoBackColor, f.WithHatch, f.HatchNumber },
                    new object[] { r.Name, r.Description, r.Start, r.Ende, r.BackColor.ToArgb(), r.ForeColor.ToArgb(), r.NoBackColor, r.WithHatch, r.HatchNumber });
                AssertVersion(f, r);
            }
        }

        /// <summary>
        /// Nimmt die Speicher-Handler, die ReadAllCalendarData an die Listen hängt, wieder ab, damit
        /// andere Tests durch NotifyDataListChanged keine Dateien schreiben.
        /// </summary>
        private static void HandlerAbmelden<T>(BaseList<T> liste, string handler) where T : BaseItem
        {
            // Looks up the private static handler on CalendarData by name and builds a delegate of
            // the event's type. Delegates to the same static method compare equal, so -= removes
            // the one that ReadAllCalendarData attached. A wrong name makes GetMethod return null,
            // and CreateDelegate then throws.
            MethodInfo m = typeof(CalendarData).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Static);
            liste.DataListChanged -= (EventHandler<BaseItemEventArgs<T>>)Delegate.CreateDelegate(typeof(EventHandler<BaseItemEventArgs<T>>), m);
        }

        /// <summary>
        /// Unhooks the handlers from all five lists that ReadAllCalendarData uses; it is internal,
        /// so other test classes in the assembly can call it too.
        /// </summary>
        internal static void HandlerAbmelden()
        {
            DataContainer c = DataContainer.Instance;
            HandlerAbmelden(c.Feiertage, "Feiertage_FeiertagsListeChanged");
            HandlerAbmelden(c.SpecialDays, "SpecialDays_FeiertagsListeChanged");
            HandlerAbmelden(c.Ferientermine, "Ferientermine_FerienterminListeChanged");
            HandlerAbmelden(c.Namenstage, "Namenstage_NamenstagsListeChanged");
            HandlerAbmelden(c.LocationProfiles, "LocationProfiles_LocationProfileListChanged");
        }

        /// <summary>
        /// Reads from the empty folder, which also attaches the save handlers, then adds one
        /// holiday and one school-holiday entry and raises the change notification for each. New
        /// readers on the same folder then have to find both entries, as on the next start.
        /// </summary>
        [Fact]
        public void CalendarDataWritesListChangesBackForTheNextStart()
        {
            DataContainer c = DataContainer.Instance;
            try
            {
                CalendarData.ReadAllCalendarData(_dir);
                // ohne Dateien: die Standardfeiertage, aber keine Ferien
                Assert.Empty(c.Ferientermine);

                // The version stamp tells this entry apart from the default holidays that the
                // first read put into the same list.
                Feiertag f = Versioniert(new Feiertag("Neujahr"));
                c.Feiertage.Add(f);
                // Raising the notification runs the attached save handler, which writes the
                // holiday file into _dir.
                c.Feiertage.NotifyDataListChanged(f);
                Ferientermin ft = Ferien("Winterferien", new DateTime(2025, 2, 3), 4, false);
                c.Ferientermine.Add(ft);
                c.Ferientermine.NotifyDataListChanged(ft);
            }
            finally
            {
                // Runs in finally, so a failed assertion still leaves no handler that would write
                // files during later tests.
                HandlerAbmelden();
            }
            // Cleared only after the handlers are removed, so no notification from the clear can
            // write the emptied lists over the files just saved.
            c.ClearDataLists(true, false);

            // nächster Programmstart: dieselben Leser mit demselben Ordner
            new FeiertagsFileReader(typeof(Feiertag), Path.Combine(_dir, FileNames.Feiertage)).Read();
            new FerienFileReader(Path.Combine(_dir, FileNames.Ferien)).Read();

            // The file also holds the default holidays, so the entry is found by its stamp; Single
            // also fails if it was written twice.
            Assert.Equal("Neujahr", Assert.Single(c.Feiertage, t => t.CreatedBy == "anna").Name);
            Assert.Equal("Winterferien", Assert.Single(c.Ferientermine).Name);
        }

        /// <summary>
        /// With no files in the folder, ReadAllCalendarData has to produce the built-in holidays
        /// and special days.
        /// </summary>
        [Fact]
        public void FirstStartGivesTheDefaultHolidaysAndSpecialDays()
        {
            try
            {
                CalendarData.ReadAllCalendarData(_dir);
            }
            finally
            {
                HandlerAbmelden();
            }

            // Ostermontag is computed for the given year from the Easter-based definition; this
            // checks that both the defaults and their date calculation are in place.
            Assert.Equal(new DateTime(2027, 3, 29), DataContainer.Instance.Feiertage.Single(f => f.Name == "Ostermontag").FeiertagsDatum(2027));
            // Zeitumstellung: letzter Sonntag im März und im Oktober
            Assert.Equal(new[] { new DateTime(2027, 3, 28), new DateTime(2027, 10, 31) }, DataContainer.Instance.SpecialDays.Select(s => s.FeiertagsDatum(2027)));
        }

        [Fact]
        public void SchoolHolidaysReloadLeavesOutAnEntryDeletedOutside()
        {
            Ferientermin sommer = Ferien("Sommerferien", new DateTime(2024, 7, 25), 42, true), herbst = Ferien("Herbstferien", new DateTime(2024, 10, 28), 5, false);
            DataContainer.Instance.Ferientermine.AddRange(new[] { sommer, herbst });
            DataContainer.Instance.Ferientermine.FileVersion = 10;
            new FerienFileSaver(Path.Combine(_dir, FileNames.Ferien)).Save();
            // The reader is kept, so the second Read below runs on the same object, as a
            // file-change event would.
            FerienFileReader leser = new FerienFileReader(Path.Combine(_dir, FileNames.Ferien));
            leser.Read();

            // von außen (zweite Instanz, Editor) gelöscht, dann wie bei FileChanged neu gelesen
            XDocument datei = XDocument.Load(leser.FileName);
            // Removes every element at any depth whose name attribute equals the summer entry's
            // name, then writes the file back in place.
            datei.Descendants().Where(e => (string)e.Attribute("name") == "Sommerferien").Remove();
            datei.Save(leser.FileName);
            // After the second Read only the autumn entry is left, so re-reading drops entries
            // that are missing from the file instead of keeping the earlier ones.
            leser.Read();

            Assert.Equal(new[] { herbst.ID }, DataContainer.Instance.Ferientermine.Select(f => f.ID));
        }

        [Fact]
        public void MruListSavedOnAnotherThreadIsSavedAgainHere()
        {
            // at most two entries: other tests leave their files in the list behind these
            MruFileSaver saver = new MruFileSaver(FileNames.MruFiles, 2);
            try
            {
                DataContainer.Instance.MruFiles.Insert(0, "a.zpl4");
                // The first save runs on another thread. The second save on the test thread then
                // has to write the file again and include the newer entry.
                System.Threading.Thread thread = new System.Threading.Thread(saver.Save);
                thread.Start();
                thread.Join();
                DataContainer.Instance.MruFiles.Insert(0, "b.zpl4");
                saver.Save();
                // The file lists the newest entry first and holds at most the two entries that the
                // saver's limit allows.
                Assert.Equal(new[] { "b.zpl4", "a.zpl4" }, XDocument.Load(saver.FileName).Root.Elements("File").Select(e => (string)e.Attribute("Name")));
            }
            finally
            {
                // Removes only the two test entries from the shared list and deletes the file, so
                // other tests' MRU entries stay.
                DataContainer.Instance.MruFiles.RemoveAll(f => f == "a.zpl4" || f == "b.zpl4");
                File.Delete(saver.FileName);
            }
        }

        [Fact]
        public void ColourStatisticCountsPaintedDaysOfTheYear()
        {
            // dunkelrot is a sub-colour of rot, which the statistic's last argument includes or
            // leaves out.
            Farbe rot = new Farbe("rot"), blau = new Farbe("blau"), dunkelrot = new Farbe("dunkelrot") { SuperItem = rot };
            DataContainer.Instance.Farben.AddRange(new[] { rot, blau, dunkelrot });
            // Paints a colour on a day, keyed by the day number that Kalender.KalenderTagesNr
            // gives.
            Action<Farbe, DateTime> malen = (farbe, tag) => DataContainer.Instance.Tage.AddFarbe(Kalender.KalenderTagesNr(tag), tag, farbe, TypeOfDrawing.HatchBrush, null, true);
            foreach (int tag in new[] { 1, 2, 3 })
                malen(rot, new DateTime(2024, 3, tag));
            malen(rot, new DateTime(2023, 12, 31)); // anderes Jahr
            malen(blau, new DateTime(2024, 3, 1));
            malen(blau, new DateTime(2024, 12, 31));
            malen(dunkelrot, new DateTime(2024, 6, 1));

            DateTime start = new DateTime(2024, 1, 1), ende = new DateTime(2024, 12, 31);
            // With sub-colours, rot counts 4: its three March days plus dunkelrot's day, while the
            // day in the previous year lies outside the span. Without sub-colours it counts 3.
            // blau counts its 2 days in the span, and dunkelrot counts 1.
            Assert.Equal(new[] { 4, 3, 2, 1 }, new[] {
                Statistic.CountTagesFarben(rot, start, ende, true), Statistic.CountTagesFarben(rot, start, ende, false),
                Statistic.CountTagesFarben(blau, start, ende, true), Statistic.CountTagesFarben(dunkelrot, start, ende, true) });
        }
    }
}
