/*
 * Loads a saved planner file into the shared DataContainer singleton. Read(string) takes the XML
 * text either straight from the file or decrypted through FileEncoder. ReadXmlData then checks the
 * root header (culture, import flag, file version, content hash) and passes each Liste element,
 * chosen by its ListName, to a reader method that builds business objects and adds them to
 * container lists. References by ID are looked up in lists already loaded, so list order in the
 * file matters. Parent links, attendees and addresses go into scratch lists and are resolved after
 * their list or after the whole file.
 */
using Zeitplaner.Data.Wartung;
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Xml;
using Zeitplaner.Business;
using Zeitplaner.Business.Adressen;
using Zeitplaner.Business.Email;
using System.IO;
using System.Linq;
using Zeitplaner.Business.Wartung;
using Zeitplaner.Business.Sync;
using Zeitplaner.Business.Security;
using System.Globalization;

namespace Zeitplaner.Data
{
    /// <summary>
    /// Holds the state of one file read. The scratch lists are rebuilt at the start of Read(string)
    /// or of individual list readers. The parsed objects themselves go straight into
    /// DataContainer.Instance, not into this object, so a failed read can leave the container
    /// partly filled. _fileCulture is static, so the culture taken from the most recent header is
    /// also used by the static reader helpers.
    /// </summary>
    public class ZplFileReader
    {
        /// <summary>
        /// Set to true by CheckImportVersionAndZplFileStatus when the root element has
        /// Import="true". ReadDateTimeValue then skips its local-time conversion, and ReadLinks
        /// lets a link without LinkValue fall back to its name.
        /// </summary>
        private bool _import = false;
        private static readonly log4net.ILog __logger = log4net.LogManager.GetLogger(typeof(ZplFileReader));

        /// <summary>
        /// The file is opened twice: once by ZplFileIsProtected to check for the encryption marker,
        /// and once by Read(string) or FileEncoder to get the content.
        /// </summary>
        private string _fileName;
        /// <summary>
        /// When true, CheckValidZplFile returns true without loading the second reader, so a file
        /// whose stored hash does not match is still read.
        /// </summary>
        private bool _readInvalidZplFiles;
        /// <summary>
        /// Filled by ReadTagesFarben with the result of every colour lookup made for a day,
        /// including null results. DeleteNotUsedFarben uses it to decide which unnamed colours
        /// survive.
        /// </summary>
        private List<Farbe> _usedFarben;
        /// <summary>
        /// Farben with no name or a wrong name. In this case the ID is correct!
        /// </summary>
        private List<Farbe> _farbenWithEmptyName;
        /// <summary>
        /// Pairs of (child ID, parent ID) gathered while one list is read and resolved at the end
        /// of that same list. Farben, Kategorien, Links, Feiertage, address groups and Wartungs
        /// groups all share this list, which is why each of those readers calls ClearHierarchyList
        /// first.
        /// </summary>
        private List<HierarchyItem> _hierarchyItems;
        /// <summary>
        /// Holds (colour ID, parent GoogleId colour ID) pairs. Only ReadFarben fills this list; it
        /// resolves them into GoogleSuperFarbe once all colours are read.
        /// </summary>
        private List<HierarchyItem> _googleParentItems;
        /// <summary>
        /// Holds (content type ID, parent ID) pairs from ReadContentTypes. Parents are resolved
        /// only after the whole ContentTypes list is read, so a child may appear before its parent.
        /// </summary>
        private List<HierarchyItem> _ctParentItems;
        /// <summary>
        /// Holds (object ID, parent ID) pairs from ReadWartungsObjekte, resolved into ParentObject
        /// at the end of that list. ReadWartungsObjekte does not empty this list itself. It is
        /// emptied or created by ClearHierarchyList, which other list readers call.
        /// </summary>
        private List<HierarchyItem> _objParentItems;
        /// <summary>
        /// Attendee references are kept here until UnpackAttendeeData runs after the whole file.
        /// The persons or organizations they name may be stored later in the file than the entry
        /// that uses them.
        /// </summary>
        private List<AttendeeItem> _attendeeItems;
        /// <summary>
        /// Address references of entries, kept for UnpackAddressData, which resolves them once all
        /// addresses are loaded.
        /// </summary>
        private List<AddressItem> _addressItems;

        /// <summary>
        /// A value below 2 limits Farben, Kategorien and Links to 20 entries each in the container.
        /// It also skips their Start, End, ValidInfinite and parent attributes.
        /// </summary>
        private int _versionInfo = -1;
        /// <summary>
        /// When true, ReadTermine and ReadAufgaben log and count an entry that throws, then
        /// continue with the next one. When false, the exception ends the whole read.
        /// </summary>
        private bool _importFromZpl3 = false;

        /// <summary>
        /// Set only when the header FileVersion is 11. Together with !_import it makes
        /// ReadDateTimeValue convert timed values with ToLocalTime.
        /// </summary>
        private bool ver11 = false;

        /// <summary>
        /// Static, so every ZplFileReader and every static reader method shares it.
        /// CheckImportVersionAndZplFileStatus overwrites it from the culture attribute of each file
        /// header.
        /// </summary>
        private static IFormatProvider _fileCulture = CultureInfo.InvariantCulture;

        /// <summary>
        /// Set by ReadFarben, ReadKategorien or ReadLinks when the 20-entry limit for _versionInfo
        /// below 2 is reached. Read(string) returns the negation of this flag.
        /// </summary>
        public bool InvalidLicenceErrorWhileReadingData { get; set; }
        /// <summary>
        /// Reset at the start of Read(string). Incremented once for each Termin or Aufgabe whose
        /// reading threw, whether or not the exception is rethrown.
        /// </summary>
        public int ErrorCount { get; set; }

        /// <summary>
        /// Only stores the settings; no file access happens until Read is called.
        /// </summary>
        public ZplFileReader(string fileName, bool readInvalidZplFiles, int versionInfo, bool importFromZpl3)
        {
            _fileName = fileName;
            _readInvalidZplFiles = readInvalidZplFiles;
            _versionInfo = versionInfo;
            _importFromZpl3 = importFromZpl3;
        }

        /// <summary>
        /// Checks the stored content hash against one computed over the document. reader2 is a
        /// second reader over the same text, used here so the streaming reader keeps its position
        /// on the root element.
        /// </summary>
        private bool CheckValidZplFile(Encoding encoding, XmlReader reader)
        {
            if (_readInvalidZplFiles) { return true; }

            // Loading the XmlDocument consumes reader2 completely; the streaming reader used by
            // ReadXmlData is independent and keeps its position.
            XmlDocument doc = new XmlDocument();
            doc.Load(reader);
            string s = doc.OuterXml;
            // hash1 is the hash stored inside the document text. hash2 is an MD5 computed over the
            // same text with that stored hash removed, encoded with the given encoding (UTF-8 from
            // ReadXmlData).
            string hash1 = ZplFileChecker.GetHashFromXml(s);
            string hash2 = ZplFileChecker.CreateMD5Hash(ZplFileChecker.DeleteHashFromXml(s), encoding);


            // Any change to the text outside the stored hash changes hash2, so the comparison
            // fails and ReadXmlData throws InvalidZplFileException.
            return hash1 == hash2;
        }

        /// <summary>
        /// Checks the version and status of the file. This function should be called when a zpl-file is opened. It returns an enum
        /// which should be checked for almost a successful declaration.
        /// </summary>
        private ZplFileReaderInfo CheckImportVersionAndZplFileStatus(XmlReader reader)
        {
            // "invariant" selects InvariantCulture. A missing or empty attribute falls back to the
            // culture of the running machine, and any other value is looked up by culture name.
            // The result drives every Convert call that passes _fileCulture for the rest of this
            // read.
            var culture = reader.GetAttribute("culture");
            if (culture == "invariant")
                _fileCulture = CultureInfo.InvariantCulture;
            else if (string.IsNullOrEmpty(culture))
                _fileCulture = CultureInfo.CurrentCulture;
            else
                _fileCulture = CultureInfo.GetCultureInfo(culture);

            // A missing Import attribute means a normal open. The value is parsed with the culture
            // chosen just above.
            bool import = false;
            if (reader.GetAttribute("Import") != null)
            {
                import = Convert.ToBoolean(reader.GetAttribute("Import"), _fileCulture);
            }

            //Normal open... no import
            if (!import)
            {
                // Stays 0 if FileVersion is missing or not an integer; 0 matches none of the
                // accepted ranges below, so the method falls through to FileFromOldTestVersion.
                int fileVersion = 0;
                if (reader.GetAttribute("FileVersion") != null)
                {
                    if (int.TryParse(reader.GetAttribute("FileVersion"), out fileVersion))
                    {
                        // Version 11 is accepted as Normal and sets ver11, which makes
                        // ReadDateTimeValue convert timed values to local time.
                        if (fileVersion == 11)
                        {
                            ver11 = true;

                            // NotifyDataChanged is called only on this version-11 path, before
                            // returning.
                            DataContainer.Instance.NotifyDataChanged();

                            return ZplFileReaderInfo.Normal;
                        }
                        // Accepted as Normal: any version above 20, or one from -31 to -22
                        // inclusive. Below -31 is reported as newer. For example, 25 and -25 give
                        // Normal, -40 gives NewerZplVersion, and 5 or -10 fall through to
                        // FileFromOldTestVersion.
                        int minVersion = -31;
                        if (fileVersion > 20 || fileVersion >= minVersion && fileVersion <= -22)
                            return ZplFileReaderInfo.Normal;
                        // Only versions more negative than -31 reach this; they make ReadXmlData
                        // throw with the update message.
                        if (fileVersion < minVersion)
                            return ZplFileReaderInfo.NewerZplVersion;
                    }
                }

                // Reached for a missing or unparsable version, for 0 to 20 other than 11, and for
                // -21 to -1.
                return ZplFileReaderInfo.FileFromOldTestVersion;
            }
            else
            {
                // Setting _import here affects ReadDateTimeValue and ReadLinks for the whole read.
                _import = true;

                //The import that is contained in the zpl file should have at least a file version number of 16783 (ie. "1.6.7.83")
                //if not, the file should not be imported!
                string importVersion = reader.GetAttribute("dllversion");
                importVersion = importVersion.Replace(".", "");
                int i = 0;
                // If the text is not an integer, TryParse leaves i at 0, which is below 16783, so
                // the result is ImportError.
                int.TryParse(importVersion, out i);
                if (i < 16783)
                    return ZplFileReaderInfo.ImportError;
                else
                    return ZplFileReaderInfo.Import;
            }
        }

        /// <summary>
        /// Checks if the zpl-file is encrypted
        /// </summary>
        private bool ZplFileIsProtected()
        {
            // Opened read-only and closed before Read(string) opens the file again.
            using (FileStream fs = new FileStream(_fileName, FileMode.Open, FileAccess.Read))
            {
                using (StreamReader sr = new StreamReader(fs))
                {
                    // Only the first 30 characters are read. In a shorter file the rest of the
                    // buffer stays '\0', so the comparison below fails and the file counts as not
                    // encrypted.
                    char[] chars = new char[30];
                    sr.Read(chars, 0, 30);
                    string s = new string(chars);
                    // An exact, case-sensitive comparison with the fixed marker text.
                    return s == "[[Zeitplaner4 encrypted file]]";
                }
            }
        }

        /// <summary>
        /// Entry point for files without a password. An encrypted file throws
        /// EncryptedZplFileException here, and the caller has to call Read(string) with the
        /// password instead.
        /// </summary>
        public bool Read()
        {
            if (!ZplFileIsProtected())
                return Read(null);
            else throw new EncryptedZplFileException("Zpl-File is encrypted");
        }

        /// <summary>
        /// Reads the file
        /// </summary>
        /// <param name="encodePassword">If the value is null the file is not encrypted</param>
        public bool Read(string encodePassword)
        {
            // FileOpening stays true for the whole read. The finally block resets it even when
            // parsing throws.
            DataContainer.Instance.FileOpening = true;

            try
            {
                // Only ErrorCount is reset here; InvalidLicenceErrorWhileReadingData is not.
                ErrorCount = 0;

                XmlReaderSettings sett = new XmlReaderSettings();

                // New lists for each read. _hierarchyItems and the other parent lists are reset by
                // ClearHierarchyList inside list readers, and _farbenWithEmptyName by ReadFarben.
                _usedFarben = new List<Farbe>();
                _attendeeItems = new List<AttendeeItem>();
                _addressItems = new List<AddressItem>();

                // A null or empty password both mean a plain file.
                if (string.IsNullOrEmpty(encodePassword))
                {
                    string s = "";
                    // The whole file is read into memory first, and the stream is closed before
                    // parsing. FileShare.Read lets other processes read the file while it is open.
                    using (Stream s2 = new FileStream(_fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        using (StreamReader sr = new StreamReader(s2))
                        {
                            s = sr.ReadToEnd();
                        }
                    }
                    // Two independent readers over the same text. reader walks the lists; reader2
                    // is consumed only by CheckValidZplFile, so the hash check does not move
                    // reader.
                    using (XmlReader reader = XmlReader.Create(new StringReader(s), sett))
                    {
                        using (XmlReader reader2 = XmlReader.Create(new StringReader(s), sett))
                        {
                            ReadXmlData(reader, reader2);
                        }
                    }
                }
                else
                {
                    string xmlText;
                    // The encoder is disposed right after decrypting. A decryption error
                    // propagates out of Read(string) after FileOpening is reset.
                    using (FileEncoder encoder = new FileEncoder(encodePassword))
                    {
                        xmlText = encoder.Decrypt(_fileName);
                    }

                    using (XmlReader reader = XmlReader.Create(new StringReader(xmlText), sett))
                    {
                        using (XmlReader reader2 = XmlReader.Create(new StringReader(xmlText), sett))
                        {
                            ReadXmlData(reader, reader2);
                        }
                    }
                }

                // These steps must follow the full parse. DeleteNotUsedFarben needs the complete
                // _usedFarben list, and the unpack steps resolve IDs of persons, organizations and
                // addresses that may appear anywhere in the file.
                DeleteNotUsedFarben();
                UnpackAttendeeData();
                UnpackAddressData();
            }
            finally
            {
                DataContainer.Instance.FileOpening = false;
            }

            // False means some Farben, Kategorien or Links were cut off by the 20-entry limit; the
            // data read up to that point stays in the container.
            return !InvalidLicenceErrorWhileReadingData;
        }

        /// <summary>
        /// Validates the root element and then walks every Liste element in document order, passing
        /// each to the reader chosen by its ListName.
        /// </summary>
        private void ReadXmlData(XmlReader reader, XmlReader reader2)
        {
            string listname = "";
            try
            {
                // Moves reader onto the root element; malformed XML before it surfaces as
                // NoZplFileException with the original XmlException inside.
                reader.ReadToFollowing(xmlfiletag.Zeitplaner);
            }
            catch (XmlException ex)
            {
                throw new NoZplFileException("Es handelt sich um keine gültige Zeitplaner-Datei", ex);
            }
            // Reads the header attributes from the root element where reader now stands, and sets
            // _fileCulture, _import and ver11.
            ZplFileReaderInfo vInfo = this.CheckImportVersionAndZplFileStatus(reader);
            if (vInfo == ZplFileReaderInfo.ImportError)
                throw new InvalidZplImportVersionException("Es wird eine veraltete Importbibliothek verwendet. Bitte aktualisieren Sie Ihre Zeitplaner Version.");

            // Only normal files are hash-checked; import files skip it. Passing
            // readInvalidZplFiles to the constructor makes CheckValidZplFile return true, so this
            // exception is not thrown.
            if (vInfo == ZplFileReaderInfo.Normal)
                if (!CheckValidZplFile(Encoding.UTF8, reader2))
                    throw new InvalidZplFileException("Diese Zeitplaner-Datei wurde außerhalb des Zeitplaners verändert. Bitte ändern Sie die Zeitplaner-Dateien nicht mit anderen Programmen.\n\nMöchten Sie die Datei trotzdem öffnen?\n\nBitte beachten Sie, dass Änderungen an der Datei zu unerwarteten Fehlern während der Programmnutzung führen können.");
            // This and the next exception pass false as a second argument, unlike the hash-failure
            // exception above.
            if (vInfo == ZplFileReaderInfo.FileFromOldTestVersion)
                throw new InvalidZplFileException("Diese Datei wurde mit einer Testversion erstellt und kann nicht eingelesen werden!", false);
            if (vInfo == ZplFileReaderInfo.NewerZplVersion)
                throw new InvalidZplFileException("Diese Datei wurde mit einer neueren Zeitplaner Version erstellt und wird nicht eingelesen, weil sonst Daten verloren gehen könnten. \nBitte aktualisieren Sie Ihre Zeitplaner Version. Fragen Sie den Besitzer dieser Datei, mit welche Zeitplaner Version diese Datei erstellt wurde.", false);

            // After the first Liste, ReadToFollowing finds the next Liste wherever the previous
            // reader left off. A list reader that stops early (the licence break) does not stop
            // the remaining lists. Lists with an unknown ListName are skipped.
            if (reader.ReadToDescendant(xmlfiletag.Liste))
            {
                do
                {
                    listname = reader.GetAttribute(xmlfileattr.ListName);
                    // Lookups by ID resolve against lists loaded earlier. Farben, Kategorien,
                    // Links, Fortschreibungen, MusikDateien, ContentTypes, WorkingTypes,
                    // DocumentTypes and WartungsObjekte must therefore come before the lists that
                    // reference them.
                    if (listname == xmlfiletag.userdatenliste)
                        ReadUserData(reader);
                    else if (listname == "Editors")
                        ReadEditors(reader);
                    else if (listname == xmlfiletag.farbliste)
                    {
                        // DelIds is stored as a raw string before the list's items are read.
                        // Kategorien and Termine below do the same.
                        DataContainer.Instance.Farben.DeletedFarbIdsAsString = reader.GetAttribute("DelIds");

                        ReadFarben(reader);
                    }
                    else if (listname == xmlfiletag.kategorieliste)
                    {
                        DataContainer.Instance.Kategorien.DeletedKategorieIdsAsString = reader.GetAttribute("DelIds");

                        ReadKategorien(reader);
                    }
                    else if (listname == xmlfiletag.linkliste)
                        ReadLinks(reader);
                    else if (listname == "ImportRules")
                        ReadImportRules(reader);
                    else if (listname == xmlfiletag.tagesdatenliste)
                        ReadTagesDaten(reader);
                    else if (listname == xmlfiletag.musikdateiliste)
                        ReadMusicFiles(reader);
                    else if (listname == "FortSchemata")
                        ReadFortSchemata(reader);
                    else if (listname == xmlfiletag.fortschreibungsliste)
                        ReadFortschreibungen(reader);
                    else if (listname == "ContentTypes")
                        ReadContentTypes(reader);
                    else if (listname == "WorkingTypes")
                        ReadWorkingTypes(reader);
                    else if (listname == "DocTypes")
                        ReadDocumentTypes(reader);
                    else if (listname == "WartungsObjekte")
                        ReadWartungsObjekte(reader);
                    else if (listname == "WartungsProtokolle")
                        ReadWartungsProtokolle(reader);
                    else if (listname == "WGroups")
                        ReadWartungsGroups(reader);
                    else if (listname == xmlfiletag.terminliste)
                    {
                        DataContainer.Instance.Termine.DeletedTerminIdsAsString = reader.GetAttribute("DelIds");
                        ReadTermine(reader);
                    }
                    else if (listname == xmlfiletag.aufgabenliste)
                        ReadAufgaben(reader);
                    else if (listname == xmlfiletag.todoliste)
                        ReadTodos(reader);
                    else if (listname == xmlfiletag.notizliste)
                        ReadNotizen(reader);
                    else if (listname == xmlfiletag.aktionsliste)
                        ReadAktionen(reader);
                    else if (listname == xmlfiletag.feiertagsliste)
                        ReadFeiertage(reader);
                    else if (listname == xmlfiletag.ferienterminliste)
                        ReadFerientermine(reader);
                    else if (listname == xmlfiletag.adressliste)
                        ReadAdressEntries(reader);
                    else if (listname == xmlfiletag.EmailAccountListe)
                        ReadEmailAccounts(reader);
                    else if (listname == "Jubilaeumsliste")
                        ReadAnniversaryList(reader);
                    else if (listname == "GoogleAccountNames")
                        ReadGoogleAccounts(reader);
                    else if (listname == "ZplOnlineAccounts")
                        ReadZplOnlineAccounts(reader);
                    else if (listname == "Tagesfarbwertliste")
                        ReadTagesfarbwerte(reader);
                }
                while (reader.ReadToFollowing(xmlfiletag.Liste));
            }
        }

        /// <summary>
        /// Attaches addresses to entries after the whole file is read. Each entry keeps the address
        /// whose AdrId it named.
        /// </summary>
        private void UnpackAddressData()
        {
            // Entries are tested by type in order. A WartungsTermin is created as a Termin, so it
            // takes the Termin branch. An entry of none of the five types throws ArgumentException
            // and ends the read.
            foreach (AddressItem item in _addressItems)
            {
                // If no Address has this ID, the entry is left without an address and no error is
                // raised.
                var address = DataContainer.Instance.Addresses.GetItemById(item.AdrId);

                if (address == null)
                { }
                else if (item.Eintrag is Termin)
                {
                    var ett = (Termin)item.Eintrag;
                    ett.Address = address;
                }
                else if (item.Eintrag is Aufgabe)
                {
                    var et = (Aufgabe)item.Eintrag;
                    et.Address = address;
                }
                else if (item.Eintrag is Aktion)
                {
                    var et = (Aktion)item.Eintrag;
                    et.Address = address;
                }
                else if (item.Eintrag is Notiz)
                {
                    var et = (Notiz)item.Eintrag;
                    et.Address = address;
                }
                else if (item.Eintrag is ToDo)
                {
                    var et = (ToDo)item.Eintrag;
                    et.Address = address;
                }
                else
                { throw new ArgumentException("Fehler beim Entpacken der Adresse eines Eintrag. Der Typ des Eintrags existiert nicht."); }
            }
        }

        /// <summary>
        /// Resolves the attendee references collected by ReadAttendee once all persons and
        /// organizations exist, and adds each one to its entry's Attendees.
        /// </summary>
        private void UnpackAttendeeData()
        {
            foreach (AttendeeItem item in _attendeeItems)
            {
                // A Person with this ID wins over an Organization with the same ID; an ID matching
                // neither is skipped without error.
                var attendee = GetBaseAddressBookItemByID(item.AttendeeId);
                if (attendee != null)
                {
                    // As in UnpackAddressData, a WartungsTermin or WartungsAufgabe matches the
                    // Termin or Aufgabe branch. Any other type throws.
                    if (item.Eintrag is Termin)
                    {
                        var ett = (Termin)item.Eintrag;
                        ett.Attendees.Add(attendee);
                    }
                    else if (item.Eintrag is Aufgabe)
                    {
                        var et = (Aufgabe)item.Eintrag;
                        et.Attendees.Add(attendee);
                    }
                    else if (item.Eintrag is Aktion)
                    {
                        var et = (Aktion)item.Eintrag;
                        et.Attendees.Add(attendee);
                    }
                    else if (item.Eintrag is Notiz)
                    {
                        var et = (Notiz)item.Eintrag;
                        et.Attendees.Add(attendee);
                    }
                    else if (item.Eintrag is ToDo)
                    {
                        var et = (ToDo)item.Eintrag;
                        et.Attendees.Add(attendee);
                    }
                    else
                        throw new ArgumentException("Dieser Eintrag ist weder Termin noch Aufgabe noch Aktion noch Notiz oder Todo");
                }
            }
        }

        /// <summary>
        /// Removes colours that have no name and are not used by any day. Each unnamed colour that
        /// remains is renamed "F1 (...)", "F2 (...)" and so on.
        /// </summary>
        private void DeleteNotUsedFarben()
        {
            List<Farbe> farben = new List<Farbe>();
            // A colour is kept if ReadTagesFarben recorded it or it has a non-empty name. Kept
            // colours keep their original order.
            foreach (Farbe f in DataContainer.Instance.Farben)
            {
                if (_usedFarben.Contains(f) || !string.IsNullOrEmpty(f.Name))
                    farben.Add(f);
            }
            // The container list is emptied and refilled rather than changed item by item, so the
            // order of the survivors is kept.
            DataContainer.Instance.Farben.RemoveRange(0, DataContainer.Instance.Farben.Count);
            DataContainer.Instance.Farben.AddRange(farben);


            // Numbering counts only unnamed survivors. With colours Red, (empty), Blue, (empty)
            // kept, they become Red, "F1 (...)", Blue, "F2 (...)".
            int countForNonNameFarben = 0;

            foreach (Farbe f in DataContainer.Instance.Farben)
            {
                if (string.IsNullOrEmpty(f.Name))
                {
                    countForNonNameFarben++;
                    f.Name = string.Format(CultureInfo.CurrentCulture, "F{0} (Bitte geben Sie dieser Farbe einen Namen!!)", countForNonNameFarben);
                }
            }
        }

        #region read user datas

        /// <summary>
        /// Each user element becomes a UserAccount added to the container; login and password are
        /// stored Base64-encoded in the file.
        /// </summary>
        private static void ReadUserData(XmlReader reader)
        {
            string login = "";
            string password = "";

            if (reader.ReadToDescendant(xmlfiletag.user))
            {

                do
                {
                    // Both attributes are Base64-decoded by ConvertHelper before the account is
                    // created.
                    login = ConvertHelper.Base64ToString(reader.GetAttribute(xmlfileattr.login));
                    password = ConvertHelper.Base64ToString(reader.GetAttribute(xmlfileattr.password));

                    UserAccount acc = new UserAccount(login, password, false);
                    DataContainer.Instance.UserAccounts.Add(acc);

                }
                while (reader.ReadToNextSibling(xmlfiletag.user));
            }
        }

        /// <summary>
        /// Reads the editor list and its access settings, then may refuse the whole file if the
        /// current Windows account is not listed.
        /// </summary>
        private static void ReadEditors(XmlReader reader)
        {
            // Convert.ToBoolean and Convert.ToInt32 turn a missing attribute (null) into false and
            // 0, so a list without these attributes is read as disabled with option 0.
            bool enabled = Convert.ToBoolean(reader.GetAttribute("enabled"), _fileCulture);
            int options = Convert.ToInt32(reader.GetAttribute("options"), _fileCulture);
            DataContainer.Instance.EditorAccounts.Enabled = enabled;
            DataContainer.Instance.EditorAccounts.Options = options;

            string login = "";

            // Every listed editor is added to the container before the access check below runs.
            if (reader.ReadToDescendant(xmlfiletag.user))
            {
                do
                {
                    login = ConvertHelper.Base64ToString(reader.GetAttribute(xmlfileattr.login));
                    bool admin = Convert.ToBoolean(reader.GetAttribute("admin"), _fileCulture);
                    bool write = Convert.ToBoolean(reader.GetAttribute("write"), _fileCulture);

                    EditorAccount acc = new EditorAccount(login, admin, write);
                    DataContainer.Instance.EditorAccounts.Add(acc);
                }
                while (reader.ReadToNextSibling(xmlfiletag.user));
            }

            // With access enabled and option 0, the current account must appear among the logins.
            // With option 1 or access disabled, no check happens here.
            if (enabled && options == 0)//AccessOption: 0=Only for users listed in EditorsAccounts 1=Only for admins listed in EditorsAccounts
            {
                string myaccount = Environment.UserDomainName + "\\" + Environment.UserName;
                foreach (EditorAccount acc in DataContainer.Instance.EditorAccounts)
                {
                    if (acc.Login == myaccount)
                    {
                        return;
                    }
                }

                // Thrown after the earlier lists and these editors are already in the container.
                // ReadXmlData stops, and Read(string) resets FileOpening in its finally block.
                throw new InvalidEditorAccountException("Sie besitzen keine Berechtigung diese Datei zu lesen. Bitte kontaktieren Sie den Besitzer.");
            }
        }

        #endregion

        #region read farben - kategorien - links

        /// <summary>
        /// Reads the colours. Named ones go into the container. Unnamed ones are held back in
        /// _farbenWithEmptyName, and ReadTagesFarben adds them only if a day uses their ID. Parent
        /// links are resolved after the whole list.
        /// </summary>
        private void ReadFarben(XmlReader reader)
        {
            // Recreated for each colour list, so only unnamed colours of the latest Farben list
            // can be found by ReadTagesFarben.
            _farbenWithEmptyName = new List<Farbe>();

            // Empties all four parent lists, so pairs from an earlier list are not applied to
            // colours.
            ClearHierarchyList();

            string farbName;

            if (reader.ReadToDescendant(xmlfiletag.farbe))
            {
                do
                {
                    // With _versionInfo below 2 the container may hold at most 20 colours. For
                    // example, 25 named colours with version 1 add 20, and the 21st sets the
                    // licence flag and stops. Unnamed colours do not count, because they are not
                    // added here.
                    if (_versionInfo >= 2 || DataContainer.Instance.Farben.Count < 20)
                    {
                        farbName = reader.GetAttribute(xmlfileattr.name);

                        if (!string.IsNullOrEmpty(farbName))
                        {
                            Farbe f = new Farbe(farbName);
                            f.Description = reader.GetAttribute(xmlfileattr.description);
                            if (reader.GetAttribute(xmlfileattr.BackColor) != null)
                                f.BackColor = StringToColor(reader.GetAttribute(xmlfileattr.BackColor));
                            // Created and LastModified go through ReadDateTimeValue with time, so
                            // in version-11 files they are converted to local time.
                            if (reader.GetAttribute(xmlfileattr.created) != null)
                                f.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);
                            f.CreatedBy = (reader.GetAttribute(xmlfileattr.createdby));
                            if (reader.GetAttribute(xmlfileattr.ForeColor) != null)
                                f.ForeColor = StringToColor(reader.GetAttribute(xmlfileattr.ForeColor));
                            // HatchNr and Start or End are parsed with the file's culture; a value
                            // in another format throws and ends the read.
                            if (reader.GetAttribute(xmlfileattr.HatchNr) != null)
                                f.HatchNumber = Convert.ToInt32(reader.GetAttribute(xmlfileattr.HatchNr), _fileCulture);
                            f.ID = reader.GetAttribute(xmlfileattr.ID);
                            if (reader.GetAttribute(xmlfileattr.lastmodified) != null)
                                f.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
                            f.LastModifiedBy = reader.GetAttribute(xmlfileattr.lastmodifiedby);
                            // Validity dates are read with plain Convert.ToDateTime, not
                            // ReadDateTimeValue, so they are never converted to local time.
                            if (_versionInfo >= 2)
                            {
                                if (reader.GetAttribute(xmlfileattr.End) != null)
                                    f.EndDate = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.End), _fileCulture);
                                if (reader.GetAttribute(xmlfileattr.Start) != null)
                                    f.StartDate = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.Start), _fileCulture);
                                if (reader.GetAttribute(xmlfileattr.ValidInfinite) != null)
                                    f.ValidInfinite = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.ValidInfinite), _fileCulture);
                            }
                            // Read without a null check; Convert.ToBoolean turns a missing
                            // WithHatch into false.
                            f.WithHatch = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.WithHatch), _fileCulture);

                            if (reader.GetAttribute("ShowInLegend") != null)
                                f.ShowInLegend = Convert.ToBoolean(reader.GetAttribute("ShowInLegend"), _fileCulture);

                            if (reader.GetAttribute("ShowAsChoice") != null)
                                f.ShowAsChoice = Convert.ToBoolean(reader.GetAttribute("ShowAsChoice"), _fileCulture);
                            if (reader.GetAttribute("GoogleId") != null)
                                f.GoogleId = reader.GetAttribute("GoogleId");

                            // Parent references are only stored as ID pairs here. The parent may
                            // come later in the list, so linking waits until after the loop.
                            if (_versionInfo >= 2)
                            {
                                string superItem = reader.GetAttribute(xmlfileattr.SuperItem);
                                if (!string.IsNullOrEmpty(superItem))
                                    _hierarchyItems.Add(new HierarchyItem(f.ID, superItem));
                                string sgoogleId = reader.GetAttribute("ParentGoogleFarbId");
                                if (!string.IsNullOrEmpty(sgoogleId))
                                    _googleParentItems.Add(new HierarchyItem(f.ID, sgoogleId));
                            }

                            DataContainer.Instance.Farben.Add(f);
                        }
                        else
                        {
                            // An unnamed colour keeps its ID, description and back colour under a
                            // placeholder name; all other attributes are dropped.
                            Farbe f = new Farbe("[[Bitte geben Sie dieser Farbe einen Namen!]]");
                            f.Description = reader.GetAttribute(xmlfileattr.description);
                            if (reader.GetAttribute(xmlfileattr.BackColor) != null)
                                f.BackColor = StringToColor(reader.GetAttribute(xmlfileattr.BackColor));
                            f.ID = reader.GetAttribute(xmlfileattr.ID);
                            _farbenWithEmptyName.Add(f);
                        }
                    }
                    else
                    {
                        // After the break the reader stays inside this list. ReadXmlData's
                        // ReadToFollowing then moves on to the next Liste, so later lists are
                        // still read.
                        InvalidLicenceErrorWhileReadingData = true;
                        break;
                    }
                }
                while (reader.ReadToNextSibling(xmlfiletag.farbe));
            }

            // Runs after all colours of the list exist, so a child listed before its parent still
            // gets its SuperItem.
            foreach (HierarchyItem item in _hierarchyItems)
            {
                Farbe sub = DataContainer.Instance.Farben.GetItemById(item.SubItem);
                sub.SuperItem = DataContainer.Instance.Farben.GetItemById(item.SuperItem);
            }

            // Same deferred linking for the GoogleId parent, stored in GoogleSuperFarbe.
            foreach (HierarchyItem item in _googleParentItems)
            {
                Farbe sub = DataContainer.Instance.Farben.GetItemById(item.SubItem);
                sub.GoogleSuperFarbe = DataContainer.Instance.Farben.GetItemById(item.SuperItem);
            }
        }

        /// <summary>
        /// Reads the categories with the same 20-entry limit and deferred parent linking as
        /// ReadFarben. Unnamed categories are dropped entirely.
        /// </summary>
        private void ReadKategorien(XmlReader reader)
        {
            ClearHierarchyList();

            string name;

            if (reader.ReadToDescendant(xmlfiletag.kategorie))
            {
                do
                {
                    // With _versionInfo below 2, the 21st category sets the licence flag and ends
                    // this list.
                    if (_versionInfo >= 2 || DataContainer.Instance.Kategorien.Count < 20)
                    {
                        name = reader.GetAttribute(xmlfileattr.name);

                        // A category without a name is skipped with no placeholder, so references
                        // to its ID from entries find nothing.
                        if (!string.IsNullOrEmpty(name))
                        {
                            Kategorie k = new Kategorie(name);
                            k.Description = (reader.GetAttribute(xmlfileattr.description));
                            if (reader.GetAttribute(xmlfileattr.created) != null)

                                k.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);
                            k.CreatedBy = (reader.GetAttribute(xmlfileattr.createdby));
                            k.ID = (reader.GetAttribute(xmlfileattr.ID));
                            if (reader.GetAttribute(xmlfileattr.lastmodified) != null)
                                k.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
                            k.LastModifiedBy = (reader.GetAttribute(xmlfileattr.lastmodifiedby));
                            // The WithForeColor attribute sets the WithColor property.
                            if (reader.GetAttribute(xmlfileattr.WithForeColor) != null)
                                k.WithColor = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.WithForeColor), _fileCulture);
                            if (reader.GetAttribute(xmlfileattr.ForeColor) != null)
                                k.ForeColor = StringToColor(reader.GetAttribute(xmlfileattr.ForeColor));
                            if (_versionInfo >= 2)
                            {
                                if (reader.GetAttribute(xmlfileattr.End) != null)
                                    k.EndDate = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.End), _fileCulture);
                                if (reader.GetAttribute(xmlfileattr.Start) != null)
                                    k.StartDate = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.Start), _fileCulture);
                                if (reader.GetAttribute(xmlfileattr.ValidInfinite) != null)
                                    k.ValidInfinite = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.ValidInfinite), _fileCulture);

                                string superItem = reader.GetAttribute(xmlfileattr.SuperItem);
                                if (!string.IsNullOrEmpty(superItem))
                                    _hierarchyItems.Add(new HierarchyItem(k.ID, superItem));
                            }

                            DataContainer.Instance.Kategorien.Add(k);
                        }
                    }
                    else
                    {
                        InvalidLicenceErrorWhileReadingData = true;
                        break;
                    }
                }
                while (reader.ReadToNextSibling(xmlfiletag.kategorie));
            }

            // Parent categories are linked after the whole list is read, so the order inside the
            // list does not matter.
            foreach (HierarchyItem i in _hierarchyItems)
            {
                Kategorie sub = DataContainer.Instance.Kategorien.GetItemById(i.SubItem);
                sub.SuperItem = DataContainer.Instance.Kategorien.GetItemById(i.SuperItem);
            }
        }

        /// <summary>
        /// Reads links, which need both a name and a value. The same licence limit and deferred
        /// parent linking as in ReadFarben apply.
        /// </summary>
        private void ReadLinks(XmlReader reader)
        {
            ClearHierarchyList();
            string name, linkvalue;
            if (reader.ReadToDescendant(xmlfiletag.link))
            {
                do
                {
                    if (_versionInfo >= 2 || DataContainer.Instance.Links.Count < 20)
                    {
                        name = reader.GetAttribute(xmlfileattr.name);
                        linkvalue = reader.GetAttribute(xmlfileattr.LinkValue);
                        // Only in import files, a missing LinkValue takes the link's name; in a
                        // normal file such a link is skipped by the next check.
                        if (_import && string.IsNullOrEmpty(linkvalue))
                        {
                            linkvalue = name;
                        }

                        // Both name and value must be non-empty for the link to be created.
                        if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(linkvalue))
                        {
                            Link l = new Link(name, linkvalue);
                            l.Description = reader.GetAttribute(xmlfileattr.description);
                            if (string.IsNullOrEmpty(l.LinkValue))
                                l.LinkValue = l.Name;
                            if (reader.GetAttribute(xmlfileattr.created) != null)
                                l.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);
                            l.CreatedBy = (reader.GetAttribute(xmlfileattr.createdby));
                            l.ID = (reader.GetAttribute(xmlfileattr.ID));
                            if (reader.GetAttribute(xmlfileattr.lastmodified) != null)
                                l.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
                            l.LastModifiedBy = (reader.GetAttribute(xmlfileattr.lastmodifiedby));
                            if (_versionInfo >= 2)
                            {
                                if (reader.GetAttribute(xmlfileattr.End) != null)
                                    l.EndDate = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.End), _fileCulture);
                                if (reader.GetAttribute(xmlfileattr.Start) != null)
                                    l.StartDate = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.Start), _fileCulture);
                                if (reader.GetAttribute(xmlfileattr.ValidInfinite) != null)
                                    l.ValidInfinite = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.ValidInfinite), _fileCulture);

                                string superItem = reader.GetAttribute(xmlfileattr.SuperItem);
                                if (!string.IsNullOrEmpty(superItem))
                                    _hierarchyItems.Add(new HierarchyItem(l.ID, superItem));
                            }

                            DataContainer.Instance.Links.Add(l);
                        }
                    }
                    else
                    {
                        InvalidLicenceErrorWhileReadingData = true;
                        break;
                    }
                }
                while (reader.ReadToNextSibling(xmlfiletag.link));
            }

            // Parent links are resolved after the loop, as for colours and categories.
            foreach (HierarchyItem i in _hierarchyItems)
            {
                Link sub = DataContainer.Instance.Links.GetItemById(i.SubItem);
                sub.SuperItem = DataContainer.Instance.Links.GetItemById(i.SuperItem);
            }
        }

        /// <summary>
        /// Reads the import rules. Each rule refers to a colour, category or link by ID, so those
        /// lists must be loaded first.
        /// </summary>
        private void ReadImportRules(XmlReader reader)
        {
            // These use Convert.ToBoolean without the file culture; a missing attribute becomes
            // false.
            DataContainer.Instance.ImportRules.UseForOutlookImport = Convert.ToBoolean(reader.GetAttribute("UseForOutlook"));
            DataContainer.Instance.ImportRules.UseForIcsImport = Convert.ToBoolean(reader.GetAttribute("UseForIcs"));

            if (reader.ReadToDescendant("Rule"))
            {
                do
                {
                    ImportRule ir = new Business.ImportRule();
                    ir.ID = reader.GetAttribute(xmlfileattr.ID);
                    ir.Text = reader.GetAttribute("Text");
                    // Op is parsed as an enum name or number; a missing or unknown value throws
                    // and ends the read.
                    ir.Operator = (CompareRuleOperator)Enum.Parse(typeof(CompareRuleOperator), reader.GetAttribute("Op"));
                    if (reader.GetAttribute("CaseInvariant") != null)
                        ir.CaseInvariant = Convert.ToBoolean(reader.GetAttribute("CaseInvariant"));

                    // A colour, category or link ID is resolved at once, so it must belong to a
                    // list already read.
                    if (reader.GetAttribute("Farbe") != null)
                        ir.Farbe = DataContainer.Instance.Farben.GetItemById(reader.GetAttribute(xmlfileattr.Farbe));
                    if (reader.GetAttribute(xmlfileattr.Kategorie) != null)
                        ir.Kategorie = DataContainer.Instance.Kategorien.GetItemById(reader.GetAttribute(xmlfileattr.Kategorie));
                    if (reader.GetAttribute(xmlfileattr.Link) != null)
                        ir.Link = DataContainer.Instance.Links.GetItemById(reader.GetAttribute(xmlfileattr.Link));

                    DataContainer.Instance.ImportRules.Add(ir);
                }
                while (reader.ReadToNextSibling("Rule"));
            }
        }

        #endregion read farben - kategorien - links

        #region read tagesdaten

        /// <summary>
        /// Reads one KalenderTag per day element, with its info text, change times and day colours.
        /// </summary>
        private void ReadTagesDaten(XmlReader reader)
        {
            // Days dated before 1 January 1583 are skipped together with their colours.
            DateTime datemin = new DateTime(1583, 1, 1);

            if (reader.ReadToDescendant(xmlfiletag.day))
            {
                do
                {
                    // The day's date is parsed with the file culture directly, not through
                    // ReadDateTimeValue, so it is not converted to local time.
                    DateTime d = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.Date), _fileCulture);
                    if (d >= datemin)
                    {
                        KalenderTag kt = new KalenderTag(d);
                        kt.Tagesinfo = reader.GetAttribute(xmlfileattr.DayInfo);
                        // The LastModified attribute sets LastModifiedFarben, while
                        // LastModifiedTagesInfo is stored separately.
                        if (reader.GetAttribute("LastModified") != null)
                        {
                            kt.LastModifiedFarben = Convert.ToDateTime(reader.GetAttribute("LastModified"), _fileCulture);

                        }
                        if (reader.GetAttribute("LastModifiedTagesInfo") != null)
                        {
                            kt.LastModifiedTagesInfo = Convert.ToDateTime(reader.GetAttribute("LastModifiedTagesInfo"), _fileCulture);
                        }

                        // Reads the day's colour children before the day is added; the nested loop
                        // leaves the reader on the day's end tag, from which ReadToNextSibling
                        // finds the next day.
                        ReadTagesFarben(reader, kt);
                        DataContainer.Instance.SpeicherTage.Add(kt);
                    }
                }
                while (reader.ReadToNextSibling(xmlfiletag.day));
            }
        }

        /// <summary>
        /// Turns each colour reference of a day into a TagesFarbe. It also records the looked-up
        /// colour in _usedFarben for DeleteNotUsedFarben.
        /// </summary>
        private void ReadTagesFarben(XmlReader reader, KalenderTag kt)
        {
            if (reader.ReadToDescendant(xmlfiletag.farbe))
            {
                do
                {
                    string farbenid = reader.GetAttribute(xmlfileattr.ID);
                    // Looks the ID up among colours already in the container; ReadFarben must
                    // therefore have run before the day list.
                    Farbe f = DataContainer.Instance.Farben.GetItemById(farbenid);

                    // The result of the container lookup is recorded even when it is null. A
                    // colour found later in _farbenWithEmptyName is not added to _usedFarben, so
                    // DeleteNotUsedFarben keeps it only if its Name is non-empty.
                    if (!_usedFarben.Contains(f))
                        _usedFarben.Add(f);

                    // An unnamed colour referenced by a day is put into the container the first
                    // time it is used; later references find it there.
                    if (f == null)
                    {
                        f = GetFarbeByIDFromFarbenWithEmptyName(farbenid);
                        if (f != null)
                        {
                            if (!DataContainer.Instance.Farben.Contains(f))
                                DataContainer.Instance.Farben.Add(f);
                        }
                    }

                    // Without a Type attribute the drawing type is FullArea; an unknown Type value
                    // throws.
                    TypeOfDrawing type = TypeOfDrawing.FullArea;
                    if (reader.GetAttribute("Type") != null)
                    {
                        type = (TypeOfDrawing)Enum.Parse(typeof(TypeOfDrawing), reader.GetAttribute("Type"));
                    }

                    // Value defaults to 1.0 when absent. Unlike most numbers in this file it is
                    // parsed with InvariantCulture and NumberStyles.Any, not with the file
                    // culture.
                    double value = 1.0;
                    if (reader.GetAttribute("Value") != null)
                    {
                        var s = reader.GetAttribute("Value");
                        if (!Double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
                        {
                            __logger.ErrorFormat("Error reading TagesFarben value '{0}'. Value is set to 1.0", s);
                        }
                    }

                    // An unknown DrawingType is logged and the default BackColorFull is kept
                    // instead of ending the read.
                    TagesFarbenDrawingType tagesFarbenDrawingType = TagesFarbenDrawingType.BackColorFull;
                    if (reader.GetAttribute("DrawingType") != null)
                    {
                        try
                        {
                            tagesFarbenDrawingType = (TagesFarbenDrawingType)Enum.Parse(typeof(TagesFarbenDrawingType), reader.GetAttribute("DrawingType"));
                        }
                        catch (Exception ex)
                        {
                            __logger.Error($"Unknown TagesfarbenDrawingType {reader.GetAttribute("DrawingType")}", ex);
                        }
                    }

                    // A colour ID found in neither list is logged and the day simply gets no entry
                    // for it.
                    if (f != null)
                    {
                        kt.Farben.Add(new TagesFarbe(f, type, value, tagesFarbenDrawingType));
                    }
                    else
                    {
                        __logger.ErrorFormat("Farbe with Id {0} does not exist in this file!", farbenid);
                    }
                }
                while (reader.ReadToNextSibling(xmlfiletag.farbe));
            }
        }

        /// <summary>
        /// Reads groups of named colour values. Each group is added to the container before its
        /// values are read into the same group object.
        /// </summary>
        private static void ReadTagesfarbwerte(XmlReader reader)
        {
            if (reader.ReadToDescendant("Tagesfarbenwertgruppe"))
            {
                do
                {
                    TagesfarbenValueGroup group = new TagesfarbenValueGroup();
                    group.GroupName = (reader.GetAttribute("Name"));

                    DataContainer.Instance.TagesfarbenValueGroups.Add(group);

                    if (reader.ReadToDescendant("Tagesfarbenwert"))
                    {
                        do
                        {
                            TagesfarbenValue value = new TagesfarbenValue();
                            value.ID = reader.GetAttribute("ID");
                            value.Name = reader.GetAttribute("Name");
                            // Value is parsed with the file culture; a missing attribute becomes
                            // 0.
                            value.Value = Convert.ToDouble(reader.GetAttribute("Value"), _fileCulture);
                            // A missing or unknown DrawingType falls into the catch, which logs it
                            // and sets BackColorFull.
                            try
                            {
                                value.DrawingType = (TagesFarbenDrawingType)Enum.Parse(typeof(TagesFarbenDrawingType), reader.GetAttribute("DrawingType"));
                            }
                            catch (Exception ex)
                            {
                                __logger.Error($"Unknown TagesfarbenDrawingType {reader.GetAttribute("DrawingType")}", ex);
                                value.DrawingType = TagesFarbenDrawingType.BackColorFull;
                            }

                            group.TagesfarbenValues.Add(value);
                        }
                        while (reader.ReadToNextSibling("Tagesfarbenwert"));
                    }
                }
                while (reader.ReadToNextSibling("Tagesfarbenwertgruppe"));
            }
        }

        #endregion read tagesdaten

        #region read musik

        /// <summary>
        /// Reads music files; elements without a file name are skipped.
        /// </summary>
        private static void ReadMusicFiles(XmlReader reader)
        {
            if (reader.ReadToDescendant(xmlfiletag.musikdatei))
            {
                do
                {
                    string filename = reader.GetAttribute(xmlfileattr.FileName);

                    if (!string.IsNullOrEmpty(filename))
                    {
                        MusicFile f = new MusicFile(filename);
                        f.ID = reader.GetAttribute(xmlfileattr.ID);
                        f.Name = (reader.GetAttribute(xmlfileattr.name));

                        DataContainer.Instance.MusikDateien.Add(f);
                    }
                }
                while (reader.ReadToNextSibling(xmlfiletag.musikdatei));
            }
        }

        #endregion read musik

        #region read fortschreibung + fortschema

        /// <summary>
        /// Reads the week repetition schemes; each attribute is optional and keeps the object's
        /// default when absent.
        /// </summary>
        private void ReadFortSchemata(XmlReader reader)
        {
            if (reader.ReadToDescendant("FortSchema"))
            {
                do
                {
                    WochenfortSchema wocheschema = new WochenfortSchema();
                    wocheschema.ID = reader.GetAttribute("ID");
                    if (reader.GetAttribute("Name") != null)
                        wocheschema.Name = reader.GetAttribute("Name");
                    if (reader.GetAttribute("Schema") != null)
                        wocheschema.Schema = Convert.ToInt32(reader.GetAttribute("Schema"), _fileCulture);
                    if (reader.GetAttribute("MoveDays") != null)
                        wocheschema.NumberOfDays = Convert.ToInt32(reader.GetAttribute("MoveDays"), _fileCulture);
                    if (reader.GetAttribute("FixSats") != null)
                        wocheschema.FixSaturday = Convert.ToBoolean(reader.GetAttribute("FixSats"), _fileCulture);
                    if (reader.GetAttribute("FixSuns") != null)
                        wocheschema.FixSunday = Convert.ToBoolean(reader.GetAttribute("FixSuns"), _fileCulture);
                    if (reader.GetAttribute("SeparateWeeks") != null)
                        wocheschema.SeparateWeeks = Convert.ToBoolean(reader.GetAttribute("SeparateWeeks"), _fileCulture);


                    DataContainer.Instance.WochenFortSchemata.Add(wocheschema);
                }
                while (reader.ReadToNextSibling("FortSchema"));
            }
        }

        /// <summary>
        /// Reads the repetition definitions. Termine and Aufgaben look them up by ID, so this list
        /// must come before those lists.
        /// </summary>
        private void ReadFortschreibungen(XmlReader reader)
        {
            if (reader.ReadToDescendant(xmlfiletag.fortschreibung))
            {
                do
                {
                    Fortschreibung f = new Fortschreibung();

                    if (reader.GetAttribute(xmlfileattr.AtFreeHolidays) != null)
                        f.AnWorkingFreeFeiertagen = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.AtFreeHolidays), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.AtHolidays) != null)
                        f.AnWorkingFeiertagen = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.AtHolidays), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.AtSaturdays) != null)
                        f.AnSamstagen = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.AtSaturdays), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.AtSundays) != null)
                        f.AnSonntagen = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.AtSundays), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.AtWeekends) != null)
                        f.AnWochenEnden = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.AtWeekends), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.RepeatTimes) != null)
                        f.AnzahlEintraege = Convert.ToInt32(reader.GetAttribute(xmlfileattr.RepeatTimes), _fileCulture);
                    // Choice is stored as a number and cast to FortschreibungsArt without a range
                    // check.
                    if (reader.GetAttribute(xmlfileattr.Choice) != null)
                        f.Art = (FortschreibungsArt)Convert.ToInt32(reader.GetAttribute(xmlfileattr.Choice), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.UserDays) != null)
                        f.BenutzerTage = Convert.ToInt32(reader.GetAttribute(xmlfileattr.UserDays), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.created) != null)
                        f.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);

                    f.CreatedBy = (reader.GetAttribute(xmlfileattr.createdby));
                    if (reader.GetAttribute(xmlfileattr.End) != null)
                        f.Ende = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.End), _fileCulture);
                    // The colour is resolved at once from the colours already loaded.
                    if (reader.GetAttribute(xmlfileattr.Farbe) != null)
                        f.FarbWahl = DataContainer.Instance.Farben.GetItemById(reader.GetAttribute(xmlfileattr.Farbe));
                    f.ID = reader.GetAttribute(xmlfileattr.ID);
                    if (reader.GetAttribute(xmlfileattr.lastmodified) != null)
                        f.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
                    if (reader.GetAttribute(xmlfileattr.WithRepeat) != null)
                        f.MitWiederholung = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.WithRepeat), _fileCulture);
                    f.LastModifiedBy = (reader.GetAttribute(xmlfileattr.lastmodifiedby));
                    if (reader.GetAttribute(xmlfileattr.AtFarbe) != null)
                        f.NurBeiFarbe = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.AtFarbe), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.Start) != null)
                        f.Start = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.Start), _fileCulture);
                    if (reader.GetAttribute("Schema") != null)
                        f.Schema = Convert.ToInt32(reader.GetAttribute("Schema"), _fileCulture);
                    if (reader.GetAttribute("MoveDays") != null)
                        f.MoveDays = Convert.ToInt32(reader.GetAttribute("MoveDays"), _fileCulture);
                    if (reader.GetAttribute("FixSats") != null)
                        f.FixSats = Convert.ToBoolean(reader.GetAttribute("FixSats"), _fileCulture);
                    if (reader.GetAttribute("FixSuns") != null)
                        f.FixSuns = Convert.ToBoolean(reader.GetAttribute("FixSuns"), _fileCulture);
                    if (reader.GetAttribute("SeparateWeeks") != null)
                        f.SeparateWeeks = Convert.ToBoolean(reader.GetAttribute("SeparateWeeks"), _fileCulture);
                    // ParentId is kept as a raw ID string, not resolved to an object.
                    if (reader.GetAttribute("ParentId") != null)
                        f.ParentId = reader.GetAttribute("ParentId");

                    DataContainer.Instance.Fortschreibungen.Add(f);
                }
                while (reader.ReadToNextSibling(xmlfiletag.fortschreibung));
            }
        }

        #endregion read fortschreibung + fortschema

        #region read alarm + agenda

        /// <summary>
        /// Defaults in minutes used by ReadAlarm when a stored interval is missing, zero or
        /// negative.
        /// </summary>
        public const int RepeatMinutes = 15;
        public const int PreWarningMinutes = 60;

        /// <summary>
        /// Builds an AlarmAbsolut from an Attr element and sets it on the entry. A second Alarm
        /// element for the same entry replaces the first.
        /// </summary>
        private static void ReadAlarm(XmlReader reader, ZeitEintrag z)
        {
            int num = 0;

            AlarmAbsolut alarm = new AlarmAbsolut();
            if (reader.GetAttribute(xmlfileattr.Active) != null)
                alarm.IsActive = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.Active), _fileCulture);
            if (reader.GetAttribute(xmlfileattr.InDays) != null)
                alarm.AlarmInTagen = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.InDays), _fileCulture);
            if (reader.GetAttribute(xmlfileattr.Days) != null)
                alarm.AnzahlTageVorwarnung = Convert.ToInt32(reader.GetAttribute(xmlfileattr.Days), _fileCulture);
            alarm.Name = (reader.GetAttribute(xmlfileattr.name));
            if (reader.GetAttribute(xmlfileattr.PreWarningTS) != null)
            {
                num = Convert.ToInt32(reader.GetAttribute(xmlfileattr.PreWarningTS), _fileCulture);
            }
            // A missing, zero or negative warning time becomes 60 minutes. For example, "0" gives
            // 60 minutes and "30" gives 30.
            if (num <= 0)
            {
                num = PreWarningMinutes;
            }

            alarm.PreWarningTimeSpan = new TimeSpan(0, num, 0);

            // The variable is reset before reading the repeat interval, so the warning value
            // cannot carry over.
            num = 0;
            if (reader.GetAttribute(xmlfileattr.RepeatTS) != null)
            {
                num = Convert.ToInt32(reader.GetAttribute(xmlfileattr.RepeatTS), _fileCulture);
            }
            // The repeat interval works the same way: missing, zero or negative becomes 15
            // minutes.
            if (num <= 0)
            {
                num = RepeatMinutes;
            }

            alarm.RepeatTimeSpan = new TimeSpan(0, num, 0);
            if (reader.GetAttribute(xmlfileattr.Stop) != null)
                alarm.StopAtBegin = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.Stop), _fileCulture);
            if (reader.GetAttribute("StopEnd") != null)
                alarm.StopAtEnd = Convert.ToBoolean(reader.GetAttribute("StopEnd"), _fileCulture);
            // The music file is looked up among files already read by ReadMusicFiles.
            string mid = reader.GetAttribute(xmlfileattr.MusicFile);
            if (!string.IsNullOrEmpty(mid))
                alarm.MusicFile = DataContainer.Instance.MusikDateien.GetItemById(mid);

            z.Alarm = alarm;
        }

        /// <summary>
        /// Adds one agenda item to the entry; several Agenda elements give several items in file
        /// order.
        /// </summary>
        private static void ReadAgendaItem(XmlReader reader, ZeitEintrag z)
        {
            AgendaItem ai = new AgendaItem();
            if (reader.GetAttribute(xmlfileattr.name) != null)
                ai.Name = (reader.GetAttribute(xmlfileattr.name));
            if (reader.GetAttribute("Time") != null)
                ai.Duration = Convert.ToDateTime(reader.GetAttribute("Time"), _fileCulture).TimeOfDay;
            z.AgendaItems.Add(ai);
        }

        /// <summary>
        /// Only records the entry and attendee ID; the person or organization is attached later by
        /// UnpackAttendeeData.
        /// </summary>
        private void ReadAttendee(XmlReader reader, Eintrag z)
        {
            string atteeId = reader.GetAttribute("TID");
            if (!string.IsNullOrEmpty(atteeId))
            {
                _attendeeItems.Add(new AttendeeItem(z, atteeId));
            }
        }

        #endregion read alarm + agenda

        #region read Eintraege

        /// <summary>
        /// Reads appointments. An appointment with a Wartungs object ID becomes a WartungsTermin.
        /// Failures are counted, and then either rethrown or skipped depending on _importFromZpl3.
        /// </summary>
        private void ReadTermine(XmlReader reader)
        {
            if (reader.ReadToDescendant(xmlfiletag.termin))
            {
                do
                {
                    try
                    {

                        // A non-empty wid makes a WartungsTermin and links its Wartungs object and
                        // working type, so those lists must already be loaded.
                        string woID = reader.GetAttribute("wid");
                        string worID = reader.GetAttribute("workid");
                        Termin t = null;

                        if (string.IsNullOrEmpty(woID))
                        {
                            t = new Termin();
                        }
                        else
                        {
                            t = new WartungsTermin();
                            (t as WartungsTermin).WartungsObjekt = DataContainer.Instance.WartungsObjekte.GetItemById(woID);
                            (t as WartungsTermin).WorkingType = DataContainer.Instance.WorkingTypes.GetItemById(worID);
                        }

                        if (reader.GetAttribute(xmlfileattr.created) != null)
                            t.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);
                        t.CreatedBy = (reader.GetAttribute(xmlfileattr.createdby));

                        t.Details = (reader.GetAttribute(xmlfileattr.Details));

                        // GanzTaegig is read before Start and End, because it decides whether
                        // ReadDateTimeValue may convert those to local time.
                        if (reader.GetAttribute(xmlfileattr.WholeDay) != null)
                            t.GanzTaegig = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.WholeDay), _fileCulture);
                        // For a whole-day appointment the end is read without time conversion, so
                        // its calendar day stays as stored.
                        if (reader.GetAttribute(xmlfileattr.End) != null)
                            t.Ende = ReadDateTimeValue(reader, xmlfileattr.End, !t.GanzTaegig);
                        // The colour is looked up even without a Farbe attribute, so an
                        // appointment with no colour attribute goes through the lookup with a null
                        // ID.
                        t.Farbe = DataContainer.Instance.Farben.GetItemById(reader.GetAttribute(xmlfileattr.Farbe));
                        t.ID = reader.GetAttribute(xmlfileattr.ID);
                        t.OID = reader.GetAttribute("OID");
                        if (reader.GetAttribute(xmlfileattr.Kategorie) != null)
                            t.Kategorie = DataContainer.Instance.Kategorien.GetItemById(reader.GetAttribute(xmlfileattr.Kategorie));
                        if (reader.GetAttribute(xmlfileattr.lastmodified) != null)
                            t.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
                        if (reader.GetAttribute(xmlfileattr.Link) != null)
                            t.Link = DataContainer.Instance.Links.GetItemById(reader.GetAttribute(xmlfileattr.Link));
                        if (reader.GetAttribute("FarbeToJa") != null)
                            t.FarbeToJa = Convert.ToBoolean(reader.GetAttribute("FarbeToJa"), _fileCulture);
                        if (reader.GetAttribute("FarbeToJaAllDays") != null)
                            t.FarbeToJaAllDays = Convert.ToBoolean(reader.GetAttribute("FarbeToJaAllDays"), _fileCulture);
                        t.LastModifiedBy = (reader.GetAttribute(xmlfileattr.lastmodifiedby));
                        t.Name = (reader.GetAttribute(xmlfileattr.name));
                        t.Ort = (reader.GetAttribute(xmlfileattr.Location));
                        // Priority and Status are stored as numbers and cast to their enums
                        // without a range check.
                        if (reader.GetAttribute(xmlfileattr.Priority) != null)
                            t.Prioritaet = (Prioritaet)Convert.ToInt32(reader.GetAttribute(xmlfileattr.Priority), _fileCulture);
                        if (reader.GetAttribute(xmlfileattr.Status) != null)
                            t.Status = (Status)Convert.ToInt32(reader.GetAttribute(xmlfileattr.Status), _fileCulture);
                        if (reader.GetAttribute(xmlfileattr.Start) != null)
                            t.Start = ReadDateTimeValue(reader, xmlfileattr.Start, !t.GanzTaegig);
                        if (reader.GetAttribute(xmlfileattr.PauseInMin) != null)
                            t.PauseInMinuten = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.PauseInMin), _fileCulture);
                        if (reader.GetAttribute(xmlfileattr.PauseDuration) != null)
                            t.PausenDauerMin = Convert.ToInt32(reader.GetAttribute(xmlfileattr.PauseDuration), _fileCulture);

                        if (reader.GetAttribute("private") != null)
                            t.IsPrivate = Convert.ToBoolean(reader.GetAttribute("private"), _fileCulture);

                        // Links the appointment to its repetition in both directions: the Termin
                        // gets its Fortschreibung, and the Fortschreibung's ZeitEintraege gets the
                        // Termin.
                        string fortid = reader.GetAttribute(xmlfileattr.Fortschreibung);
                        if (!string.IsNullOrEmpty(fortid))
                        {
                            t.Fortschreibung = DataContainer.Instance.Fortschreibungen.GetItemById(fortid);
                            t.Fortschreibung.ZeitEintraege.Add(t);
                        }

                        // The address is attached after the whole file is read, by
                        // UnpackAddressData.
                        string adrId = reader.GetAttribute("AdrId");
                        if (!string.IsNullOrEmpty(adrId))
                            _addressItems.Add(new AddressItem(t, adrId));

                        // Attr children carry alarm, agenda and attendee data; other IDs are
                        // skipped.
                        if (reader.ReadToDescendant(xmlfiletag.Attr))
                        {

                            do
                            {
                                string attr = reader.GetAttribute(xmlfileattr.ID);
                                if (attr == "Alarm")
                                    ReadAlarm(reader, t);
                                else if (attr == "Agenda")
                                    ReadAgendaItem(reader, t);
                                else if (attr == "Teilnehmer")
                                    ReadAttendee(reader, t);
                            }
                            while (reader.ReadToNextSibling(xmlfiletag.Attr));
                        }

                        t.Status = t.Status;
                        // The appointment is added only after all its children are read, so a
                        // failure inside it leaves no partly read Termin in the container.
                        DataContainer.Instance.Termine.Add(t);
                    }

                    catch (Exception ex)
                    {
                        // The failing appointment is counted and logged with its ID and start.
                        // Only then does _importFromZpl3 decide between rethrowing and going on to
                        // the next appointment.
                        ErrorCount++;
                        __logger.Error("Error reading termin with ID: " + reader.GetAttribute(xmlfileattr.ID) + " and start : " + reader.GetAttribute(xmlfileattr.Start), ex);

                        if (!_importFromZpl3)
                        {
                            throw;
                        }
                    }


                }
                while (reader.ReadToNextSibling(xmlfiletag.termin));

            }
        }

        /// <summary>
        /// Reads tasks the same way as ReadTermine, with WartungsAufgabe for a Wartungs object ID.
        /// It also lists tasks with an open start or end in OpenAufgaben.
        /// </summary>
        private void ReadAufgaben(XmlReader reader)
        {
            if (reader.ReadToDescendant(xmlfiletag.aufgabe))
            {
                do
                {
                    try
                    {
                        string woID = reader.GetAttribute("wid");
                        string worID = reader.GetAttribute("workid");

                        Aufgabe t;
                        if (string.IsNullOrEmpty(woID))
                        {
                            t = new Aufgabe();
                        }
                        else
                        {
                            t = new WartungsAufgabe();
                            (t as WartungsAufgabe).WartungsObjekt = DataContainer.Instance.WartungsObjekte.GetItemById(woID);
                            (t as WartungsAufgabe).WorkingType = DataContainer.Instance.WorkingTypes.GetItemById(worID);
                        }

                        if (reader.GetAttribute(xmlfileattr.created) != null)
                            t.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);
                        t.CreatedBy = (reader.GetAttribute(xmlfileattr.createdby));

                        t.Details = (reader.GetAttribute(xmlfileattr.Details));
                        if (reader.GetAttribute(xmlfileattr.WholeDay) != null)
                            t.GanzTaegig = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.WholeDay), _fileCulture);

                        // A task without End gets DateTime.MaxValue as its end.
                        if (reader.GetAttribute(xmlfileattr.End) != null)
                            t.Ende = ReadDateTimeValue(reader, xmlfileattr.End, !t.GanzTaegig);
                        else
                            t.Ende = DateTime.MaxValue;


                        if (reader.GetAttribute(xmlfileattr.Farbe) != null)
                            t.Farbe = DataContainer.Instance.Farben.GetItemById(reader.GetAttribute(xmlfileattr.Farbe));
                        t.ID = reader.GetAttribute(xmlfileattr.ID);

                        if (reader.GetAttribute(xmlfileattr.Kategorie) != null)
                            t.Kategorie = DataContainer.Instance.Kategorien.GetItemById(reader.GetAttribute(xmlfileattr.Kategorie));

                        if (reader.GetAttribute(xmlfileattr.lastmodified) != null)
                            t.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
                        if (reader.GetAttribute(xmlfileattr.Link) != null)
                            t.Link = DataContainer.Instance.Links.GetItemById(reader.GetAttribute(xmlfileattr.Link));
                        if (reader.GetAttribute("FarbeToJa") != null)
                            t.FarbeToJa = Convert.ToBoolean(reader.GetAttribute("FarbeToJa"), _fileCulture);
                        if (reader.GetAttribute("FarbeToJaAllDays") != null)
                            t.FarbeToJaAllDays = Convert.ToBoolean(reader.GetAttribute("FarbeToJaAllDays"), _fileCulture);
                        t.LastModifiedBy = (reader.GetAttribute(xmlfileattr.lastmodifiedby));
                        t.Name = (reader.GetAttribute(xmlfileattr.name));
                        t.Ort = (reader.GetAttribute(xmlfileattr.Location));
                        if (reader.GetAttribute(xmlfileattr.Priority) != null)
                            t.Prioritaet = (Prioritaet)Convert.ToInt32(reader.GetAttribute(xmlfileattr.Priority), _fileCulture);
                        if (reader.GetAttribute(xmlfileattr.Status) != null)
                            t.Status = (Status)Convert.ToInt32(reader.GetAttribute(xmlfileattr.Status), _fileCulture);
                        if (reader.GetAttribute(xmlfileattr.Start) != null)
                            t.Start = ReadDateTimeValue(reader, xmlfileattr.Start, !t.GanzTaegig);
                        if (reader.GetAttribute(xmlfileattr.PauseInMin) != null)
                            t.PauseInMinuten = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.PauseInMin), _fileCulture);
                        if (reader.GetAttribute(xmlfileattr.PauseDuration) != null)
                            t.PausenDauerMin = Convert.ToInt32(reader.GetAttribute(xmlfileattr.PauseDuration), _fileCulture);

                        string fortid = reader.GetAttribute(xmlfileattr.Fortschreibung);
                        if (!string.IsNullOrEmpty(fortid))
                        {
                            t.Fortschreibung = DataContainer.Instance.Fortschreibungen.GetItemById(fortid);
                            t.Fortschreibung.ZeitEintraege.Add(t);
                        }

                        string adrId = reader.GetAttribute("AdrId");
                        if (!string.IsNullOrEmpty(adrId))
                            _addressItems.Add(new AddressItem(t, adrId));

                        if (reader.ReadToDescendant(xmlfiletag.Attr))
                        {

                            do
                            {
                                string attr = reader.GetAttribute(xmlfileattr.ID);
                                if (attr == "Alarm")
                                    ReadAlarm(reader, t);
                                else if (attr == "Agenda")
                                    ReadAgendaItem(reader, t);
                                else if (attr == "Teilnehmer")
                                    ReadAttendee(reader, t);
                            }
                            while (reader.ReadToNextSibling(xmlfiletag.Attr));
                        }
                        t.Status = t.Status;
                        DataContainer.Instance.Aufgaben.Add(t);

                        // Tasks with an open start or end are also added to OpenAufgaben, so they
                        // appear in both lists.
                        if (t.HasOpenEnd || t.HasOpenStart) { DataContainer.Instance.OpenAufgaben.Add(t); }
                    }
                    catch (Exception ex)
                    {
                        ErrorCount++;
                        __logger.Error("Error reading aufgabe with ID: " + reader.GetAttribute(xmlfileattr.ID) + " and start : " + reader.GetAttribute(xmlfileattr.Start), ex);

                        if (!_importFromZpl3)
                        {
                            throw;
                        }
                    }

                }
                while (reader.ReadToNextSibling(xmlfiletag.aufgabe));
            }
        }

        /// <summary>
        /// Reads to-dos. There is no try/catch here, so any failure ends the read whatever
        /// _importFromZpl3 says.
        /// </summary>
        private void ReadTodos(XmlReader reader)
        {
            if (reader.ReadToDescendant(xmlfiletag.todo))
            {
                do
                {
                    ToDo t = new ToDo();
                    if (reader.GetAttribute(xmlfileattr.created) != null)
                        t.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);
                    t.CreatedBy = (reader.GetAttribute(xmlfileattr.createdby));

                    t.Details = (reader.GetAttribute(xmlfileattr.Details));
                    if (reader.GetAttribute(xmlfileattr.Farbe) != null)
                        t.Farbe = DataContainer.Instance.Farben.GetItemById(reader.GetAttribute(xmlfileattr.Farbe));
                    t.ID = reader.GetAttribute(xmlfileattr.ID);

                    if (reader.GetAttribute(xmlfileattr.Kategorie) != null)
                        t.Kategorie = DataContainer.Instance.Kategorien.GetItemById(reader.GetAttribute(xmlfileattr.Kategorie));

                    if (reader.GetAttribute(xmlfileattr.lastmodified) != null)
                        t.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
                    if (reader.GetAttribute(xmlfileattr.Link) != null)
                        t.Link = DataContainer.Instance.Links.GetItemById(reader.GetAttribute(xmlfileattr.Link));
                    t.LastModifiedBy = (reader.GetAttribute(xmlfileattr.lastmodifiedby));
                    t.Name = (reader.GetAttribute(xmlfileattr.name));
                    t.Ort = (reader.GetAttribute(xmlfileattr.Location));
                    if (reader.GetAttribute(xmlfileattr.Priority) != null)
                        t.Prioritaet = (Prioritaet)Convert.ToInt32(reader.GetAttribute(xmlfileattr.Priority), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.Status) != null)
                        t.Status = (Status)Convert.ToInt32(reader.GetAttribute(xmlfileattr.Status), _fileCulture);

                    string adrId = reader.GetAttribute("AdrId");
                    if (!string.IsNullOrEmpty(adrId))
                        _addressItems.Add(new AddressItem(t, adrId));

                    if (reader.ReadToDescendant(xmlfiletag.Attr))
                    {

                        do
                        {
                            string attr = reader.GetAttribute(xmlfileattr.ID);
                            // To-dos take only attendee Attr children; Alarm and Agenda elements
                            // are ignored.
                            if (attr == "Teilnehmer")
                                ReadAttendee(reader, t);
                        }
                        while (reader.ReadToNextSibling(xmlfiletag.Attr));
                    }

                    DataContainer.Instance.ToDos.Add(t);
                }
                while (reader.ReadToNextSibling(xmlfiletag.todo));
            }
        }

        /// <summary>
        /// Reads notes, including the sticky-note fields, window position and size, font and RTF
        /// text. Failures are not caught here.
        /// </summary>
        private void ReadNotizen(XmlReader reader)
        {
            if (reader.ReadToDescendant(xmlfiletag.notiz))
            {
                do
                {
                    Notiz t = new Notiz();
                    if (reader.GetAttribute(xmlfileattr.created) != null)
                        t.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);
                    t.CreatedBy = (reader.GetAttribute(xmlfileattr.createdby));

                    t.Details = (reader.GetAttribute(xmlfileattr.Details));
                    if (reader.GetAttribute(xmlfileattr.Farbe) != null)
                        t.Farbe = DataContainer.Instance.Farben.GetItemById(reader.GetAttribute(xmlfileattr.Farbe));
                    t.ID = reader.GetAttribute(xmlfileattr.ID);

                    if (reader.GetAttribute(xmlfileattr.Kategorie) != null)
                        t.Kategorie = DataContainer.Instance.Kategorien.GetItemById(reader.GetAttribute(xmlfileattr.Kategorie));

                    if (reader.GetAttribute(xmlfileattr.lastmodified) != null)
                        t.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
                    if (reader.GetAttribute(xmlfileattr.Link) != null)
                        t.Link = DataContainer.Instance.Links.GetItemById(reader.GetAttribute(xmlfileattr.Link));
                    t.LastModifiedBy = (reader.GetAttribute(xmlfileattr.lastmodifiedby));
                    t.Name = (reader.GetAttribute(xmlfileattr.name));
                    t.Ort = (reader.GetAttribute(xmlfileattr.Location));
                    if (reader.GetAttribute(xmlfileattr.Priority) != null)
                        t.Prioritaet = (Prioritaet)Convert.ToInt32(reader.GetAttribute(xmlfileattr.Priority), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.Status) != null)
                        t.Status = (Status)Convert.ToInt32(reader.GetAttribute(xmlfileattr.Status), _fileCulture);

                    // The sticky-note flag, its colour as "r,g,b", and whether that colour is the
                    // background are each optional.
                    if (reader.GetAttribute(xmlfileattr.PostIt) != null)
                        t.IsHaftNotiz = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.PostIt), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.PostItColor) != null)
                        t.HaftNotizFarbe = StringToColor(reader.GetAttribute(xmlfileattr.PostItColor));
                    if (reader.GetAttribute(xmlfileattr.UsePostItColorAsBackColor) != null)
                        t.UseColorAsBackground = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.UsePostItColorAsBackColor), _fileCulture);

                    if (reader.GetAttribute("UseFarbeAsBackColor") != null)
                        t.UseFarbeAsBackColor = Convert.ToBoolean(reader.GetAttribute("UseFarbeAsBackColor"), _fileCulture);

                    if (reader.GetAttribute(xmlfileattr.Left) != null)
                        t.Left = Convert.ToInt32(reader.GetAttribute(xmlfileattr.Left), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.Top) != null)
                        t.Top = Convert.ToInt32(reader.GetAttribute(xmlfileattr.Top), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.Width) != null)
                        t.Width = Convert.ToInt32(reader.GetAttribute(xmlfileattr.Width), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.Height) != null)
                        t.Height = Convert.ToInt32(reader.GetAttribute(xmlfileattr.Height), _fileCulture);
                    if (reader.GetAttribute("Font") != null)
                    {
                        // The font is stored as the string form of Font's TypeConverter and
                        // converted back the same way.
                        System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Font));
                        string s = reader.GetAttribute("Font");
                        t.Font = (Font)converter.ConvertFromString(s);
                    }
                    t.Rtf = reader.GetAttribute("Rtf");
                    // Notes without RTF get their plain Details text as RTF.
                    if (string.IsNullOrEmpty(t.Rtf)) t.Rtf = t.Details;

                    string adrId = reader.GetAttribute("AdrId");
                    if (!string.IsNullOrEmpty(adrId))
                        _addressItems.Add(new AddressItem(t, adrId));

                    if (reader.ReadToDescendant(xmlfiletag.Attr))
                    {

                        do
                        {
                            string attr = reader.GetAttribute(xmlfileattr.ID);
                            if (attr == "Teilnehmer")
                                ReadAttendee(reader, t);
                        }
                        while (reader.ReadToNextSibling(xmlfiletag.Attr));
                    }
                    DataContainer.Instance.Notizen.Add(t);
                }
                while (reader.ReadToNextSibling(xmlfiletag.notiz));
            }
        }

        /// <summary>
        /// Reads actions. They carry dates, alarms, agenda items and attendees like appointments,
        /// but failures are not caught.
        /// </summary>
        private void ReadAktionen(XmlReader reader)
        {
            if (reader.ReadToDescendant(xmlfiletag.aktion))
            {
                do
                {
                    Aktion t = new Aktion();
                    if (reader.GetAttribute(xmlfileattr.created) != null)
                        t.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);
                    t.CreatedBy = (reader.GetAttribute(xmlfileattr.createdby));

                    t.Details = (reader.GetAttribute(xmlfileattr.Details));
                    if (reader.GetAttribute(xmlfileattr.WholeDay) != null)
                        t.GanzTaegig = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.WholeDay), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.End) != null)
                        t.Ende = ReadDateTimeValue(reader, xmlfileattr.End, !t.GanzTaegig);
                    if (reader.GetAttribute(xmlfileattr.Farbe) != null)
                        t.Farbe = DataContainer.Instance.Farben.GetItemById(reader.GetAttribute(xmlfileattr.Farbe));
                    t.ID = reader.GetAttribute(xmlfileattr.ID);

                    if (reader.GetAttribute(xmlfileattr.Kategorie) != null)
                        t.Kategorie = DataContainer.Instance.Kategorien.GetItemById(reader.GetAttribute(xmlfileattr.Kategorie));

                    if (reader.GetAttribute(xmlfileattr.lastmodified) != null)
                        t.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
                    if (reader.GetAttribute(xmlfileattr.Link) != null)
                        t.Link = DataContainer.Instance.Links.GetItemById(reader.GetAttribute(xmlfileattr.Link));

                    if (reader.GetAttribute("FarbeToJa") != null)
                        t.FarbeToJa = Convert.ToBoolean(reader.GetAttribute("FarbeToJa"), _fileCulture);
                    if (reader.GetAttribute("FarbeToJaAllDays") != null)
                        t.FarbeToJaAllDays = Convert.ToBoolean(reader.GetAttribute("FarbeToJaAllDays"), _fileCulture);

                    t.LastModifiedBy = (reader.GetAttribute(xmlfileattr.lastmodifiedby));
                    t.Name = (reader.GetAttribute(xmlfileattr.name));
                    t.Ort = (reader.GetAttribute(xmlfileattr.Location));
                    if (reader.GetAttribute(xmlfileattr.Priority) != null)
                        t.Prioritaet = (Prioritaet)Convert.ToInt32(reader.GetAttribute(xmlfileattr.Priority), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.Status) != null)
                        t.Status = (Status)Convert.ToInt32(reader.GetAttribute(xmlfileattr.Status), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.Start) != null)
                        t.Start = ReadDateTimeValue(reader, xmlfileattr.Start, !t.GanzTaegig);
                    if (reader.GetAttribute(xmlfileattr.PauseInMin) != null)
                        t.PauseInMinuten = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.PauseInMin), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.PauseDuration) != null)
                        t.PausenDauerMin = Convert.ToInt32(reader.GetAttribute(xmlfileattr.PauseDuration), _fileCulture);

                    // The action gets its Fortschreibung, but unlike ReadTermine it is not added
                    // to that Fortschreibung's ZeitEintraege.
                    string fortid = reader.GetAttribute(xmlfileattr.Fortschreibung);
                    if (!string.IsNullOrEmpty(fortid))
                        t.Fortschreibung = DataContainer.Instance.Fortschreibungen.GetItemById(fortid);

                    string adrId = reader.GetAttribute("AdrId");
                    if (!string.IsNullOrEmpty(adrId))
                        _addressItems.Add(new AddressItem(t, adrId));

                    if (reader.ReadToDescendant(xmlfiletag.Attr))
                    {

                        do
                        {
                            string attr = reader.GetAttribute(xmlfileattr.ID);
                            if (attr == "Alarm")
                                ReadAlarm(reader, t);
                            else if (attr == "Agenda")
                                ReadAgendaItem(reader, t);
                            else if (attr == "Teilnehmer")
                                ReadAttendee(reader, t);
                        }
                        while (reader.ReadToNextSibling(xmlfiletag.Attr));
                    }
                    DataContainer.Instance.Aktionen.Add(t);
                }
                while (reader.ReadToNextSibling(xmlfiletag.aktion));
            }
        }
        #endregion read termin + aufgabe + aktion + notiz + todo

        #region read feiertag + ferientermine + adressen + mailaccounts


        /// <summary>
        /// Reads holidays; a reference to another holiday is stored as an ID pair and resolved into
        /// BezugsFeiertag after the whole list.
        /// </summary>
        private void ReadFeiertage(XmlReader reader)
        {
            ClearHierarchyList();
            string name;

            if (reader.ReadToDescendant(xmlfiletag.feiertag))
            {
                do
                {
                    name = reader.GetAttribute(xmlfileattr.name);

                    if (!string.IsNullOrEmpty(name))
                    {
                        Feiertag f = new Feiertag(name);
                        if (reader.GetAttribute(xmlfileattr.Count) != null)
                            f.Anzahl = Convert.ToInt32(reader.GetAttribute(xmlfileattr.Count), _fileCulture);
                        if (reader.GetAttribute(xmlfileattr.Show) != null)
                            f.Anzeigen = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.Show), _fileCulture);
                        if (reader.GetAttribute(xmlfileattr.Free) != null)
                            f.Arbeitsfrei = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.Free), _fileCulture);
                        if (reader.GetAttribute(xmlfileattr.created) != null)

                            f.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);
                        f.CreatedBy = (reader.GetAttribute(xmlfileattr.createdby));
                        if (reader.GetAttribute(xmlfileattr.Date) != null)
                            f.Datum = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.Date), _fileCulture);
                        if (reader.GetAttribute(xmlfileattr.End) != null)
                            f.Endjahr = Convert.ToInt32(reader.GetAttribute(xmlfileattr.End), _fileCulture);
                        if (reader.GetAttribute(xmlfileattr.Farbe) != null)
                            f.BackColor = StringToColor(reader.GetAttribute(xmlfileattr.Farbe));
                        if (reader.GetAttribute(xmlfileattr.Choice) != null)
                            f.Feiertagsart = (HolidayType)Convert.ToInt32(reader.GetAttribute(xmlfileattr.Choice), _fileCulture);
                        f.ID = reader.GetAttribute(xmlfileattr.ID);
                        if (reader.GetAttribute(xmlfileattr.InMonth) != null)
                            f.ImMonat = Convert.ToInt32(reader.GetAttribute(xmlfileattr.InMonth), _fileCulture);
                        if (reader.GetAttribute(xmlfileattr.lastmodified) != null)
                            f.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
                        f.LastModifiedBy = (reader.GetAttribute(xmlfileattr.lastmodifiedby));
                        if (reader.GetAttribute(xmlfileattr.Start) != null)
                            f.Startjahr = Convert.ToInt32(reader.GetAttribute(xmlfileattr.Start), _fileCulture);
                        if (reader.GetAttribute(xmlfileattr.ValidInfinite) != null)
                            f.Unbegrenzt = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.ValidInfinite), _fileCulture);
                        if (reader.GetAttribute(xmlfileattr.DayOfWeek) != null)
                            f.Wochentag = (Zeitplaner.Business.CalendarCalc.TagDerWoche)Convert.ToInt32(reader.GetAttribute(xmlfileattr.DayOfWeek), _fileCulture);

                        // RefHoliday names the holiday this one is related to; linking waits until
                        // all holidays exist.
                        string refid = reader.GetAttribute(xmlfileattr.RefHoliday);
                        if (!string.IsNullOrEmpty(refid))
                            _hierarchyItems.Add(new HierarchyItem(f.ID, refid));

                        // A holiday the container already Contains is not added again.
                        if (!DataContainer.Instance.Feiertage.Contains(f))
                            DataContainer.Instance.Feiertage.Add(f);
                    }
                }
                while (reader.ReadToNextSibling(xmlfiletag.feiertag));
            }

            // The referenced holiday may appear anywhere in the list, since linking runs after the
            // loop.
            foreach (HierarchyItem item in _hierarchyItems)
            {
                Feiertag f = DataContainer.Instance.Feiertage.GetItemById(item.SubItem);
                f.BezugsFeiertag = DataContainer.Instance.Feiertage.GetItemById(item.SuperItem);
            }
        }

        /// <summary>
        /// Reads holiday periods, skipping any that the container already Contains.
        /// </summary>
        private void ReadFerientermine(XmlReader reader)
        {
            if (reader.ReadToDescendant(xmlfiletag.ferientermin))
            {
                do
                {
                    Ferientermin f = new Ferientermin();
                    if (reader.GetAttribute(xmlfileattr.created) != null)

                        f.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);
                    f.CreatedBy = (reader.GetAttribute(xmlfileattr.createdby));
                    // Start and End are parsed with the file culture directly, without local-time
                    // conversion.
                    if (reader.GetAttribute(xmlfileattr.End) != null)
                        f.Ende = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.End), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.WithHatch) != null)
                        f.WithHatch = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.WithHatch), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.HatchNr) != null)
                        f.HatchNumber = Convert.ToInt32(reader.GetAttribute(xmlfileattr.HatchNr), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.BackColor) != null)
                        f.BackColor = StringToColor(reader.GetAttribute(xmlfileattr.BackColor));
                    if (reader.GetAttribute(xmlfileattr.ForeColor) != null)
                        f.ForeColor = StringToColor(reader.GetAttribute(xmlfileattr.ForeColor));
                    if (reader.GetAttribute(xmlfileattr.NoBackColor) != null)
                        f.NoBackColor = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.NoBackColor), _fileCulture);
                    f.ID = reader.GetAttribute(xmlfileattr.ID);
                    if (reader.GetAttribute(xmlfileattr.lastmodified) != null)
                        f.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
                    f.LastModifiedBy = (reader.GetAttribute(xmlfileattr.lastmodifiedby));
                    f.Name = (reader.GetAttribute(xmlfileattr.name));
                    f.Description = (reader.GetAttribute(xmlfileattr.description));
                    if (reader.GetAttribute(xmlfileattr.Start) != null)
                        f.Start = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.Start), _fileCulture);

                    if (!DataContainer.Instance.Ferientermine.Contains(f))
                        DataContainer.Instance.Ferientermine.Add(f);
                }
                while (reader.ReadToNextSibling(xmlfiletag.ferientermin));
            }
        }

        /// <summary>
        /// Reads the address book entries and sends each to a reader by its AdressEintrag type.
        /// Group parents are linked after the whole list.
        /// </summary>
        private void ReadAdressEntries(XmlReader reader)
        {
            ClearHierarchyList();

            string adreintype;
            if (reader.ReadToDescendant(xmlfiletag.adresseintrag))
            {
                do
                {
                    adreintype = reader.GetAttribute(xmlfileattr.AdressEintrag);
                    // Entry types are read in file order. Persons refer to groups and addresses,
                    // and groups and anniversaries refer to persons, all looked up at read time. A
                    // referenced item must therefore appear earlier. Unknown types are skipped.
                    if (adreintype == "Group")
                        ReadAddressGroup(reader);
                    else if (adreintype == "Adresse")
                        ReadAdresse(reader);
                    else if (adreintype == "Bank")
                        ReadBank(reader);
                    else if (adreintype == "Person")
                        ReadPerson(reader);
                    else if (adreintype == "Organisation")
                        ReadOrganisation(reader);
                    else if (adreintype == "Anniversary")
                        ReadAnniversaries(reader);
                }
                while (reader.ReadToNextSibling(xmlfiletag.adresseintrag));
            }

            // Group parents are linked after all groups are read, so a child group may come before
            // its parent.
            foreach (HierarchyItem item in _hierarchyItems)
            {
                AddressGroup sub = DataContainer.Instance.AddressGroups.GetItemById(item.SubItem);
                sub.SuperItem = DataContainer.Instance.AddressGroups.GetItemById(item.SuperItem);
            }
        }

        /// <summary>
        /// Reads one anniversary, used both from the address list and from ReadAnniversaryList.
        /// </summary>
        private void ReadAnniversaries(XmlReader reader)
        {
            Anniversary an = new Anniversary();

            if (reader.GetAttribute(xmlfileattr.created) != null)

                an.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);
            an.CreatedBy = (reader.GetAttribute(xmlfileattr.createdby));
            if (reader.GetAttribute(xmlfileattr.Start) != null)
                an.StartDate = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.Start), _fileCulture);
            // Dates earlier than Anniversary.NoDate, including the DateTime.MinValue of a missing
            // attribute, are raised to NoDate.
            if (an.StartDate < Anniversary.NoDate) an.StartDate = Anniversary.NoDate;
            an.Description = (reader.GetAttribute(xmlfileattr.description));
            if (reader.GetAttribute(xmlfileattr.End) != null)
                an.EndDate = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.End), _fileCulture);
            if (an.EndDate < Anniversary.NoDate) an.EndDate = Anniversary.NoDate;
            // An end date on 31 December 9999 is replaced by DateTime.MaxValue.
            if (an.EndDate.Date == new DateTime(9999, 12, 31)) an.EndDate = DateTime.MaxValue;
            an.ID = reader.GetAttribute(xmlfileattr.ID);
            if (reader.GetAttribute(xmlfileattr.lastmodified) != null)
                an.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
            an.LastModifiedBy = (reader.GetAttribute(xmlfileattr.lastmodifiedby));
            an.Name = (reader.GetAttribute(xmlfileattr.name));
            an.Items = new List<BaseAddressBookItem>();

            // Each item ID is looked up as a person, then as an organization. An unknown ID adds a
            // null entry to Items.
            if (reader.ReadToDescendant(xmlfiletag.item))
            {
                string item;
                BaseAddressBookItem person = null;
                do
                {
                    item = reader.GetAttribute(xmlfileattr.ID);
                    person = GetBaseAddressBookItemByID(item);
                    an.Items.Add(person);
                }
                while (reader.ReadToNextSibling(xmlfiletag.item));
            }
            DataContainer.Instance.Anniversaries.Add(an);
        }

        /// <summary>
        /// Reads an address group with its members; its parent group is stored as an ID pair for
        /// ReadAdressEntries to link.
        /// </summary>
        private void ReadAddressGroup(XmlReader reader)
        {
            AddressGroup ag = new AddressGroup();

            if (reader.GetAttribute(xmlfileattr.created) != null)

                ag.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);
            ag.CreatedBy = (reader.GetAttribute(xmlfileattr.createdby));
            ag.ID = reader.GetAttribute(xmlfileattr.ID);
            if (reader.GetAttribute(xmlfileattr.lastmodified) != null)
                ag.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
            ag.LastModifiedBy = (reader.GetAttribute(xmlfileattr.lastmodifiedby));
            ag.Name = (reader.GetAttribute(xmlfileattr.name));

            string superItem = reader.GetAttribute(xmlfileattr.SuperItem);
            if (!string.IsNullOrEmpty(superItem))
                _hierarchyItems.Add(new HierarchyItem(ag.ID, superItem));

            if (reader.ReadToDescendant(xmlfiletag.item))
            {

                string item;
                do
                {
                    item = reader.GetAttribute(xmlfileattr.ID);
                    // A member is looked up at read time, so it must appear earlier in the list.
                    // An unknown ID adds null to Items.
                    BaseAddressBookItem person = GetBaseAddressBookItemByID(item);
                    ag.Items.Add(person);
                }
                while (reader.ReadToNextSibling(xmlfiletag.item));
            }
            DataContainer.Instance.AddressGroups.Add(ag);
        }

        /// <summary>
        /// Reads a postal address with its telephone and fax numbers.
        /// </summary>
        private void ReadAdresse(XmlReader reader)
        {
            Address add = new Address();
            add.ID = reader.GetAttribute(xmlfileattr.ID);

            string swithpostfach = reader.GetAttribute(xmlfileattr.withPostfach);
            // withPostfach is first read as an AddressOption number. For example, "1" gives
            // (AddressOption)1. A missing attribute gives Adresse.
            if (reader.GetAttribute(xmlfileattr.withPostfach) != null)
            {
                try
                {
                    add.AddressOption = (AddressOption)Convert.ToInt32(reader.GetAttribute(xmlfileattr.withPostfach), _fileCulture);
                }
                catch (FormatException)
                {
                    // If the number format fails, the value is read as a boolean: "True" gives
                    // Postfach and "False" gives Adresse.
                    bool WithPostfach = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.withPostfach), _fileCulture);
                    if (WithPostfach)
                        add.AddressOption = AddressOption.Postfach;
                    else
                        add.AddressOption = AddressOption.Adresse;
                }
            }
            else
                add.AddressOption = AddressOption.Adresse;

            add.City = (reader.GetAttribute(xmlfileattr.City));
            add.Country = (reader.GetAttribute(xmlfileattr.Country));
            if (reader.GetAttribute(xmlfileattr.created) != null)

                add.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);
            add.CreatedBy = (reader.GetAttribute(xmlfileattr.createdby));
            add.StreetNumber = (reader.GetAttribute(xmlfileattr.Hsnr));
            add.AdrAddInfo = (reader.GetAttribute("AdrAddInfo"));
            add.Name = (reader.GetAttribute(xmlfileattr.name));
            if (reader.GetAttribute(xmlfileattr.lastmodified) != null)

                add.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
            add.LastModifiedBy = (reader.GetAttribute(xmlfileattr.lastmodifiedby));
            add.Plz = (reader.GetAttribute(xmlfileattr.Plz));
            add.Postfach = (reader.GetAttribute(xmlfileattr.Postfach));
            add.Region = (reader.GetAttribute(xmlfileattr.Region));
            add.Street = (reader.GetAttribute(xmlfileattr.Street));
            // Both number lists are created here, so an address without numbers has empty lists
            // rather than null.
            add.FaxNumbers = new List<Telefon>();
            add.TelNumbers = new List<Telefon>();
            Telefon tel;


            if (reader.ReadToDescendant(xmlfiletag.AddressAttr))
            {
                string type = "";
                do
                {
                    type = reader.GetAttribute(xmlfileattr.AddressAttrID);
                    // A number without Option defaults to Geschaeftlich usage; Option is cast to
                    // TelUsage without a range check.
                    if (type == "Tel")
                    {
                        tel = new Telefon();
                        tel.Number = reader.GetAttribute(xmlfileattr.Value);
                        if (reader.GetAttribute(xmlfileattr.Option) != null)
                            tel.TelUsage = (TelUsage)Convert.ToInt32(reader.GetAttribute(xmlfileattr.Option), _fileCulture);
                        else
                            tel.TelUsage = TelUsage.Geschaeftlich;
                        add.TelNumbers.Add(tel);
                    }
                    if (type == "Fax")
                    {
                        tel = new Telefon();
                        tel.Number = reader.GetAttribute(xmlfileattr.Value);
                        if (reader.GetAttribute(xmlfileattr.Option) != null)
                            tel.TelUsage = (TelUsage)Convert.ToInt32(reader.GetAttribute(xmlfileattr.Option), _fileCulture);
                        else
                            tel.TelUsage = TelUsage.Geschaeftlich;
                        add.FaxNumbers.Add(tel);
                    }
                }
                while (reader.ReadToNextSibling(xmlfiletag.AddressAttr));
            }

            DataContainer.Instance.Addresses.Add(add);
        }

        /// <summary>
        /// Reads a bank's identity and tax fields. Bank accounts of persons and organizations look
        /// up these banks by ID, so banks must come earlier in the list.
        /// </summary>
        private void ReadBank(XmlReader reader)
        {
            Bank bank = new Bank();
            bank.ID = reader.GetAttribute(xmlfileattr.ID);
            bank.Bic = (reader.GetAttribute(xmlfileattr.bic));
            bank.Blz = (reader.GetAttribute(xmlfileattr.blz));
            if (reader.GetAttribute(xmlfileattr.created) != null)

                bank.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);
            bank.CreatedBy = (reader.GetAttribute(xmlfileattr.createdby));
            bank.Details = (reader.GetAttribute(xmlfileattr.Details));
            if (reader.GetAttribute(xmlfileattr.lastmodified) != null)

                bank.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
            bank.LastModifiedBy = (reader.GetAttribute(xmlfileattr.lastmodifiedby));
            bank.LegalForm = (reader.GetAttribute(xmlfileattr.LegalForm));
            bank.Name = (reader.GetAttribute(xmlfileattr.name));
            bank.TaxNumber = (reader.GetAttribute(xmlfileattr.TaxNr));
            bank.UId = (reader.GetAttribute(xmlfileattr.UId));

            DataContainer.Instance.Banks.Add(bank);
        }

        /// <summary>
        /// Reads a person with their dates, group membership and repeated Attr children (addresses,
        /// phones, emails, web, messenger, free fields, bank accounts, images).
        /// </summary>
        private void ReadPerson(XmlReader reader)
        {
            Person p = new Person();

            p.Salutation = (reader.GetAttribute(xmlfileattr.Anrede));
            if (reader.GetAttribute(xmlfileattr.BirthDate) != null)
                p.BirthDate = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.BirthDate), _fileCulture);
            // A missing birth date (MinValue) or any date before Person.NoDate becomes NoDate; the
            // name day below is handled the same way.
            if (p.BirthDate < Person.NoDate) p.BirthDate = Person.NoDate;
            p.FirstName = (reader.GetAttribute(xmlfileattr.FirstName));
            p.BornName = (reader.GetAttribute(xmlfileattr.BornName));
            p.Company = (reader.GetAttribute(xmlfileattr.Company));
            if (reader.GetAttribute(xmlfileattr.created) != null)

                p.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);
            p.CreatedBy = (reader.GetAttribute(xmlfileattr.createdby));
            p.Details = (reader.GetAttribute(xmlfileattr.Details));
            if (reader.GetAttribute(xmlfileattr.FamilyStatus) != null)
                p.FamilyStatus = (FamilyStatus)Convert.ToInt32(reader.GetAttribute(xmlfileattr.FamilyStatus), _fileCulture);
            if (reader.GetAttribute(xmlfileattr.Gender) != null)
                p.Gender = (Gender)Convert.ToInt32(reader.GetAttribute(xmlfileattr.Gender), _fileCulture);
            p.ID = reader.GetAttribute(xmlfileattr.ID);
            if (reader.GetAttribute(xmlfileattr.lastmodified) != null)

                p.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
            p.LastModifiedBy = (reader.GetAttribute(xmlfileattr.lastmodifiedby));
            p.LastName = (reader.GetAttribute(xmlfileattr.LastName));
            p.Name = (reader.GetAttribute(xmlfileattr.name));
            if (reader.GetAttribute(xmlfileattr.NameDate) != null)
                p.NameDate = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.NameDate), _fileCulture);
            if (p.NameDate < Person.NoDate) p.NameDate = Person.NoDate;
            if (reader.GetAttribute("ShowInBirthdayList") != null)
                p.ShowInBirthdayList = Convert.ToBoolean(reader.GetAttribute("ShowInBirthdayList"), _fileCulture);
            p.NamePrefix = (reader.GetAttribute(xmlfileattr.NamePrefix));
            p.NameSuffix = (reader.GetAttribute(xmlfileattr.NameSuffix));
            p.Position = (reader.GetAttribute(xmlfileattr.Position));
            p.Profession = (reader.GetAttribute(xmlfileattr.Profession));
            p.Salutation = (reader.GetAttribute(xmlfileattr.Salutation));
            p.CallName = (reader.GetAttribute("CallName"));
            p.ArtificialName = (reader.GetAttribute("Artificial"));
            // A person without a death date gets DateTime.MaxValue.
            if (reader.GetAttribute(xmlfileattr.DeathDate) != null)
            {
                p.DeathDate = Convert.ToDateTime(reader.GetAttribute(xmlfileattr.DeathDate), _fileCulture);
                if (p.BirthDate < new DateTime(1753, 1, 1)) p.BirthDate = DateTime.MaxValue;
            }
            else
                p.DeathDate = DateTime.MaxValue;
            p.Title = (reader.GetAttribute(xmlfileattr.Title));

            // The group is looked up at once and the person added to it, so the group must appear
            // earlier in the list.
            if (reader.GetAttribute(xmlfileattr.Group) != null)
            {
                AddressGroup ag = DataContainer.Instance.AddressGroups.GetItemById(reader.GetAttribute(xmlfileattr.Group));
                ag.Items.Add(p);
            }

            // Attr children are read in order; an unknown type is ignored.
            if (reader.ReadToDescendant(xmlfiletag.AddressAttr))
                do
                {
                    string type = reader.GetAttribute(xmlfileattr.AddressAttrID);
                    string id = "";
                    // An address ID that is not yet loaded is silently skipped.
                    if (type == "Adresse")
                    {
                        id = reader.GetAttribute(xmlfileattr.ID);
                        Address adr = DataContainer.Instance.Addresses.GetItemById(id);

                        if (adr != null)
                        {
                            p.Addresses.Add(adr);
                        }
                    }
                    else if (type == "Tel")
                    {
                        Telefon tel = new Telefon();
                        tel.Number = reader.GetAttribute(xmlfileattr.Value);
                        if (reader.GetAttribute(xmlfileattr.Option) != null)
                            tel.TelUsage = (TelUsage)Convert.ToInt32(reader.GetAttribute(xmlfileattr.Option), _fileCulture);
                        else
                            tel.TelUsage = TelUsage.Geschaeftlich;
                        p.Telephones.Add(tel);
                    }
                    else if (type == "Mobil")
                    {
                        Telefon tel = new Telefon();
                        tel.Number = reader.GetAttribute(xmlfileattr.Value);
                        if (reader.GetAttribute(xmlfileattr.Option) != null)
                            tel.TelUsage = (TelUsage)Convert.ToInt32(reader.GetAttribute(xmlfileattr.Option), _fileCulture);
                        else
                            tel.TelUsage = TelUsage.Geschaeftlich;
                        p.MobilePhones.Add(tel);
                    }
                    else if (type == "Fax")
                    {
                        Telefon tel = new Telefon();
                        tel.Number = reader.GetAttribute(xmlfileattr.Value);
                        if (reader.GetAttribute(xmlfileattr.Option) != null)
                            tel.TelUsage = (TelUsage)Convert.ToInt32(reader.GetAttribute(xmlfileattr.Option), _fileCulture);
                        else
                            tel.TelUsage = TelUsage.Geschaeftlich;
                        p.FaxNumbers.Add(tel);
                    }
                    else if (type == "Email")
                    {
                        EmailAddress mail = new EmailAddress(p);
                        mail.MailAddress = reader.GetAttribute(xmlfileattr.Value);
                        mail.MailName = (reader.GetAttribute(xmlfileattr.MailName));
                        if (reader.GetAttribute("UsePersonName") != null)
                            mail.PersonNameAsEmailName = Convert.ToBoolean(reader.GetAttribute("UsePersonName"), _fileCulture);

                        p.Emails.Add(mail);
                    }
                    else if (type == "Web")
                    {
                        Website web = new Website();
                        web.Name = reader.GetAttribute(xmlfileattr.name);
                        web.WebsiteAddress = reader.GetAttribute(xmlfileattr.Value);
                        p.Websites.Add(web);
                    }
                    else if (type == "Messenger")
                    {
                        Messenger msg = new Messenger();
                        msg.Name = (reader.GetAttribute(xmlfileattr.name));
                        msg.Value = (reader.GetAttribute(xmlfileattr.Value));
                        p.Messenger.Add(msg);
                        // Each non-empty messenger name is also added once to the container's
                        // shared MessengerNames list.
                        if (!DataContainer.Instance.MessengerNames.Contains(msg.Name) && !string.IsNullOrEmpty(msg.Name))
                        {
                            DataContainer.Instance.MessengerNames.Add(msg.Name);
                        }
                    }
                    else if (type == "FreiX")
                    {
                        NameValueField nvf = new NameValueField();
                        nvf.Name = (reader.GetAttribute(xmlfileattr.name));
                        nvf.Value = (reader.GetAttribute(xmlfileattr.Value));
                        p.NameValueFields.Add(nvf);
                    }
                    else if (type == "FirstName")
                    {
                        // Each FirstName child adds one more first name to FurtherFirstNames.
                        p.FurtherFirstNames.Add(reader.GetAttribute(xmlfileattr.Value));
                    }
                    else if (type == "BankAccount")
                    {
                        BankAccount ba = new BankAccount();
                        ba.Name = (reader.GetAttribute(xmlfileattr.name));
                        ba.AccountNumber = (reader.GetAttribute(xmlfileattr.Value));
                        ba.Iban = (reader.GetAttribute(xmlfileattr.iban));
                        // The account's bank is looked up among banks already read.
                        id = reader.GetAttribute(xmlfileattr.ID);
                        ba.Bank = DataContainer.Instance.Banks.GetItemById(id);
                        p.BankAccounts.Add(ba);
                    }
                    else if (type == "Img")
                    {
                        Bild img = new Bild();
                        // An OutOfMemoryException while setting the image path is logged, and that
                        // image is not added.
                        try
                        {
                            img.ImgPath = (reader.GetAttribute("Scr"));
                            p.Images.Add(img);
                        }
                        catch (OutOfMemoryException ex)
                        {
                            __logger.Error("Fehler beim Laden eines Bildes", ex);
                        }
                    }
                }
                while (reader.ReadToNextSibling(xmlfiletag.AddressAttr));

            DataContainer.Instance.Persons.Add(p);
        }

        /// <summary>
        /// Reads an organization the same way as ReadPerson. It takes no Mobil, Messenger or
        /// FirstName children, and its image path is set without a catch.
        /// </summary>
        private void ReadOrganisation(XmlReader reader)
        {
            Organization p = new Organization();

            if (reader.GetAttribute(xmlfileattr.created) != null)

                p.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);
            p.CreatedBy = (reader.GetAttribute(xmlfileattr.createdby));
            p.Details = (reader.GetAttribute(xmlfileattr.Details));
            p.ID = reader.GetAttribute(xmlfileattr.ID);
            if (reader.GetAttribute(xmlfileattr.lastmodified) != null)

                p.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
            p.LastModifiedBy = (reader.GetAttribute(xmlfileattr.lastmodifiedby));
            p.LegalForm = (reader.GetAttribute(xmlfileattr.LegalForm));
            p.Name = (reader.GetAttribute(xmlfileattr.name));
            p.TaxNumber = (reader.GetAttribute(xmlfileattr.TaxNr));
            p.UId = (reader.GetAttribute(xmlfileattr.UId));
            p.ContactPartner = (reader.GetAttribute(xmlfileattr.Contact));

            if (reader.GetAttribute(xmlfileattr.Group) != null)
            {
                AddressGroup ag = DataContainer.Instance.AddressGroups.GetItemById(reader.GetAttribute(xmlfileattr.Group));
                ag.Items.Add(p);
            }

            if (reader.ReadToDescendant(xmlfiletag.AddressAttr))
                do
                {
                    string type = reader.GetAttribute(xmlfileattr.AddressAttrID);
                    string id = "";
                    if (type == "Adresse")
                    {
                        id = reader.GetAttribute(xmlfileattr.ID);
                        Address adr = DataContainer.Instance.Addresses.GetItemById(id);

                        if (adr != null)
                        {
                            p.Addresses.Add(adr);
                        }
                    }
                    else if (type == "Tel")
                    {
                        Telefon tel = new Telefon();
                        tel.Number = reader.GetAttribute(xmlfileattr.Value);
                        if (reader.GetAttribute(xmlfileattr.Option) != null)
                            tel.TelUsage = (TelUsage)Convert.ToInt32(reader.GetAttribute(xmlfileattr.Option), _fileCulture);
                        else
                            tel.TelUsage = TelUsage.Geschaeftlich;
                        p.Telephones.Add(tel);
                    }
                    else if (type == "Fax")
                    {
                        Telefon tel = new Telefon();
                        tel.Number = reader.GetAttribute(xmlfileattr.Value);
                        if (reader.GetAttribute(xmlfileattr.Option) != null)
                            tel.TelUsage = (TelUsage)Convert.ToInt32(reader.GetAttribute(xmlfileattr.Option), _fileCulture);
                        else
                            tel.TelUsage = TelUsage.Geschaeftlich;
                        p.FaxNumbers.Add(tel);
                    }
                    else if (type == "Email")
                    {
                        EmailAddress mail = new EmailAddress(p);
                        mail.MailAddress = reader.GetAttribute(xmlfileattr.Value);
                        mail.MailName = (reader.GetAttribute(xmlfileattr.MailName));
                        if (reader.GetAttribute("UsePersonName") != null)
                            mail.PersonNameAsEmailName = Convert.ToBoolean(reader.GetAttribute("UsePersonName"), _fileCulture);

                        p.Emails.Add(mail);
                    }
                    else if (type == "Web")
                    {
                        Website web = new Website();
                        web.Name = reader.GetAttribute(xmlfileattr.name);
                        web.WebsiteAddress = reader.GetAttribute(xmlfileattr.Value);
                        p.Websites.Add(web);
                    }
                    else if (type == "FreiX")
                    {
                        NameValueField nvf = new NameValueField();
                        nvf.Name = (reader.GetAttribute(xmlfileattr.name));
                        nvf.Value = (reader.GetAttribute(xmlfileattr.Value));
                        p.NameValueFields.Add(nvf);
                    }
                    else if (type == "BankAccount")
                    {
                        BankAccount ba = new BankAccount();
                        ba.Name = (reader.GetAttribute(xmlfileattr.name));
                        ba.AccountNumber = (reader.GetAttribute(xmlfileattr.Value));
                        ba.Iban = (reader.GetAttribute(xmlfileattr.iban));
                        id = reader.GetAttribute(xmlfileattr.ID);
                        ba.Bank = DataContainer.Instance.Banks.GetItemById(id);
                        p.BankAccounts.Add(ba);
                    }
                    else if (type == "Img")
                    {
                        Bild img = new Bild();
                        img.ImgPath = (reader.GetAttribute("Scr"));
                        p.Images.Add(img);
                    }
                }
                while (reader.ReadToNextSibling(xmlfiletag.AddressAttr));

            DataContainer.Instance.Organizations.Add(p);
        }

        /// <summary>
        /// Reads the mail server accounts. The stored password is decrypted with DataEncoder.
        /// </summary>
        private static void ReadEmailAccounts(XmlReader reader)
        {
            if (reader.ReadToDescendant(xmlfiletag.EmailAccount))
            {
                do
                {
                    EmailAccount mail = new EmailAccount();
                    mail.FromEmailAddress = (reader.GetAttribute(xmlfileattr.FromEmailAddress));
                    mail.FromName = (reader.GetAttribute(xmlfileattr.FromName));
                    mail.Host = (reader.GetAttribute(xmlfileattr.Host));
                    mail.Name = (reader.GetAttribute(xmlfileattr.name));
                    if (reader.GetAttribute(xmlfileattr.password) != null)
                    {
                        try
                        {
                            // A password that fails to decrypt is logged as a warning and left
                            // unset, and the account is still added.
                            mail.Password = new DataEncoder("<data-encoder-key>").Decrypt(reader.GetAttribute(xmlfileattr.password));
                        }
                        catch (System.Security.Cryptography.CryptographicException ex)
                        {
                            __logger.Warn("Das Passwort konnte nicht entschlüsselt werden", ex);
                        }
                    }
                    if (reader.GetAttribute(xmlfileattr.Port) != null)
                        mail.Port = Convert.ToInt32(reader.GetAttribute(xmlfileattr.Port), _fileCulture);
                    mail.ReplyToEmailAddress = (reader.GetAttribute(xmlfileattr.ReplyToEmailAddress));
                    if (reader.GetAttribute(xmlfileattr.SendAcknowledgment) != null)
                        mail.SendAcknowledgment = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.SendAcknowledgment), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.Timeout) != null)
                        mail.Timeout = Convert.ToInt32(reader.GetAttribute(xmlfileattr.Timeout), _fileCulture);
                    if (reader.GetAttribute(xmlfileattr.UseCredentials) != null)
                        mail.UseCredentials = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.UseCredentials), _fileCulture);
                    mail.UserName = (reader.GetAttribute(xmlfileattr.UserName));
                    if (reader.GetAttribute(xmlfileattr.UseSSL) != null)
                        mail.UseSsl = Convert.ToBoolean(reader.GetAttribute(xmlfileattr.UseSSL), _fileCulture);

                    DataContainer.Instance.EmailAccounts.Add(mail);
                }
                while (reader.ReadToNextSibling(xmlfiletag.EmailAccount));
            }
        }

        #endregion read feiertag + ferientermine + adressen + mailaccounts

        #region read google account + tagesinfotipps

        /// <summary>
        /// Reads each Jubilaeum element of this list through ReadAnniversaries; persons it names
        /// must be loaded already.
        /// </summary>
        private void ReadAnniversaryList(XmlReader reader)
        {
            if (reader.ReadToDescendant("Jubilaeum"))
            {
                do
                {
                    ReadAnniversaries(reader);
                }
                while (reader.ReadToNextSibling("Jubilaeum"));
            }
        }

        /// <summary>
        /// Reads the GoogleAccount sync settings; elements without a name are skipped.
        /// </summary>
        private void ReadGoogleAccounts(XmlReader reader)
        {
            if (reader.ReadToDescendant("g"))
            {
                do
                {
                    string name = reader.GetAttribute(xmlfileattr.name);
                    if (!string.IsNullOrEmpty(name))
                    {
                        GoogleAccount p = new GoogleAccount();
                        p.Name = name;

                        if (reader.GetAttribute("readonly") != null)
                        {
                            // The numbers and booleans in this list use Convert without the file
                            // culture.
                            p.ReadOnly = Convert.ToBoolean(reader.GetAttribute("readonly"));
                        }
                        if (reader.GetAttribute("AutoSync") != null)
                            p.AutoSync = Convert.ToBoolean(reader.GetAttribute("AutoSync"));
                        if (reader.GetAttribute("SaveAfterSync") != null)
                            p.SaveAfterSync = Convert.ToBoolean(reader.GetAttribute("SaveAfterSync"));
                        if (reader.GetAttribute("SyncRepeatHours") != null)
                            p.SyncRepeatHours = Convert.ToInt32(reader.GetAttribute("SyncRepeatHours"));
                        if (reader.GetAttribute("SyncPastMonths") != null)
                            p.SyncPastMonths = Convert.ToInt32(reader.GetAttribute("SyncPastMonths"));
                        if (reader.GetAttribute("SyncNextMonths") != null)
                            p.SyncNextMonths = Convert.ToInt32(reader.GetAttribute("SyncNextMonths"));

                        if (reader.GetAttribute("SyncImportTermine") != null)
                            p.SyncImportTermine = Convert.ToBoolean(reader.GetAttribute("SyncImportTermine"));
                        if (reader.GetAttribute("SyncImportUpdate") != null)
                            p.SyncImportUpdate = Convert.ToBoolean(reader.GetAttribute("SyncImportUpdate"));
                        if (reader.GetAttribute("SyncImportRules") != null)
                            p.SyncImportRules = Convert.ToBoolean(reader.GetAttribute("SyncImportRules"));
                        if (reader.GetAttribute("SyncImportColors") != null)
                            p.SyncImportUsedColors = Convert.ToBoolean(reader.GetAttribute("SyncImportColors"));
                        if (reader.GetAttribute("SyncImportAllColors") != null)
                            p.SyncImportAllColors = Convert.ToBoolean(reader.GetAttribute("SyncImportAllColors"));
                        if (reader.GetAttribute("SyncDeleteCancelledEvents") != null)
                            p.SyncDeleteCancelledEvents = Convert.ToBoolean(reader.GetAttribute("SyncDeleteCancelledEvents"));
                        if (reader.GetAttribute("SyncDeleteEventsInGoogle") != null)
                            p.SyncDeleteEventsInGoogle = Convert.ToBoolean(reader.GetAttribute("SyncDeleteEventsInGoogle"));

                        if (reader.GetAttribute("SyncExportTermine") != null)
                            p.SyncExportTermine = Convert.ToBoolean(reader.GetAttribute("SyncExportTermine"));
                        if (reader.GetAttribute("SyncExportUpdate") != null)
                            p.SyncExportUpdate = Convert.ToBoolean(reader.GetAttribute("SyncExportUpdate"));
                        // TimeZone is stored as an IANA time zone name.
                        if (reader.GetAttribute("TimeZone") != null)
                            p.IanaTimeZoneName = reader.GetAttribute("TimeZone");

                        DataContainer.Instance.GoogleAccounts.Add(p);
                    }
                }
                while (reader.ReadToNextSibling("g"));
            }
        }

        /// <summary>
        /// Reads the online sync accounts, one z element each; every flag is optional.
        /// </summary>
        private void ReadZplOnlineAccounts(XmlReader reader)
        {
            if (reader.ReadToDescendant("z"))
            {
                do
                {
                    ZplOnlineAccount a = new ZplOnlineAccount();
                    a.UserName = reader.GetAttribute("UserName");
                    // Pwd is stored as read, without decryption.
                    a.Password = reader.GetAttribute("Pwd");
                    if (reader.GetAttribute("AutoSync") != null)
                        a.AutoSync = Convert.ToBoolean(reader.GetAttribute("AutoSync"));
                    if (reader.GetAttribute("AutoSave") != null)
                        a.AutoSave = Convert.ToBoolean(reader.GetAttribute("AutoSave"));
                    if (reader.GetAttribute("SyncHours") != null)
                        a.SyncRepeatHours = Convert.ToInt32(reader.GetAttribute("SyncHours"));
                    if (reader.GetAttribute("LastMonths") != null)
                        a.LastMonths = Convert.ToInt32(reader.GetAttribute("LastMonths"));
                    if (reader.GetAttribute("NextMonths") != null)
                        a.NextMonths = Convert.ToInt32(reader.GetAttribute("NextMonths"));

                    if (reader.GetAttribute("ImportFarben") != null)
                        a.ImportFarben = Convert.ToBoolean(reader.GetAttribute("ImportFarben"));
                    if (reader.GetAttribute("ImportUpdateFarben") != null)
                        a.ImportUpdateFarben = Convert.ToBoolean(reader.GetAttribute("ImportUpdateFarben"));
                    if (reader.GetAttribute("DeleteFarben") != null)
                        a.DeleteFarben = Convert.ToBoolean(reader.GetAttribute("DeleteFarben"));
                    if (reader.GetAttribute("ImportKategorien") != null)
                        a.ImportKategorien = Convert.ToBoolean(reader.GetAttribute("ImportKategorien"));
                    if (reader.GetAttribute("ImportUpdateKategorien") != null)
                        a.ImportUpdateKategorien = Convert.ToBoolean(reader.GetAttribute("ImportUpdateKategorien"));
                    if (reader.GetAttribute("DeleteKategorien") != null)
                        a.DeleteKategorien = Convert.ToBoolean(reader.GetAttribute("DeleteKategorien"));
                    if (reader.GetAttribute("ImportTermine") != null)
                        a.ImportTermine = Convert.ToBoolean(reader.GetAttribute("ImportTermine"));
                    if (reader.GetAttribute("ImportUpdateTermine") != null)
                        a.ImportUpdateTermine = Convert.ToBoolean(reader.GetAttribute("ImportUpdateTermine"));
                    if (reader.GetAttribute("DeleteTermine") != null)
                        a.DeleteTermine = Convert.ToBoolean(reader.GetAttribute("DeleteTermine"));
                    if (reader.GetAttribute("ImportTagesfarben") != null)
                        a.ImportTagesfarben = Convert.ToBoolean(reader.GetAttribute("ImportTagesfarben"));
                    if (reader.GetAttribute("ImportUpdateTagesfarben") != null)
                        a.ImportUpdateTagesfarben = Convert.ToBoolean(reader.GetAttribute("ImportUpdateTagesfarben"));
                    if (reader.GetAttribute("ImportTagesinfos") != null)
                        a.ImportTagesinfos = Convert.ToBoolean(reader.GetAttribute("ImportTagesinfos"));

                    if (reader.GetAttribute("ExportFarben") != null)
                        a.ExportFarben = Convert.ToBoolean(reader.GetAttribute("ExportFarben"));
                    if (reader.GetAttribute("ExportUpdateFarben") != null)
                        a.ExportUpdateFarben = Convert.ToBoolean(reader.GetAttribute("ExportUpdateFarben"));
                    if (reader.GetAttribute("ExportDeleteFarben") != null)
                        a.ExportDeleteFarben = Convert.ToBoolean(reader.GetAttribute("ExportDeleteFarben"));
                    if (reader.GetAttribute("ExportKategorien") != null)
                        a.ExportKategorien = Convert.ToBoolean(reader.GetAttribute("ExportKategorien"));
                    if (reader.GetAttribute("ExportUpdateKategorien") != null)
                        a.ExportUpdateKategorien = Convert.ToBoolean(reader.GetAttribute("ExportUpdateKategorien"));
                    if (reader.GetAttribute("ExportDeleteKategorien") != null)
                        a.ExportDeleteKategorien = Convert.ToBoolean(reader.GetAttribute("ExportDeleteKategorien"));
                    if (reader.GetAttribute("ExportTermine") != null)
                        a.ExportTermine = Convert.ToBoolean(reader.GetAttribute("ExportTermine"));
                    if (reader.GetAttribute("ExportUpdateTermine") != null)
                        a.ExportUpdateTermine = Convert.ToBoolean(reader.GetAttribute("ExportUpdateTermine"));
                    if (reader.GetAttribute("ExportDeleteTermine") != null)
                        a.ExportDeleteTermine = Convert.ToBoolean(reader.GetAttribute("ExportDeleteTermine"));
                    if (reader.GetAttribute("ExportTagesfarben") != null)
                        a.ExportTagesfarben = Convert.ToBoolean(reader.GetAttribute("ExportTagesfarben"));
                    if (reader.GetAttribute("ExportUpdateTagesfarben") != null)
                        a.ExportUpdateTagesfarben = Convert.ToBoolean(reader.GetAttribute("ExportUpdateTagesfarben"));
                    if (reader.GetAttribute("ExportTagesinfos") != null)
                        a.ExportTagesinfos = Convert.ToBoolean(reader.GetAttribute("ExportTagesinfos"));

                    DataContainer.Instance.ZplOnlineAccounts.Add(a);
                }
                while (reader.ReadToNextSibling("z"));
            }
        }

        #endregion read google account + tagesinfotipps

        #region read WorkingTypes and DocumentTypes and FieldTypes

        /// <summary>
        /// Reads the content types with their field definitions. Parent types are linked after the
        /// whole list through _ctParentItems.
        /// </summary>
        private void ReadContentTypes(XmlReader reader)
        {

            ClearHierarchyList();

            if (reader.ReadToDescendant("ct"))
            {
                do
                {
                    var ct = new ContentType();

                    ct.ID = reader.GetAttribute(xmlfileattr.ID);
                    ct.Name = (reader.GetAttribute(xmlfileattr.name));
                    ct.Description = (reader.GetAttribute(xmlfileattr.description));
                    if (reader.GetAttribute(xmlfileattr.created) != null)
                        ct.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);
                    ct.CreatedBy = (reader.GetAttribute(xmlfileattr.createdby));
                    if (reader.GetAttribute(xmlfileattr.lastmodified) != null)
                        ct.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
                    ct.LastModifiedBy = (reader.GetAttribute(xmlfileattr.lastmodifiedby));

                    if (reader.GetAttribute("isfolder") != null)
                        ct.IsFolderContentType = Convert.ToBoolean(reader.GetAttribute("isfolder"));

                    // The parent may come later in the list, so only the ID pair is stored here.
                    if (reader.GetAttribute("parentid") != null)
                    {
                        string parentid = reader.GetAttribute("parentid");

                        _ctParentItems.Add(new HierarchyItem(ct.ID, parentid));
                    }

                    if (reader.ReadToDescendant("field"))
                    {
                        do
                        {
                            // Type names a FieldType; CreateFieldDefinition makes the matching
                            // definition class. An unknown Type throws.
                            FieldType ft = (FieldType)Enum.Parse(typeof(FieldType), reader.GetAttribute("Type"));
                            BaseFieldType fd = BaseFieldType.CreateFieldDefinition(ft);
                            fd.ID = reader.GetAttribute(xmlfileattr.ID);
                            fd.Name = (reader.GetAttribute(xmlfileattr.name));
                            // A missing req attribute becomes false.
                            fd.Required = Convert.ToBoolean(reader.GetAttribute("req"));
                            if (reader.GetAttribute("orderno") != null)
                                fd.OrderNo = Convert.ToInt32(reader.GetAttribute("orderno"));

                            // The raw Settings string is passed to the field definition to
                            // interpret.
                            fd.SetFieldSettings(reader.GetAttribute("Settings"));

                            ct.FieldDefinitions.Add(fd);
                        }
                        while (reader.ReadToNextSibling("field"));
                    }

                    DataContainer.Instance.ContentTypes.Add(ct);
                }
                while (reader.ReadToNextSibling("ct"));
            }

            // Content type parents are linked once every content type exists.
            foreach (HierarchyItem item in _ctParentItems)
            {
                ContentType sub = DataContainer.Instance.ContentTypes.GetItemById(item.SubItem);
                sub.SuperType = DataContainer.Instance.ContentTypes.GetItemById(item.SuperItem);
            }
        }

        /// <summary>
        /// Reads working types. Their parent is looked up among ContentTypes, not WorkingTypes, and
        /// at once, so ContentTypes must be read first.
        /// </summary>
        private void ReadWorkingTypes(XmlReader reader)
        {

            if (reader.ReadToDescendant("ct"))
            {
                do
                {
                    WorkingType ct = new WorkingType();

                    ct.ID = (reader.GetAttribute(xmlfileattr.ID));
                    ct.Name = (reader.GetAttribute(xmlfileattr.name));
                    ct.Description = (reader.GetAttribute(xmlfileattr.description));
                    if (reader.GetAttribute(xmlfileattr.created) != null)
                        ct.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);
                    ct.CreatedBy = (reader.GetAttribute(xmlfileattr.createdby));
                    if (reader.GetAttribute(xmlfileattr.lastmodified) != null)
                        ct.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
                    ct.LastModifiedBy = (reader.GetAttribute(xmlfileattr.lastmodifiedby));

                    // type and count are required; int.Parse throws on a missing or non-numeric
                    // value.
                    ct.RememberType = int.Parse(reader.GetAttribute("type"));
                    ct.RememberTimeCount = int.Parse(reader.GetAttribute("count"));
                    if (reader.GetAttribute("daysbefore") != null)

                        ct.RememberDaysBefore = int.Parse(reader.GetAttribute("daysbefore"));
                    if (reader.GetAttribute("prottype") != null)

                        ct.CreateProtkollType = int.Parse(reader.GetAttribute("prottype"));
                    if (reader.GetAttribute("manprot") != null)
                        ct.AllowCreateProtokolls = bool.Parse(reader.GetAttribute("manprot"));

                    if (reader.GetAttribute("parentid") != null)
                    {
                        string parentid = reader.GetAttribute("parentid");
                        // Looked up immediately in ContentTypes; an ID not found there leaves the
                        // lookup result as the SuperType.
                        ct.SuperType = DataContainer.Instance.ContentTypes.GetItemById(parentid);
                    }

                    if (reader.ReadToDescendant("field"))
                    {
                        do
                        {
                            FieldType ft = (FieldType)Enum.Parse(typeof(FieldType), reader.GetAttribute("Type"));
                            BaseFieldType fd = BaseFieldType.CreateFieldDefinition(ft);
                            fd.ID = reader.GetAttribute(xmlfileattr.ID);
                            fd.Name = (reader.GetAttribute(xmlfileattr.name));
                            fd.Required = Convert.ToBoolean(reader.GetAttribute("req"));
                            if (reader.GetAttribute("orderno") != null)
                                fd.OrderNo = Convert.ToInt32(reader.GetAttribute("orderno"));

                            fd.SetFieldSettings(reader.GetAttribute("Settings"));

                            ct.FieldDefinitions.Add(fd);
                        }
                        while (reader.ReadToNextSibling("field"));
                    }

                    DataContainer.Instance.WorkingTypes.Add(ct);
                }
                while (reader.ReadToNextSibling("ct"));
            }
        }

        /// <summary>
        /// Reads document types with their field definitions. The parent is looked up in
        /// ContentTypes at once.
        /// </summary>
        private void ReadDocumentTypes(XmlReader reader)
        {
            if (reader.ReadToDescendant("ct"))
            {
                do
                {
                    DocumentType ct = new DocumentType();

                    ct.ID = (reader.GetAttribute(xmlfileattr.ID));
                    ct.Name = (reader.GetAttribute(xmlfileattr.name));
                    ct.Description = (reader.GetAttribute(xmlfileattr.description));
                    if (reader.GetAttribute(xmlfileattr.created) != null)
                        ct.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);
                    ct.CreatedBy = (reader.GetAttribute(xmlfileattr.createdby));
                    if (reader.GetAttribute(xmlfileattr.lastmodified) != null)
                        ct.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
                    ct.LastModifiedBy = (reader.GetAttribute(xmlfileattr.lastmodifiedby));

                    if (reader.GetAttribute("parentid") != null)
                    {
                        string parentid = reader.GetAttribute("parentid");
                        ct.SuperType = DataContainer.Instance.ContentTypes.GetItemById(parentid);
                    }

                    if (reader.ReadToDescendant("field"))
                    {
                        do
                        {
                            FieldType ft = (FieldType)Enum.Parse(typeof(FieldType), reader.GetAttribute("Type"));
                            BaseFieldType fd = BaseFieldType.CreateFieldDefinition(ft);
                            fd.ID = reader.GetAttribute(xmlfileattr.ID);
                            fd.Name = (reader.GetAttribute(xmlfileattr.name));
                            fd.Required = Convert.ToBoolean(reader.GetAttribute("req"));
                            if (reader.GetAttribute("orderno") != null)
                                fd.OrderNo = Convert.ToInt32(reader.GetAttribute("orderno"));

                            fd.SetFieldSettings(reader.GetAttribute("Settings"));

                            ct.FieldDefinitions.Add(fd);
                        }
                        while (reader.ReadToNextSibling("field"));
                    }

                    DataContainer.Instance.DocumentTypes.Add(ct);
                }
                while (reader.ReadToNextSibling("ct"));
            }
        }

        /// <summary>
        /// Reads Wartungs objects with their field values, documents and images. Parent objects are
        /// linked after the whole list.
        /// </summary>
        private void ReadWartungsObjekte(XmlReader reader)
        {
            if (reader.ReadToDescendant("obj"))
            {
                do
                {
                    var w = new WartungsObject();

                    w.ID = reader.GetAttribute(xmlfileattr.ID);
                    w.Name = (reader.GetAttribute(xmlfileattr.name));
                    w.Description = (reader.GetAttribute(xmlfileattr.description));
                    if (reader.GetAttribute(xmlfileattr.Start) != null)
                        w.StartDate = ReadDateTimeValue(reader, xmlfileattr.Start, true);
                    if (reader.GetAttribute(xmlfileattr.End) != null)
                        w.EndDate = ReadDateTimeValue(reader, xmlfileattr.End, true);

                    if (reader.GetAttribute(xmlfileattr.Farbe) != null)
                        w.Farbe = DataContainer.Instance.Farben.GetItemById(reader.GetAttribute(xmlfileattr.Farbe));
                    if (reader.GetAttribute(xmlfileattr.Kategorie) != null)
                        w.Kategorie = DataContainer.Instance.Kategorien.GetItemById(reader.GetAttribute(xmlfileattr.Kategorie));
                    if (reader.GetAttribute(xmlfileattr.Link) != null)
                        w.Link = DataContainer.Instance.Links.GetItemById(reader.GetAttribute(xmlfileattr.Link));

                    if (reader.GetAttribute(xmlfileattr.created) != null)
                        w.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);
                    w.CreatedBy = (reader.GetAttribute(xmlfileattr.createdby));
                    if (reader.GetAttribute(xmlfileattr.lastmodified) != null)
                        w.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
                    w.LastModifiedBy = (reader.GetAttribute(xmlfileattr.lastmodifiedby));

                    // The content type must already be loaded; without it, field items below are
                    // skipped.
                    if (reader.GetAttribute("ctid") != null)
                        w.ContentType = DataContainer.Instance.ContentTypes.GetItemById(reader.GetAttribute("ctid"));

                    // The parent may come later, so only the ID pair goes into _objParentItems.
                    if (reader.GetAttribute("parentid") != null)
                    {
                        string parentid = reader.GetAttribute("parentid");
                        _objParentItems.Add(new HierarchyItem(w.ID, parentid));
                    }

                    if (reader.ReadToDescendant("Item"))
                    {
                        do
                        {
                            string type = reader.GetAttribute("ItemType");

                            // Field items are read only when the object has a content type. The
                            // field's definition is found by TypeId among that type's definitions.
                            if (type == "field" && w.ContentType != null)
                            {
                                string typeId = reader.GetAttribute("TypeId");
                                BaseFieldType ft = w.ContentType.FieldDefinitions.Find(x => x.ID == typeId);
                                FieldType t = ft.FieldType;

                                // The CalculatorFactory is given the owning object, so each field
                                // is tied to it.
                                BaseField f = BaseField.CreateField(t, new CalculatorFactory(w));
                                f.BaseFieldType = ft;
                                f.Name = (reader.GetAttribute(xmlfileattr.name));
                                // The value string is read with the file culture.
                                f.SetFieldValue(reader.GetAttribute("Value"), _fileCulture);
                                w.Fields.Add(f);
                            }
                            else if (type == "doc")
                            {
                                // Documents take their content type from DocumentTypes. Their own
                                // Field children are read only when that type was found.
                                WartungsDocument doc = new WartungsDocument();
                                doc.FileName = (reader.GetAttribute("src"));
                                doc.Title = (reader.GetAttribute("title"));

                                if (reader.GetAttribute("ctid") != null)
                                    doc.ContentType = DataContainer.Instance.DocumentTypes.GetItemById(reader.GetAttribute("ctid"));

                                if (doc.ContentType != null && reader.ReadToDescendant("Field"))
                                    do
                                    {
                                        string typeId = reader.GetAttribute("TypeId");
                                        BaseFieldType ft = doc.ContentType.FieldDefinitions.Find(x => x.ID == typeId);
                                        FieldType t = ft.FieldType;

                                        BaseField f = BaseField.CreateField(t, new CalculatorFactory(doc));
                                        f.BaseFieldType = ft;
                                        f.Name = (reader.GetAttribute(xmlfileattr.name));
                                        f.SetFieldValue(reader.GetAttribute("Value"), _fileCulture);
                                        doc.Fields.Add(f);
                                    }
                                    while (reader.ReadToNextSibling("Field"));

                                w.Dokumente.Add(doc);
                            }
                            else if (type == "img")
                            {
                                // Images work like documents but go into Bilder.
                                WartungsImage doc = new WartungsImage();
                                doc.FileName = (reader.GetAttribute("src"));
                                doc.Title = (reader.GetAttribute("title"));

                                if (reader.GetAttribute("ctid") != null)
                                    doc.ContentType = DataContainer.Instance.DocumentTypes.GetItemById(reader.GetAttribute("ctid"));

                                if (doc.ContentType != null && reader.ReadToDescendant("Field"))
                                    do
                                    {
                                        string typeId = reader.GetAttribute("TypeId");
                                        BaseFieldType ft = doc.ContentType.FieldDefinitions.Find(x => x.ID == typeId);
                                        FieldType t = ft.FieldType;

                                        BaseField f = BaseField.CreateField(t, new CalculatorFactory(doc));
                                        f.BaseFieldType = ft;
                                        f.Name = (reader.GetAttribute(xmlfileattr.name));
                                        f.SetFieldValue(reader.GetAttribute("Value"), _fileCulture);
                                        doc.Fields.Add(f);
                                    }
                                    while (reader.ReadToNextSibling("Field"));

                                w.Bilder.Add(doc);
                            }
                        }
                        while (reader.ReadToNextSibling("Item"));
                    }

                    DataContainer.Instance.WartungsObjekte.Add(w);
                }
                while (reader.ReadToNextSibling("obj"));
            }

            // Parent objects are linked after all objects in the list are read.
            foreach (HierarchyItem item in _objParentItems)
            {
                WartungsObject sub = DataContainer.Instance.WartungsObjekte.GetItemById(item.SubItem);
                sub.ParentObject = DataContainer.Instance.WartungsObjekte.GetItemById(item.SuperItem);
            }
        }

        /// <summary>
        /// Reads Wartungs protocols. Each one is built for its Wartungs object, filled with fields
        /// and files, and then added both to that object's Protokolle and to the container.
        /// </summary>
        private void ReadWartungsProtokolle(XmlReader reader)
        {
            if (reader.ReadToDescendant("prot"))
            {
                do
                {

                    string woID = "";

                    // A missing wid leaves the ID empty before the lookup.
                    if (reader.GetAttribute("wid") != null)
                    {
                        woID = reader.GetAttribute("wid");
                    }
                    WartungsObject wo = DataContainer.Instance.WartungsObjekte.GetItemById(woID);
                    // The object found for wid is passed to the protocol's constructor.
                    WartungsProtokoll p = new WartungsProtokoll(wo);

                    p.ID = reader.GetAttribute(xmlfileattr.ID);
                    p.ExecutingPerson = (reader.GetAttribute("Person"));
                    p.Protokoll = (reader.GetAttribute(xmlfileattr.description));
                    if (reader.GetAttribute(xmlfileattr.Date) != null)
                        p.ExecutionTime = ReadDateTimeValue(reader, xmlfileattr.Date, true);

                    if (reader.GetAttribute(xmlfileattr.Farbe) != null)
                        p.Farbe = DataContainer.Instance.Farben.GetItemById(reader.GetAttribute(xmlfileattr.Farbe));
                    if (reader.GetAttribute(xmlfileattr.Kategorie) != null)
                        p.Kategorie = DataContainer.Instance.Kategorien.GetItemById(reader.GetAttribute(xmlfileattr.Kategorie));
                    if (reader.GetAttribute(xmlfileattr.Link) != null)
                        p.Link = DataContainer.Instance.Links.GetItemById(reader.GetAttribute(xmlfileattr.Link));

                    if (reader.GetAttribute(xmlfileattr.created) != null)
                        p.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);
                    p.CreatedBy = (reader.GetAttribute(xmlfileattr.createdby));
                    if (reader.GetAttribute(xmlfileattr.lastmodified) != null)
                        p.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
                    p.LastModifiedBy = (reader.GetAttribute(xmlfileattr.lastmodifiedby));

                    // A protocol's content type comes from WorkingTypes, while its documents'
                    // types come from DocumentTypes.
                    if (reader.GetAttribute("ctid") != null)
                        p.ContentType = DataContainer.Instance.WorkingTypes.GetItemById(reader.GetAttribute("ctid"));

                    if (reader.ReadToDescendant("Item"))
                    {
                        do
                        {
                            string type = reader.GetAttribute("ItemType");

                            if (type == "field" && p.ContentType != null)
                            {
                                string typeId = reader.GetAttribute("TypeId");
                                BaseFieldType ft = p.ContentType.FieldDefinitions.Find(x => x.ID == typeId);
                                FieldType t = ft.FieldType;

                                BaseField f = BaseField.CreateField(t, new CalculatorFactory(p));
                                f.BaseFieldType = ft;
                                f.Name = (reader.GetAttribute(xmlfileattr.name));
                                f.SetFieldValue(reader.GetAttribute("Value"), _fileCulture);
                                p.Fields.Add(f);
                            }
                            else if (type == "doc" || type == "img")
                            {
                                // Documents and images share one path through the common
                                // WartungsFile type; the item type picks the concrete class.
                                WartungsFile doc = type == "doc" ? (WartungsFile)new WartungsDocument() : new WartungsImage();
                                doc.FileName = (reader.GetAttribute("src"));
                                doc.Title = (reader.GetAttribute("title"));

                                if (reader.GetAttribute("ctid") != null)
                                    doc.ContentType = DataContainer.Instance.DocumentTypes.GetItemById(reader.GetAttribute("ctid"));

                                if (doc.ContentType != null && reader.ReadToDescendant("Field"))
                                    do
                                    {
                                        string typeId = reader.GetAttribute("TypeId");
                                        BaseFieldType ft = doc.ContentType.FieldDefinitions.Find(x => x.ID == typeId);
                                        FieldType t = ft.FieldType;

                                        BaseField f = BaseField.CreateField(t, new CalculatorFactory(doc));
                                        f.BaseFieldType = ft;
                                        f.Name = (reader.GetAttribute(xmlfileattr.name));
                                        f.SetFieldValue(reader.GetAttribute("Value"), _fileCulture);
                                        doc.Fields.Add(f);
                                    }
                                    while (reader.ReadToNextSibling("Field"));

                                // The file goes into Bilder or Dokumente according to its concrete
                                // type.
                                if (doc is WartungsImage) p.Bilder.Add((WartungsImage)doc); else p.Dokumente.Add((WartungsDocument)doc);
                            }
                        }
                        while (reader.ReadToNextSibling("Item"));
                    }

                    // Called on the object looked up by wid, so that object must exist in the list
                    // read before.
                    wo.Protokolle.Add(p);

                    DataContainer.Instance.Protokolle.Add(p);
                }
                while (reader.ReadToNextSibling("prot"));
            }
        }

        /// <summary>
        /// Reads groups of Wartungs objects. Members are looked up at read time; parent groups are
        /// linked after the list.
        /// </summary>
        private void ReadWartungsGroups(XmlReader reader)
        {
            ClearHierarchyList();

            if (reader.ReadToDescendant("WGroup"))
            {
                do
                {
                    var ag = new WartungsObjectGroup();

                    if (reader.GetAttribute(xmlfileattr.created) != null)
                        ag.Created = ReadDateTimeValue(reader, xmlfileattr.created, true);
                    ag.CreatedBy = reader.GetAttribute(xmlfileattr.createdby);
                    ag.ID = reader.GetAttribute(xmlfileattr.ID);
                    if (reader.GetAttribute(xmlfileattr.lastmodified) != null)
                        ag.LastModified = ReadDateTimeValue(reader, xmlfileattr.lastmodified, true);
                    ag.LastModifiedBy = (reader.GetAttribute(xmlfileattr.lastmodifiedby));
                    ag.Name = (reader.GetAttribute(xmlfileattr.name));

                    var superItem = reader.GetAttribute(xmlfileattr.SuperItem);
                    if (!string.IsNullOrEmpty(superItem))
                        _hierarchyItems.Add(new HierarchyItem(ag.ID, superItem));

                    if (reader.ReadToDescendant(xmlfiletag.item))
                    {
                        do
                        {
                            var itemid = reader.GetAttribute(xmlfileattr.ID);
                            // Members must be Wartungs objects already read.
                            var dbItem = DataContainer.Instance.WartungsObjekte.GetItemById(itemid);
                            ag.Items.Add(dbItem);
                        }
                        while (reader.ReadToNextSibling(xmlfiletag.item));
                    }

                    DataContainer.Instance.WartungsObjectGroups.Add(ag);
                }
                while (reader.ReadToNextSibling("WGroup"));
            }

            // Parent groups are linked after all groups of the list exist.
            foreach (HierarchyItem item in _hierarchyItems)
            {
                WartungsObjectGroup sub = DataContainer.Instance.WartungsObjectGroups.GetItemById(item.SubItem);
                sub.SuperItem = DataContainer.Instance.WartungsObjectGroups.GetItemById(item.SuperItem);
            }
        }

        #endregion read WorkingTypes and DocumentTypes and FieldTypes

        #region helperFunctions

        /// <summary>
        /// Parses "r,g,b" into an opaque Color; for example "255,128,0" gives red 255, green 128,
        /// blue 0. Fewer than three parts or a part outside 0 to 255 throws, and parts after the
        /// third are ignored.
        /// </summary>
        private static Color StringToColor(string value)
        {
            string[] s = value.Split(',');
            int r = 0; int g = 0; int b = 0;
            r = Convert.ToInt32(s[0], _fileCulture);
            g = Convert.ToInt32(s[1], _fileCulture);
            b = Convert.ToInt32(s[2], _fileCulture);

            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Returns null when ReadFarben has not run yet in this read, or when no unnamed colour has
        /// this ID.
        /// </summary>
        private Farbe GetFarbeByIDFromFarbenWithEmptyName(string ID)
        {
            if (_farbenWithEmptyName == null) { return null; }

            return _farbenWithEmptyName.FirstOrDefault(x => x.ID == ID);
        }
        /// <summary>
        /// Both lists are searched; a person is returned over an organization with the same ID, and
        /// null when neither matches.
        /// </summary>
        private static BaseAddressBookItem GetBaseAddressBookItemByID(string id)
        {
            Person p = DataContainer.Instance.Persons.GetItemById(id);
            Organization o = DataContainer.Instance.Organizations.GetItemById(id);

            if (p != null)
                return p;
            else
                return o;
        }


        /// <summary>
        /// Creates each of the four parent lists on first use and empties them after that. List
        /// readers call this first so that pairs from earlier lists are not applied to their items.
        /// </summary>
        private void ClearHierarchyList()
        {
            if (_hierarchyItems == null)
                _hierarchyItems = new List<HierarchyItem>();
            else _hierarchyItems.Clear();

            if (_googleParentItems == null)
                _googleParentItems = new List<HierarchyItem>();
            else _googleParentItems.Clear();

            if (_ctParentItems == null)
                _ctParentItems = new List<HierarchyItem>();
            else _ctParentItems.Clear();

            if (_objParentItems == null)
                _objParentItems = new List<HierarchyItem>();
            else _objParentItems.Clear();

        }

        /// <summary>
        /// Converts timed values to local time only for version-11 files read normally; imports,
        /// other versions and readWithTime false return the parsed value unchanged. A missing
        /// attribute gives DateTime.MinValue.
        /// </summary>
        private DateTime ReadDateTimeValue(XmlReader reader, string attributeName, bool readWithTime)
        {
            if (readWithTime && !_import && ver11)
            {
                return Convert.ToDateTime(reader.GetAttribute(attributeName), _fileCulture).ToLocalTime();
            }
            else
            {
                return Convert.ToDateTime(reader.GetAttribute(attributeName), _fileCulture);
            }
        }

        #endregion helperFunctions
    }
}
