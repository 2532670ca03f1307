/*
 * Runs the Zeitplaner file through DataContainer's save and load. It fills the shared container
 * with linked objects of every kind the reader handles, saves, clears, reloads, and then compares
 * a text snapshot of each list from before and after. Further tests cover password encryption, the
 * hash check against an edited file, a formula field computed after loading, and the lock file
 * that marks the file as in use by another user. All tests work on DataContainer.Instance, so the
 * constructor and Dispose clear its lists and reset VersionInfo and editor options around each
 * test, each in its own temporary folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Xunit;
using Zeitplaner.Business;
using Zeitplaner.Business.Adressen;
using Zeitplaner.Business.CalendarCalc;
using Zeitplaner.Business.Email;
using Zeitplaner.Business.Security;
using Zeitplaner.Business.Wartung;
using Zeitplaner.Data;
using Zeitplaner.Data.Wartung;
using Zeitplaner.Data.ZplFile;

namespace Zeitplaner.Tests
{
    /// <summary>
    /// Die Zeitplaner-Datei über DataContainer.SaveZplFile / LoadZplFile
    /// </summary>
    public class DataFileTests : IDisposable
    {
        private static DataContainer Dc => DataContainer.Instance;
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets its own folder and
        /// its files never meet another test's.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "zpltest_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The value is read before the constructor changes it, so Dispose can restore it.
        /// </summary>
        private readonly int _versionInfo = Dc.VersionInfo;
        private string FileName => Path.Combine(_dir, "daten.zpl");

        public DataFileTests()
        {
            Directory.CreateDirectory(_dir);
            // Tests start from empty lists, whatever an earlier test left in the shared container.
            Dc.ClearDataLists(true, false);
            Dc.VersionInfo = 3; // Lizenz, mit der der Reader Hierarchien und Gültigkeiten liest
        }

        public void Dispose()
        {
            // This runs even when a test fails, and the next test gets the same container. Options
            // is reset because Fill sets it to 1.
            Dc.ClearDataLists(true, false);
            Dc.EditorAccounts.Options = 0;
            Dc.VersionInfo = _versionInfo;
            // Deleting recursively also removes any lock file left next to the data file.
            Directory.Delete(_dir, true);
        }

        // speichert, leert den Container, lädt und vergleicht jede Liste Eigenschaft für Eigenschaft;
        // mit Passwort verschlüsselt und mit Benutzerkonten (deren Passwort ist das der Datei)
        [Theory]
        [InlineData(false, null)]
        [InlineData(true, "geheim")]
        public void SavedFileLoadsBackWithEveryItemAndField(bool formatted, string pwd)
        {
            // Fill returns the task without an end, so the check after loading can confirm that
            // OpenAufgaben was rebuilt.
            Aufgabe offen = Fill(pwd);
            Dc.ZplFilePwd = pwd;
            // This snapshot, taken before saving, is the expected text for every list.
            Dictionary<string, string> expected = Snapshot();
            Dc.SaveZplFile(FileName, formatted);
            Dc.ClearDataLists(true, false);
            // After clearing, every list must be empty, which proves that the later values come
            // from the file and not from objects left in memory. Listen holds flags rather than
            // items, so it is skipped here.
            foreach (var kind in Snapshot().Where(k => k.Key != "Listen"))
            {
                Assert.Equal(kind.Key + ":", kind.Key + ":" + kind.Value);
            }

            // Without a password the plain overload loads the file. With a password, the reader
            // gets the user "anna" and her password, which Fill made equal to the file's password.
            Assert.True(pwd == null ? Dc.LoadZplFile(FileName) : Dc.LoadZplFile(new ZplFileReaderArguments(FileName, false, "anna", pwd, true, false)));
            foreach (var kind in Snapshot())
            {
                // Putting the key in front of both sides makes a failing assertion name the list
                // that differs.
                Assert.Equal(kind.Key + ":" + expected[kind.Key], kind.Key + ":" + kind.Value);
            }
            // Only offen has no end, so it must be the one open task after loading.
            Assert.Equal(new[] { offen.ID }, Dc.OpenAufgaben.Select(a => a.ID));
            Assert.Equal(pwd != null, Dc.IsEncryptedFile);
        }

        [Fact]
        public void EncryptedFileNeedsTheRightPassword()
        {
            Dc.ZplFilePwd = "richtig";
            Dc.SaveZplFile(FileName, false);
            Dc.CloseFile();

            // Loading an encrypted file without a password throws instead of reading it.
            Assert.Throws<EncryptedZplFileException>(() => Dc.LoadZplFile(FileName));
            // ein falsches Passwort scheitert an der Auffüllung oder, bei etwa einem von 256, am entschlüsselten Inhalt
            Exception ex = Record.Exception(() => Dc.LoadZplFile(new ZplFileReaderArguments(FileName, false, false, false, "falsch")));
            Assert.True(ex is CryptographicException || ex is NoZplFileException, "falsches Passwort: " + ex);
        }

        // ein Bild, dessen Dokumenttyp eine Formel hat, wird gespeichert und geladen, die Formel berechnet
        [Fact]
        public void ImageWithAFormulaFieldLoadsBackWithTheFormulaComputed()
        {
            var zahl = new NumberFieldType { ID = "z", Name = "Breite" };
            var formel = new FormulaFieldType { ID = "f", Name = "Doppelt", Formula = "[z]*2" };
            var foto = new DocumentType { Name = "Foto" };
            foto.FieldDefinitions.AddRange(new BaseFieldType[] { zahl, formel });
            var bild = new WartungsImage { ContentType = foto };
            Fld(bild, zahl, "21");
            // The formula field is saved empty, so its value after loading must come from [z]*2,
            // that is 21 * 2 = 42.
            Fld(bild, formel, "");
            var pumpe = new WartungsObject { Name = "Pumpe" };
            pumpe.Bilder.Add(bild);
            Dc.DocumentTypes.Add(foto);
            Dc.WartungsObjekte.Add(pumpe);
            Dc.SaveZplFile(FileName, false);
            Dc.ClearDataLists(true, false);

            Assert.True(Dc.LoadZplFile(FileName));
            // Single fails if loading produced the object, the image or the field more than once.
            BaseField geladen = Dc.WartungsObjekte.Single().Bilder.Single().Fields.Single(f => f.BaseFieldType.ID == "f");
            Assert.Equal("42", geladen.GetFieldValue(CultureInfo.InvariantCulture));
        }

        [Fact]
        public void FileChangedAfterSavingIsRefusedByTheHashCheck()
        {
            Dc.Farben.Add(new Farbe("Kirschrot"));
            Dc.SaveZplFile(FileName, true);
            // Changing one letter in the saved text must break the stored hash.
            File.WriteAllText(FileName, File.ReadAllText(FileName).Replace("Kirschrot", "Kirschrut"));
            Dc.CloseFile();

            Assert.Throws<InvalidZplFileException>(() => Dc.LoadZplFile(FileName));
            // A refused load leaves the lists empty, not partly filled.
            Assert.Empty(Dc.Farben);
            // "trotzdem öffnen" liest die Datei ohne Prüfung
            Dc.LoadZplFile(new ZplFileReaderArguments(FileName, true, false, false, null));
            // The changed name proves that the unchecked load read the edited text.
            Assert.Equal("Kirschrut", Dc.Farben.Single().Name);
        }

        [Fact]
        public void FileInUseByAnotherUserCannotBeChangedOrSaved()
        {
            // Saving and reopening gives the container a current file for the in-use checks.
            Dc.SaveZplFile(FileName, false);
            Dc.LoadZplFile(FileName);

            // eine Änderung sperrt die Datei für andere Benutzer, Speichern gibt sie frei
            Dc.NotifyDataChanged();
            // A second checker on the same file acts as another user's program. It cannot create
            // its lock while unsaved changes hold the file.
            var secondUser = new ZplFileInUseChecker(FileName);
            Assert.Throws<ZplFileIsInUseException>(() => secondUser.CreateFileForZplInUse());
            Dc.SaveZplFile();
            // Saving releases the lock, so the other checker sees the file as free.
            Assert.False(secondUser.CheckFileIsInUse());
            // The file's text is kept to prove that the refused save below writes nothing.
            string saved = File.ReadAllText(FileName);

            // ein anderer Benutzer hält die Sperre so, wie ZplFileInUseChecker sie schreibt
            using (var lockFile = new FileStream(FileName + ".tmp", FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read))
            {
                // The lock stream is opened with FileShare.Read, so the container can read the
                // user name while the stream stays open. The writer is never disposed, so the name
                // only reaches the file through Flush.
                var w = new StreamWriter(lockFile);
                w.Write("NETZ\\bernd");
                w.Flush();

                Assert.True(Dc.CheckZplFileIsInUse());
                Assert.Equal("NETZ\\bernd", Dc.GetCurrentZplFileEditor());
                var ex = Assert.Throws<ZplFileIsInUseException>(() => Dc.SaveZplFile());
                // The exception message names the user who holds the file.
                Assert.Contains("NETZ\\bernd", ex.Message);
                // Even marking data as changed is refused while another user holds the lock.
                Assert.Throws<ZplFileIsInUseException>(() => Dc.NotifyDataChanged());
                Assert.Equal(saved, File.ReadAllText(FileName));
            }
            // The using block has closed the stream, and the check now reports the file as free,
            // so saving works again.
            Assert.False(Dc.CheckZplFileIsInUse());
            Dc.SaveZplFile();
        }

        /// <summary>
        /// A counter shared by every call to S, so each object gets distinct stamps. Being static,
        /// it keeps counting across tests.
        /// </summary>
        private static int _n;

        // eigene Erstellungs- und Änderungsangaben je Objekt
        private static T S<T>(T v) where T : VersionableBaseItem
        {
            // Minutes from _n keep creation times apart. The extra 1234567 ticks add a fraction of
            // a second, so the snapshot's seven-digit format shows whether the file keeps full
            // precision. For example, _n = 3 gives 2019-01-01 00:03:00.1234567.
            v.Created = new DateTime(2019, 1, 1).AddMinutes(++_n).AddTicks(1234567);
            // Adding _n ticks gives each modification time its own offset from creation plus three
            // days.
            v.LastModified = v.Created.AddDays(3).AddTicks(_n);
            v.CreatedBy = "DOM\\c" + _n;
            v.LastModifiedBy = "DOM\\m" + _n;
            return v;
        }

        // füllt leere Texte und Zahlen aus Name und seed, bool-Eigenschaften abwechselnd ab seed:
        // so fallen fehlende oder vertauschte Werte auf
        private static T A<T>(T o, int seed)
        {
            // GetSetMethod without arguments returns only a public setter, so read-only and
            // privately set properties are left alone. Only properties of typeof(T), the
            // compile-time type, are visited.
            foreach (var p in typeof(T).GetProperties().Where(p => p.GetSetMethod() != null))
            {
                // Bools are always overwritten, even if the caller set them, which is why AnFerien
                // is set after A in Fill. Strings and ints are only filled when null or 0. For
                // example, with seed 1 a null Name becomes "Name1", and an int property Lines that
                // is already 2 stays 2.
                if (p.PropertyType == typeof(bool)) p.SetValue(o, seed++ % 2 == 0);
                else if (p.PropertyType == typeof(string) && p.GetValue(o) == null) p.SetValue(o, p.Name + seed);
                else if (p.PropertyType == typeof(int) && (int)p.GetValue(o) == 0) p.SetValue(o, p.Name.Length + seed);
            }
            return o;
        }

        private static void Fld(ContentTypeBasedObject o, BaseFieldType type, string value)
        {
            // Each field gets a CalculatorFactory for its own owner o. Name is copied from the
            // type because the snapshot compares it.
            BaseField f = BaseField.CreateField(type.FieldType, new CalculatorFactory(o));
            f.BaseFieldType = type;
            f.Name = type.Name;
            f.SetFieldValue(value, CultureInfo.InvariantCulture);
            o.Fields.Add(f);
        }

        /// <summary>
        /// All dates fall in 2024, a leap year, so D(2, 29) is a valid date.
        /// </summary>
        private static DateTime D(int m, int d, int h = 0) => new DateTime(2024, m, d, h, 0, 0);

        // mindestens zwei Objekte jeder Art, die ZplFileReader liest; liefert die Aufgabe ohne Ende
        private static Aufgabe Fill(string userPwd)
        {
            // Fills the shared container directly, so the caller must have cleared it first, as
            // the constructor does.
            DataContainer dc = Dc;
            // User accounts are only added for the encrypted run. anna's password equals the file
            // password, so the later load as anna can pass.
            if (userPwd != null)
            {
                dc.UserAccounts.AddRange(new[] { new UserAccount("anna", userPwd, false), new UserAccount("bert", "bär", false) });
            }
            dc.EditorAccounts.Enabled = true;
            dc.EditorAccounts.Options = 1;
            // The user running the test is among the editor accounts.
            dc.EditorAccounts.AddRange(new[] { new EditorAccount(ZplFileInUseChecker.GetCurrentUserName(), false, true), new EditorAccount("NETZ\\chef", true, false) });

            var rot = S(new Farbe("Rot") { Description = "warm", BackColor = Color.FromArgb(200, 10, 20), ForeColor = Color.Yellow, WithHatch = true, HatchNumber = 5, ShowInLegend = false, GoogleId = "11", StartDate = D(1, 1) });
            // hell has both rot as its SuperItem and, on the next line, rot as its
            // GoogleSuperFarbe, so both parent links go through the file.
            var hell = S(new Farbe("Hellrot") { BackColor = Color.FromArgb(255, 128, 128), ShowAsChoice = false, StartDate = D(2, 1), EndDate = D(12, 31), ValidInfinite = false, SuperItem = rot });
            hell.GoogleSuperFarbe = rot;
            var kat = S(new Kategorie("Arbeit") { StartDate = D(1, 1), Description = "Beruf", WithColor = true, ForeColor = Color.FromArgb(0, 0, 160) });
            var kat2 = S(new Kategorie("Projekt") { StartDate = D(2, 1), EndDate = D(6, 30), ValidInfinite = false, SuperItem = kat });
            var link = S(new Link("Web", "https://example.org") { Description = "Seite" });
            // weg and wegKat get no stamps from S; they exist only to be removed.
            var weg = new Farbe("Weg");
            var wegKat = new Kategorie("Alt");
            dc.Farben.AddRange(new[] { rot, hell, weg });
            dc.Kategorien.AddRange(new[] { kat, kat2, wegKat });
            dc.Farben.Remove(weg); // gelöschte IDs (DelIds)
            dc.Kategorien.Remove(wegKat);
            // The second link has a path with a space and a SuperItem, which the snapshot writes
            // as the parent's ID.
            dc.Links.AddRange(new[] { link, S(new Link("Datei", "/tmp/a b.txt") { SuperItem = link }) });
            dc.ImportRules.UseForIcsImport = true;
            dc.ImportRules.Add(A(new ImportRule { Operator = CompareRuleOperator.StartsWith, Farbe = rot, Kategorie = kat, Link = link }, 0));
            // The text holds a tab, <, &, > and a quote, characters a text format must escape, to
            // show they survive the round trip.
            dc.ImportRules.Add(A(new ImportRule { Text = "^x\t<&>\"", Operator = CompareRuleOperator.Regex }, 1));
            var gong = new MusicFile("/tmp/gong.wav");
            dc.MusikDateien.AddRange(new[] { gong, new MusicFile("/tmp/klingel.mp3") { Name = "Klingel" } });

            // Tagesfarben und Tagesinfos so, wie die Jahresansicht sie setzt
            var halb = new TagesfarbenValue { Name = "halb", Value = 0.5, DrawingType = TagesFarbenDrawingType.HalfBar };
            var urlaub = new TagesfarbenValueGroup { GroupName = "Urlaub" };
            urlaub.TagesfarbenValues.AddRange(new[] { halb, new TagesfarbenValue { Name = "Drittel", Value = 1.0 / 3, DrawingType = TagesFarbenDrawingType.PartlyBarBottom } });
            dc.TagesfarbenValueGroups.AddRange(new[] { urlaub, new TagesfarbenValueGroup { GroupName = "leer" } });
            // The day number is passed along with each date. 29 February gets two colours, one
            // with a drawing value, and 1 March gets one through FarbeNeu.
            int nr = Kalender.KalenderTagesNr(D(2, 29));
            dc.Tage.AddFarbe(nr, D(2, 29), rot, TypeOfDrawing.HatchBrush, halb, true);
            dc.Tage.AddFarbe(nr, D(2, 29), hell, TypeOfDrawing.None, null, true);
            dc.Tage.FarbeNeu(Kalender.KalenderTagesNr(D(3, 1)), D(3, 1), hell, TypeOfDrawing.HatchBrush, null);
            DataOperations.SetTagesInfo(D(3, 1), "Zeugnisse");
            DataOperations.SetTagesInfo(D(12, 24), "nur Info");

            var fort = S(A(new Fortschreibung { Art = FortschreibungsArt.Weekly, Start = D(3, 4), Ende = D(12, 30), FarbWahl = rot }, 0));
            var fort2 = S(A(new Fortschreibung { Art = FortschreibungsArt.Dayly, Start = D(5, 1), Ende = D(5, 9) }, 1));
            fort.AnFerien = fort2.AnFerien = false; // die Datei hat kein Attribut dafür
            dc.Fortschreibungen.AddRange(new[] { fort, fort2 });
            dc.WochenFortSchemata.AddRange(new[] { A(new WochenfortSchema(), 0), A(new WochenfortSchema(), 1) });

            // Adressbuch
            var adr = S(A(new Address(), 0));
            // This address, with only a name and the post-box option, is left otherwise empty next
            // to the fully filled adr.
            var fach = S(new Address { Name = "Fach", AddressOption = AddressOption.WithPostfach });
            var bank = S(A(new Bank(), 0));
            var eva = S(A(new Person { Gender = Gender.Female, FamilyStatus = FamilyStatus.Married, BirthDate = new DateTime(1980, 5, 17), NameDate = D(12, 24), DeathDate = new DateTime(2070, 1, 1) }, 0));
            var otto = S(new Person { FirstName = "Otto" });
            var org = S(A(new Organization(), 1));
            var verein = S(new Organization { Name = "Verein" });
            adr.TelNumbers.Add(new Telefon("01") { TelUsage = TelUsage.Business });
            adr.FaxNumbers.Add(new Telefon("02") { TelUsage = TelUsage.Private });
            // eva and org get the same kinds of sub-entries, eva with the full address and org
            // with the post-box one, so both the person and the organisation paths are saved.
            foreach (BaseAddressBookItem b in new BaseAddressBookItem[] { eva, org })
            {
                b.Addresses.Add(b == eva ? adr : fach);
                b.Telephones.Add(new Telefon("03") { TelUsage = TelUsage.Private });
                b.FaxNumbers.Add(new Telefon("04"));
                b.Emails.AddRange(new[] { A(new EmailAddress(b), 0), A(new EmailAddress(b), 1) });
                b.Websites.Add(A(new Website(), 0));
                b.NameValueFields.Add(A(new NameValueField(), 0));
                b.BankAccounts.Add(A(new BankAccount { Bank = bank }, 0));
                b.Images.Add(new Bild { ImgPath = "/tmp/bild.png" });
            }
            eva.FurtherFirstNames.Add("Maria");
            eva.MobilePhones.Add(new Telefon("0170") { TelUsage = TelUsage.Business });
            eva.Messenger.Add(A(new Messenger(), 0));
            dc.Addresses.AddRange(new[] { adr, fach });
            dc.Banks.Add(bank);
            dc.Persons.AddRange(new[] { eva, otto });
            dc.Organizations.AddRange(new[] { org, verein });
            var freunde = S(new AddressGroup { Name = "Freunde" });
            freunde.Items.AddRange(new BaseAddressBookItem[] { eva, org });
            var kollegen = S(new AddressGroup { Name = "Kollegen", SuperItem = freunde });
            kollegen.Items.Add(otto);
            dc.AddressGroups.AddRange(new[] { freunde, kollegen });
            var hochzeit = S(A(new Anniversary { StartDate = new DateTime(2005, 6, 1) }, 0));
            hochzeit.Items.AddRange(new BaseAddressBookItem[] { eva, otto });
            var jubi = S(new Anniversary { Name = "Gründung", StartDate = new DateTime(1990, 1, 2), EndDate = new DateTime(2030, 1, 1) });
            jubi.Items.Add(verein);
            dc.Anniversaries.AddRange(new[] { hochzeit, jubi });

            // Wartung: Typen, Objekte mit Feldern, Dokumenten und Bildern, Protokolle, Gruppen
            var text = A(new TextFieldType { ID = "t", MaxLength = 40, Lines = 2 }, 0);
            var zahl = A(new NumberFieldType { ID = "z" }, 1);
            var befund = A(new TextFieldType { ID = "b" }, 2);
            var seite = A(new TextFieldType { ID = "s" }, 3);
            var anlage = S(A(new ContentType(), 0));
            anlage.FieldDefinitions.AddRange(new BaseFieldType[] { text, zahl });
            var ordner = S(A(new ContentType { SuperType = anlage }, 1));
            // pruefen sets its counters and flags by hand instead of through A, so
            // AllowCreateProtokolls keeps the value false.
            var pruefen = S(new WorkingType { Name = "Prüfen", RememberType = 2, RememberTimeCount = 6, RememberDaysBefore = 3, CreateProtkollType = 2, AllowCreateProtokolls = false, SuperType = anlage });
            pruefen.FieldDefinitions.Add(befund);
            var plan = S(new DocumentType { Name = "Plan" });
            plan.FieldDefinitions.Add(seite);
            dc.ContentTypes.AddRange(new[] { anlage, ordner });
            dc.WorkingTypes.AddRange(new ContentType[] { pruefen, S(new WorkingType { Name = "Reinigen" }) });
            dc.DocumentTypes.AddRange(new ContentType[] { plan, S(new DocumentType { Name = "Foto" }) });
            var halle = S(A(new WartungsObject { ContentType = ordner, StartDate = D(1, 1, 8), EndDate = new DateTime(2030, 1, 1), Farbe = hell, Kategorie = kat2, Link = link }, 0));
            // pumpe is the child of halle, so the ParentObject link is saved and compared as
            // halle's ID.
            var pumpe = S(new WartungsObject { Name = "Pumpe", ContentType = anlage, ParentObject = halle });
            Fld(pumpe, text, "ACME");
            Fld(pumpe, zahl, "12.5");
            var prot = S(A(new WartungsProtokoll(pumpe) { ExecutionTime = D(4, 5, 10), Farbe = rot, Kategorie = kat, Link = link, ContentType = pruefen }, 0));
            Fld(prot, befund, "dicht");
            var prot2 = S(new WartungsProtokoll(halle) { Protokoll = "leer" });
            // Both pumpe and its protocol get a document and an image of type plan, each with its
            // own value of the seite field.
            foreach (var o in new ContentTypeAndDocumentBasedObject[] { pumpe, prot })
            {
                var doc = A(new WartungsDocument { ContentType = plan }, 0);
                var img = A(new WartungsImage { ContentType = plan }, 1);
                Fld(doc, seite, "3");
                Fld(img, seite, "4");
                o.Dokumente.Add(doc);
                o.Bilder.Add(img);
            }
            pumpe.Protokolle.Add(prot);
            halle.Protokolle.Add(prot2);
            dc.WartungsObjekte.AddRange(new[] { halle, pumpe });
            // The protocols are in the container's list as well as under their objects.
            dc.Protokolle.AddRange(new[] { prot, prot2 });
            var technik = S(new WartungsObjectGroup { Name = "Technik" });
            var gebaeude = S(new WartungsObjectGroup { Name = "Gebäude", SuperItem = technik });
            technik.Items.Add(pumpe);
            gebaeude.Items.AddRange(new[] { halle, pumpe });
            dc.WartungsObjectGroups.AddRange(new[] { technik, gebaeude });

            // Einträge
            var meeting = S(A(new Termin { Prioritaet = Prioritaet.High, Status = Status.InProcess, Farbe = rot, Kategorie = kat, Link = link, Address = adr, Start = D(3, 4, 9), Ende = D(3, 5, 11), Fortschreibung = fort }, 1));
            // The alarm's MusicFile is gong from MusikDateien. F writes a MusicFile reference as
            // its ID, so the link must come back with the same ID.
            meeting.Alarm = A(new AlarmAbsolut { PreWarningTimeSpan = TimeSpan.FromMinutes(30), RepeatTimeSpan = TimeSpan.FromMinutes(5), MusicFile = gong }, 0);
            meeting.Attendees.AddRange(new BaseAddressBookItem[] { eva, org });
            // The second duration, 23:20:30, checks that hours, minutes and seconds all survive.
            meeting.AgendaItems.AddRange(new[] { A(new AgendaItem { Duration = TimeSpan.FromMinutes(10) }, 0), A(new AgendaItem { Duration = new TimeSpan(23, 20, 30) }, 1) });
            fort.ZeitEintraege.Add(meeting);
            var weggelegt = new Termin { Name = "weg", Start = D(2, 29), Ende = D(2, 29) };
            dc.Termine.AddRange(new[] { meeting, S(A(new Termin { Start = D(8, 1), Ende = D(8, 14) }, 0)), weggelegt,
                S(new WartungsTermin { Start = D(6, 3, 8), Ende = D(6, 3, 9), WartungsObjekt = pumpe, WorkingType = pruefen, Status = Status.Finished }) });
            // Added and then removed, so Termine.DelIds is not empty.
            dc.Termine.Remove(weggelegt);
            // The other Aufgabe has an end date, so only offen is expected in OpenAufgaben after
            // loading.
            var offen = S(A(new Aufgabe { Start = D(5, 2, 14), Ende = DateTime.MaxValue, Fortschreibung = fort2, Prioritaet = Prioritaet.Low, Address = fach }, 1));
            offen.Alarm = A(new AlarmAbsolut { PreWarningTimeSpan = TimeSpan.FromHours(2), RepeatTimeSpan = TimeSpan.FromMinutes(15) }, 1);
            offen.Attendees.Add(otto);
            fort2.ZeitEintraege.Add(offen);
            dc.Aufgaben.AddRange(new[] { offen, S(new WartungsAufgabe { Start = D(7, 1), Ende = D(7, 2), GanzTaegig = true, WartungsObjekt = halle, WorkingType = pruefen }) });
            var aktion = S(A(new Aktion { Start = D(9, 1, 10), Ende = D(9, 1, 12), Fortschreibung = fort, Farbe = hell, Status = Status.Finished }, 0));
            aktion.Attendees.Add(verein);
            aktion.AgendaItems.Add(new AgendaItem { Name = "Start", Duration = TimeSpan.FromMinutes(45) });
            dc.Aktionen.AddRange(new[] { aktion, S(new Aktion { GanzTaegig = true, Start = D(9, 2), Ende = D(9, 2), Address = adr }) });
            var todo = S(A(new ToDo { Prioritaet = Prioritaet.High, Status = Status.InProcess, Farbe = rot, Kategorie = kat2, Link = link, Address = adr }, 0));
            todo.Attendees.Add(eva);
            dc.ToDos.AddRange(new[] { todo, S(new ToDo { Name = "Kaufen" }) });
            var zettel = S(A(new Notiz { HaftNotizFarbe = Color.FromArgb(255, 255, 160), Font = new Font(FontFamily.GenericSansSerif, 10.5f, FontStyle.Bold), Farbe = rot, Address = fach }, 0));
            zettel.Attendees.Add(org);
            dc.Notizen.AddRange(new[] { zettel, S(A(new Notiz(), 1)) });
            dc.TerminVerbindungenErneuern();
            dc.AufgabenVerbindungenErneuern();
            dc.AktionsVerbindungenErneuern();

            // Feiertage und Ferien der Datei
            var ostern = S(A(new Feiertag("Ostersonntag") { Feiertagsart = HolidayType.EasterSunday, BackColor = Color.FromArgb(250, 240, 10), Startjahr = 1900, Endjahr = 2100 }, 0));
            // Ostermontag refers to ostern through BezugsFeiertag, which the snapshot compares by
            // ID.
            dc.Feiertage.AddRange(new[] { ostern, S(A(new Feiertag("Ostermontag") { Feiertagsart = HolidayType.NDaysAfterHolidayx, BezugsFeiertag = ostern, ImMonat = 4, Datum = D(4, 1) }, 1)) });
            dc.Ferientermine.Add(S(A(new Ferientermin { Start = D(7, 29), Ende = D(9, 9), BackColor = Color.FromArgb(1, 2, 3), ForeColor = Color.FromArgb(4, 5, 6) }, 0)));
            dc.Ferientermine.Add(S(A(new Ferientermin { Start = D(10, 28), Ende = D(11, 2) }, 1)));

            // Konten
            dc.EmailAccounts.AddRange(new[] { A(new EmailAccount { Password = "pw;\"<" }, 0), A(new EmailAccount(), 1) });
            // The sync settings are set before A, and A leaves ints that are not 0, so these
            // values reach the file as given.
            dc.GoogleAccounts.AddRange(new[] { A(new GoogleAccount { SyncRepeatHours = 12, SyncPastMonths = 2, SyncNextMonths = 6 }, 0), A(new GoogleAccount(), 1) });
            dc.ZplOnlineAccounts.AddRange(new[] { A(new ZplOnlineAccount { SyncRepeatHours = 5 }, 0), A(new ZplOnlineAccount(), 1) });
            return offen;
        }

        // Typen, deren ID und Stempel die Datei nicht speichert (beim Laden neu)
        private static readonly Type[] NewIds = { typeof(Alarm), typeof(AgendaItem), typeof(BaseField), typeof(WartungsFile), typeof(UserAccount),
            typeof(EditorAccount), typeof(EmailAccount), typeof(Business.Sync.BaseSyncAccount), typeof(TagesfarbenValueGroup) };
        /// <summary>
        /// These stamp properties are left out of the comparison for instances of the NewIds types.
        /// IsInstanceOfType in F also matches subclasses of those types.
        /// </summary>
        private static readonly string[] Stamps = { "ID", "Created", "CreatedBy", "LastModified", "LastModifiedBy" };

        // jede Liste des Containers als Text aller Eigenschaften ihrer Objekte, ohne die beim Lesen
        // abgeleiteten (OpenAufgaben, MessengerNames)
        private static Dictionary<string, string> Snapshot()
        {
            // Every public property of DataContainer that is a collection other than a string
            // becomes one entry, keyed by its name. Tage is taken out here and replaced below, and
            // the lists derived while reading are left out.
            var kinds = typeof(DataContainer).GetProperties()
                .Where(p => typeof(IEnumerable).IsAssignableFrom(p.PropertyType) && p.PropertyType != typeof(string) && !new[] { "Tage", "OpenAufgaben", "MessengerNames", "MruFiles" }.Contains(p.Name))
                .ToDictionary(p => p.Name, p => ((IEnumerable)p.GetValue(Dc)).Cast<object>());
            // Sorting by Datum makes the text independent of the order in which days are stored.
            kinds["Tage"] = Dc.Tage.Values.OrderBy(t => t.Datum);
            // Listen gathers the list-level flags, which belong to no item.
            kinds["Listen"] = new object[] { Dc.EditorAccounts.Enabled, Dc.EditorAccounts.Options, Dc.ImportRules.UseForIcsImport, Dc.ImportRules.UseForOutlookImport };
            // The deleted IDs are compared too, so removals must survive the save.
            kinds["Farben.DelIds"] = Dc.Farben.GetDeletedFarbIds;
            kinds["Kategorien.DelIds"] = Dc.Kategorien.GetDeletedKategorieIds;
            kinds["Termine.DelIds"] = Dc.Termine.GetDeletedTerminIds;
            // Each item becomes one line, with top true so that the item itself is written out in
            // full.
            return kinds.ToDictionary(k => k.Key, k => string.Join(Environment.NewLine, k.Value.Select(o => F(o, true))));
        }

        // Eigenschaften eines Objekts; Verweise auf andere gespeicherte Objekte als ID
        private static string F(object o, bool top)
        {
            // The order of the cases matters. DateTime comes before IFormattable to get the fixed
            // seven-digit format, and string comes before IEnumerable because a string is a
            // collection of chars.
            switch (o)
            {
                case null: return "null";
                case string s: return s;
                case DateTime d: return d.ToString("yyyy-MM-dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
                // The mask drops alpha. Color.Yellow, ARGB FFFFFF00, gives "FFFF00".
                case Color c: return (c.ToArgb() & 0xFFFFFF).ToString("X6"); // die Datei speichert r,g,b
                case Font f: return f.Name + " " + f.SizeInPoints + " " + f.Style;
                case IFormattable x: return x.ToString(null, CultureInfo.InvariantCulture);
                case bool b: return b.ToString();
                case IEnumerable e: return "[" + string.Join(",", e.Cast<object>().Select(i => F(i, false))) + "]";
                // Nested references to saved items are written as "#" plus the ID, so links
                // compare by identity and an item and its SuperItem do not recurse into each
                // other. WartungsFile objects are written out in full instead.
                case IBaseItem b when !top && (b is VersionableBaseItem && !(b is WartungsFile) || b is MusicFile): return "#" + b.ID;
            }
            // Any other object is written as its type name and every property without index
            // parameters. FarbImage and Changed are skipped, and for the NewIds types so are the
            // ID and the stamps.
            return o.GetType().Name + "{" + string.Join("|", o.GetType().GetProperties()
                .Where(p => p.GetIndexParameters().Length == 0 && p.Name != "FarbImage" && p.Name != "Changed" && !(Stamps.Contains(p.Name) && NewIds.Any(t => t.IsInstanceOfType(o))))
                .Select(p => p.Name + "=" + F(p.GetValue(o), false))) + "}";
        }
    }
}
