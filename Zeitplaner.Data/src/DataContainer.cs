/*
 * Holds every in-memory data list of the open zpl file in one process-wide instance and moves them
 * to and from disk through ZplFileReader and ZplFileSaver. LoadZplFile first closes the current
 * file by clearing all lists, then reads the file and checks user rights. It then moves day data
 * from the save list into the day dictionary, relinks appointments, tasks and actions to their
 * days, and only then starts the file watcher and the in-use checker. SaveZplFile checks editor
 * rights and the in-use lock, stops the watcher so its own write is not reported, packs day data,
 * writes, releases the in-use mark and restarts the watcher. Timer-driven Google and online syncs
 * run the same checks and report through SyncFinished.
 */
using log4net;
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using Zeitplaner.Business;
using Zeitplaner.Business.Adressen;
using Zeitplaner.Business.CalendarCalc;
using Zeitplaner.Business.DataLists;
using Zeitplaner.Business.InterfaceObjects;
using Zeitplaner.Business.Email;
using Zeitplaner.Business.Security;
using Zeitplaner.Business.Wartung;
using Zeitplaner.Data.Google;
using Zeitplaner.Data.Sync;
using Zeitplaner.Data.ZplFile;

namespace Zeitplaner.Data
{
    /// <summary>
    /// Reached only through Instance, because the constructor is private; _zplFileName,
    /// _zplFileWatcher and _zplFileInUseChecker describe the open file and are reset together in
    /// ClearDataLists.
    /// </summary>
    public sealed class DataContainer
    {
        #region Events

        /// <summary>
        /// Each of the first five events is raised only through its matching public Notify method;
        /// the others are raised by the sync handlers and the file watcher.
        /// </summary>
        public event EventHandler DataChanged;
        public event EventHandler DataSaved;
        public event EventHandler DataCleared;
        public event EventHandler DataSaving;
        public event EventHandler MruFilesChanged;
        /// <summary>
        /// Raised after a timer-triggered sync, carrying the result, whether appointment ids were
        /// fixed and whether the account wants a save afterwards; this class does not save by
        /// itself.
        /// </summary>
        public event EventHandler<SyncEventArgs> SyncFinished;
        public event EventHandler<SyncProgressEventArgs> SyncProgressChanged;
        /// <summary>
        /// Forwarded from the watcher with the watcher as sender, so handlers do not receive this
        /// container.
        /// </summary>
        public event EventHandler ZplFileChangedExternally;

        #endregion

        private static readonly log4net.ILog __logger = LogManager.GetLogger(typeof(DataContainer));
        /// <summary>
        /// The only instance; all members below that use Instance refer to this same object.
        /// </summary>
        public static readonly DataContainer Instance = new DataContainer();

        /// <summary>
        /// Set at the very start of every LoadZplFile call and not reset by ClearDataLists, so it
        /// keeps the requested name even when loading fails and _zplFileName has been emptied.
        /// </summary>
        private string _lastZplFileName;
        /// <summary>
        /// Created lazily by RegisterZplFileWatcher and set to null by ClearDataLists, so a newly
        /// loaded file always gets a fresh watcher.
        /// </summary>
        private ZplFileWatcher _zplFileWatcher;
        /// <summary>
        /// Created only after a successful load; while it is null, CheckZplFileIsInUse returns
        /// false and SetZplFileIsInUse and SetZplFileIsNotInUse do nothing.
        /// </summary>
        private ZplFileInUseChecker _zplFileInUseChecker;

        #region Eigenschaften

        /// <summary>
        /// Separate from Changed: SaveZplFile resets it to false, but nothing in this class sets it
        /// to true.
        /// </summary>
        public bool DataModified { get; set; }

        /// <summary>
        /// Marks the file as in use before flagging the change, so the first edit of a loaded file
        /// claims it for this user; with no file loaded only the flag and the event take effect.
        /// </summary>
        public void NotifyDataChanged()
        {
            SetZplFileIsInUse();
            _changed = true;
            if (DataChanged != null)
            {
                DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Clears the change flag before raising DataSaved, so handlers already see Changed as
        /// false.
        /// </summary>
        public void NotifyDataSaved()
        {
            _changed = false;
            if (DataSaved != null)
            {
                DataSaved(this, EventArgs.Empty);
            }
        }

        public void NotifyDataCleared()
        {
            _changed = false;
            if (DataCleared != null)
            {
                DataCleared(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised by SaveZplFile before the day data is packed, so handlers can still push pending
        /// edits into the lists that are about to be written.
        /// </summary>
        public void NotifyDataSaving()
        {
            if (DataSaving != null)
            {
                DataSaving(this, EventArgs.Empty);
            }
        }

        public void NotifyMruFilesChanged()
        {
            if (MruFilesChanged != null)
            {
                MruFilesChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Only stored here; nothing in this class reads it.
        /// </summary>
        public bool FileOpening { get; set; }

        /// <summary>
        /// Read-only view of _changed, which only NotifyDataChanged sets and NotifyDataSaved and
        /// NotifyDataCleared reset.
        /// </summary>
        public bool Changed
        {
            get { return _changed; }
        }

        public string ZplFileName
        {
            get { return _zplFileName; }
            set { _zplFileName = value; }
        }

        /// <summary>
        /// Set by LoadZplFile only when a non-empty password was given, cleared to null by
        /// ClearDataLists and handed to the saver on every save.
        /// </summary>
        public string ZplFilePwd
        {
            get { return _zplFilePwd; }
            set { _zplFilePwd = value; }
        }

        /// <summary>
        /// A file opened without a password, or with an empty one, counts as unencrypted.
        /// </summary>
        public bool IsEncryptedFile
        {
            get { return !string.IsNullOrEmpty(ZplFilePwd); }
        }

        public string LastZplFileName
        {
            get { return _lastZplFileName; }
            set { _lastZplFileName = value; }
        }

        /// <summary>
        /// Passed to ZplFileReader on every load; the Google sync handler refuses to run below 4.
        /// </summary>
        public int VersionInfo { get; set; }

        public int VersionInfoWp { get; set; }

        public UserAccountList UserAccounts
        {
            get { return _userAccounts; }
        }

        public EditorAccountList EditorAccounts
        {
            get { return _editorAccounts; }
        }

        public ImportRuleList ImportRules
        {
            get { return _importRules; }
        }

        /// <summary>
        /// Live day data keyed by the calendar day number that UnpackDayData computes from each
        /// day's date.
        /// </summary>
        public TagesDatenListe Tage
        {
            get { return _tage; }
        }

        /// <summary>
        /// Transfer list for disk I/O: PackDayDataToDaySaveData fills it before each save or
        /// export, and UnpackDayData empties it after each load.
        /// </summary>
        public TagesDatenSpeicherListe SpeicherTage
        {
            get { return _speichertage; }
        }

        public TerminListe Termine
        {
            get { return _termine; }
        }

        public AufgabenListe Aufgaben
        {
            get { return _aufgaben; }
        }

        /// <summary>
        /// Emptied on close but not filled anywhere in this class; GetOpenAufgabenAtDate filters
        /// this list.
        /// </summary>
        public IList<Aufgabe> OpenAufgaben
        {
            get { return _openAufgaben; }
        }

        public AktionsListe Aktionen
        {
            get { return _aktionen; }
        }

        public ToDoListe ToDos
        {
            get { return _todos; }
        }

        public NotizListe Notizen
        {
            get { return _notizen; }
        }

        public FarbListe Farben
        {
            get { return _farben; }
        }

        public KategorieListe Kategorien
        {
            get { return _kategorien; }
        }

        public LinkListe Links
        {
            get { return _links; }
        }

        public FeiertagsListe Feiertage
        {
            get { return _feiertage; }
        }

        public SpecialDayList SpecialDays
        {
            get { return _specialDays; }
        }

        public FerienterminListe Ferientermine
        {
            get { return _ferien; }
        }

        public MusikDateiListe MusikDateien
        {
            get { return _musikdateien; }
        }

        public FortschreibungsListe Fortschreibungen
        {
            get { return _fortschreibungen; }
        }

        public WochenFortSchemaListe WochenFortSchemata
        {
            get { return _wochenFortSchemata; }
        }

        public AddressList Addresses
        {
            get { return _addresses; }
        }

        public PersonList Persons
        {
            get { return _persons; }
        }

        public OrganizationList Organizations
        {
            get { return _organizations; }
        }

        public AddressGroupList AddressGroups
        {
            get { return _addressGroups; }
        }

        public EmailAccountList EmailAccounts
        {
            get { return _emailAccounts; }
        }

        public BankListe Banks
        {
            get { return _banks; }
        }

        public AnniversaryList Anniversaries
        {
            get { return _anniversaries; }
        }

        public NamenstagsJahresListe Namenstage
        {
            get { return _namenstage; }
        }

        public LocationProfileList LocationProfiles
        {
            get { return _locationProfiles; }
        }

        /// <summary>
        /// Not emptied by ClearDataLists, so the recent-files list survives closing and reopening
        /// files.
        /// </summary>
        public List<string> MruFiles
        {
            get { return _mruFiles; }
        }

        public List<string> MessengerNames
        {
            get { return _messengerNames; }
        }

        public ContentTypeList ContentTypes
        {
            get { return _contentTypes; }
        }

        public ContentTypeList WorkingTypes
        {
            get { return _workingTypes; }
        }

        public ContentTypeList DocumentTypes
        {
            get { return _documentTypes; }
        }

        public WartungsObjektListe WartungsObjekte
        {
            get { return _wartungsObjekte; }
        }

        public WartungsObjectGroupList WartungsObjectGroups
        {
            get { return _wartungsObjectGroups; }
        }

        public ProtokollListe Protokolle
        {
            get { return _protokolle; }
        }

        public GoogleAccountListe GoogleAccounts
        {
            get { return _googleAccounts; }
        }

        public ZplOnlineAccountListe ZplOnlineAccounts
        {
            get { return _zplOnlineAccounts; }
        }

        public TagesfarbenValueGroupList TagesfarbenValueGroups
        {
            get { return _tagesfarbenValueGroups; }
        }

        #endregion

        #region Felder

        /// <summary>
        /// Backing field of Changed; starts false for an empty container.
        /// </summary>
        private bool _changed = false;

        private UserAccountList _userAccounts = new UserAccountList();
        private EditorAccountList _editorAccounts = new EditorAccountList();
        private ImportRuleList _importRules = new ImportRuleList();
        private TerminListe _termine = new TerminListe();
        private AufgabenListe _aufgaben = new AufgabenListe();
        private List<Aufgabe> _openAufgaben = new List<Aufgabe>();
        private AktionsListe _aktionen = new AktionsListe();
        private ToDoListe _todos = new ToDoListe();
        private NotizListe _notizen = new NotizListe();
        private FarbListe _farben = new FarbListe();
        private KategorieListe _kategorien = new KategorieListe();
        private LinkListe _links = new LinkListe();
        private FeiertagsListe _feiertage = new FeiertagsListe();
        private SpecialDayList _specialDays = new SpecialDayList();
        private FerienterminListe _ferien = new FerienterminListe();
        private TagesDatenListe _tage = new TagesDatenListe();

        private MusikDateiListe _musikdateien = new MusikDateiListe();

        private FortschreibungsListe _fortschreibungen = new FortschreibungsListe();
        private WochenFortSchemaListe _wochenFortSchemata = new WochenFortSchemaListe();

        private PersonList _persons = new PersonList();
        private OrganizationList _organizations = new OrganizationList();
        private AddressList _addresses = new AddressList();
        private AddressGroupList _addressGroups = new AddressGroupList();
        private EmailAccountList _emailAccounts = new EmailAccountList();
        private BankListe _banks = new BankListe();
        private AnniversaryList _anniversaries = new AnniversaryList();

        private WartungsObjektListe _wartungsObjekte = new WartungsObjektListe();
        private WartungsObjectGroupList _wartungsObjectGroups = new WartungsObjectGroupList();
        private ContentTypeList _contentTypes = new ContentTypeList();
        private ContentTypeList _workingTypes = new ContentTypeList();
        private ContentTypeList _documentTypes = new ContentTypeList();

        private ProtokollListe _protokolle = new ProtokollListe();

        private TagesDatenSpeicherListe _speichertage = new TagesDatenSpeicherListe(); // Dient nur zum Speichern und Laden der Tagesdaten

        /// <summary>
        /// An empty name means no file is open; the parameterless SaveZplFile throws
        /// ArgumentException in that state.
        /// </summary>
        private string _zplFileName = "";
        /// <summary>
        /// Null stands for an unencrypted file; see IsEncryptedFile.
        /// </summary>
        private string _zplFilePwd = null;

        /// <summary>
        /// Kept between saves: the overloads with a flag overwrite it, and the parameterless
        /// SaveZplFile reuses the last value, false at start.
        /// </summary>
        private bool _saveFormattedXml = false;

        private GoogleAccountListe _googleAccounts = new GoogleAccountListe();
        private ZplOnlineAccountListe _zplOnlineAccounts = new ZplOnlineAccountListe();

        /// <summary>
        /// One lock per sync service: two timer ticks for online accounts never sync at the same
        /// time, but an online and a Google sync can overlap.
        /// </summary>
        private object _zplOnlineLockObj = new object();
        private object _googleLockObj = new object();

        private TagesfarbenValueGroupList _tagesfarbenValueGroups = new TagesfarbenValueGroupList();

        private NamenstagsJahresListe _namenstage = new NamenstagsJahresListe();
        private LocationProfileList _locationProfiles = new LocationProfileList();

        /// <summary>
        /// Only exposed through MruFiles; changes are announced by callers through
        /// NotifyMruFilesChanged.
        /// </summary>
        private List<string> _mruFiles = new List<string>();

        private List<string> _messengerNames = new List<string>();

        #endregion

        #region kontruktor

        /// <summary>
        /// Wires the list events once for the lifetime of the single instance; the list objects are
        /// never replaced, only emptied, so these subscriptions stay valid across file loads.
        /// </summary>
        private DataContainer()
        {
            _tage.TagesFarbenChanged += _tage_TagesFarbenChanged;

            _googleAccounts.SyncTimerElapsed += _googleAccounts_SyncTimerElapsed;
            _zplOnlineAccounts.SyncTimerElapsed += _zplOnlineAccounts_SyncTimerElapsed;
        }

        /// <summary>
        /// Must be set before the first online sync tick, because every tick builds a new
        /// ZplOnlineSync from this value.
        /// </summary>
        public string ZplOnlineWebApiBaseAddress { get; set; }

        /// <summary>
        /// Called by an online account's sync timer; the account is the sender. It refuses to run
        /// without write rights or while another editor holds the file, and it only logs in those
        /// cases. Any sender that is not a ZplOnlineAccount is ignored.
        /// </summary>
        void _zplOnlineAccounts_SyncTimerElapsed(object sender, EventArgs e)
        {
            if (!Instance.CheckEditorAccounts())
            {
                __logger.Warn("Keine Synchronisierung mit Zeitplaner Online möglich, da Sie keine Änderungen an dieser Datei vornehmen dürfen");
                return;
            }

            if (Instance.CheckZplFileIsInUse())
            {
                string editor = Instance.GetCurrentZplFileEditor();
                __logger.WarnFormat("Keine Synchronisation mit Zeitplaner Online möglich, da die Datei durch {0} zur Bearbeitung gesperrt ist.", editor);
                return;
            }

            ZplOnlineAccount account = sender as ZplOnlineAccount;
            if (account != null)
            {
                // Appointment ids are checked and fixed before syncing; whether anything changed
                // is reported in SyncEventArgs so the subscriber knows the data differs from the
                // file.
                bool idsChanged = Termine.CheckAndFixAllTerminIds();

                ZplOnlineSync sync = new ZplOnlineSync(ZplOnlineWebApiBaseAddress);
                var result = CalendarSyncResultState.Default;
                // Progress is forwarded only while this sync runs; the handler is removed again
                // right after DoSynchronisation returns.
                lock (_zplOnlineLockObj)
                {
                    sync.SyncProgressChanged += OnlineCalendarSyncProgressChanged;
                    result = sync.DoSynchronisation(account);
                    sync.SyncProgressChanged -= OnlineCalendarSyncProgressChanged;
                }
                // AutoSave of the account tells the subscriber whether to save; the sync result
                // and the id flag travel with it.
                if (SyncFinished != null)
                {
                    SyncFinished(this, new SyncEventArgs(result, idsChanged, account.AutoSave));
                }
            }
        }

        /// <summary>
        /// Same sequence as the online handler, with a license check in front and a GoogleSyncData
        /// built from the account; the save hint comes from syncData.SaveAfterSync rather than from
        /// the account.
        /// </summary>
        void _googleAccounts_SyncTimerElapsed(object sender, EventArgs e)
        {
            // Google-Synchronisierung nur mit der Lizenz "Extra mit Google Sync" (VersionInfo 4 und höher)
            if (Instance.VersionInfo < 4)
            {
                __logger.Warn("Keine Synchronisierung mit Google möglich, da die Lizenz sie nicht enthält");
                return;
            }

            if (!Instance.CheckEditorAccounts())
            {
                __logger.Warn("Keine Synchronisierung mit Google möglich, da Sie keine Änderungen an dieser Datei vornehmen dürfen");
                return;
            }

            if (Instance.CheckZplFileIsInUse())
            {
                string editor = Instance.GetCurrentZplFileEditor();
                __logger.WarnFormat("Keine Synchronisation mit Google möglich, da die Datei durch {0} zur Bearbeitung gesperrt ist.", editor);
                return;
            }

            GoogleAccount account = sender as GoogleAccount;
            if (account != null)
            {
                // As in the online handler, ids are fixed first and the outcome is passed on in
                // SyncEventArgs.
                bool idsChanged = Termine.CheckAndFixAllTerminIds();

                GoogleSync sync = new GoogleSync(false);
                GoogleSyncData syncData = GoogleSyncData.Create(account);
                var result = CalendarSyncResultState.Default;
                lock (_googleLockObj)
                {
                    sync.SyncProgressChanged += OnlineCalendarSyncProgressChanged;
                    result = sync.DoSynchronisation(syncData);
                    sync.SyncProgressChanged -= OnlineCalendarSyncProgressChanged;
                }
                if (SyncFinished != null)
                {
                    SyncFinished(this, new SyncEventArgs(result, idsChanged, syncData.SaveAfterSync));
                }
            }
        }


        /// <summary>
        /// Relays progress from either sync type with the sync object as sender, not this
        /// container.
        /// </summary>
        private void OnlineCalendarSyncProgressChanged(object sender, SyncProgressEventArgs e)
        {
            if (SyncProgressChanged != null)
            {
                SyncProgressChanged(sender, e);
            }
        }

        /// <summary>
        /// Any change to a day's colours counts as a data change, so it also marks the file as in
        /// use and raises DataChanged.
        /// </summary>
        void _tage_TagesFarbenChanged(object sender, TagesFarbEventArgs e)
        {
            this.NotifyDataChanged();
        }

        #endregion

        /// <summary>
        /// The name is stored before any check runs, so it becomes the current file name even if
        /// the save below throws.
        /// </summary>
        public void SaveZplFile(string fileName, bool saveFormattedXml)
        {
            _zplFileName = fileName;
            _saveFormattedXml = saveFormattedXml;
            SaveZplFile();
        }

        /// <summary>
        /// Keeps the current file name and only changes the formatting flag used by the save.
        /// </summary>
        public void SaveZplFile(bool saveFormattedXml)
        {
            _saveFormattedXml = saveFormattedXml;
            SaveZplFile();
        }

        /// <summary>
        /// Checks come first: without write rights InvalidEditorAccountException is thrown; when
        /// another editor holds the file, ZplFileIsInUseException is thrown. Nothing has been
        /// written at that point.
        /// </summary>
        public void SaveZplFile()
        {
            if (!CheckEditorAccounts())
            {
                throw new InvalidEditorAccountException("Sie besitzen keine Berechtigung, diese Datei zu bearbeiten. Bitte kontaktieren Sie den Besitzer dieser Datei.");
            }
            else if (CheckZplFileIsInUse())
            {
                // Safe to use the field directly here, because CheckZplFileIsInUse only returns
                // true when the checker exists.
                string editor = _zplFileInUseChecker.CurrentEditor;
                throw new ZplFileIsInUseException(string.Format("Diese Datei wird zur Zeit von {0} bearbeitet. \nSie können momentan keine Änderungen vornehmen. Ihre Datei wird automatisch aktualisiert, wenn {0} seine Änderungen speichert.\nDanach können Sie diese Datei wieder bearbeiten.", editor));
            }
            // The watcher is stopped before writing so this program's own write is not reported as
            // an external change; it is registered again at the end.
            StopZplFileWatcher();
            if (!string.IsNullOrEmpty(_zplFileName))
            {
                this.NotifyDataSaving();
                //Change: Tagesdaten in speichertage übergeben
                this.PackDayDataToDaySaveData();
                ZplFileSaver fileSaver = new ZplFileSaver(_zplFileName, _saveFormattedXml);
                // ZplFilePwd is null for unencrypted files; the saver receives it unchanged.
                fileSaver.Save(ZplFilePwd);
                DataContainer.Instance.DataModified = false;
                this.NotifyDataSaved();
            }
            else
            {
                throw new ArgumentException("Beim Speichern muss ein Dateiname ausgewählt sein. Bitte wählen Sie Speichern unter.");
            }
            // Releasing the in-use mark after a successful save lets other users edit the file
            // again until the next change here calls SetZplFileIsInUse.
            SetZplFileIsNotInUse();
            RegisterZplFileWatcher();
        }

        /// <summary>
        /// Writes a copy with the given export settings. An empty name, or the name of the open
        /// file, does nothing, so an export never overwrites the open file. There is no rights
        /// check, no watcher handling and no event, and no password is passed to the saver.
        /// </summary>
        public void ExportZplFile(string fileName, bool saveFormattedXml, ExportSettings exportSettings)
        {
            if (!string.IsNullOrEmpty(fileName) && fileName != _zplFileName)
            {
                //Change: Tagesdaten in speichertage übergeben
                this.PackDayDataToDaySaveData();
                ZplFileSaver fileSaver = new ZplFileSaver(fileName, saveFormattedXml, exportSettings);
                fileSaver.Save();
            }
        }

        public bool CheckEditorAccounts()
        {
            if (!Instance.EditorAccounts.Enabled) return true;
            else
            {

                if (Instance.EditorAccounts.Options < 2)
                {

                    string userLogin = Environment.UserDomainName + "\\" + Environment.UserName;

                    foreach (EditorAccount account in Instance.EditorAccounts)
                    {
                        if (account.Login.ToLower() == userLogin.ToLower())
                        {
                            if (account.IsAdmin || account.WriteEnabled)
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                }
                else return true;
            }
        }

        /// <summary>
        /// The order matters. The old file is closed first, which clears _zplFileName, so the name
        /// is set again afterwards. Day data must be unpacked before the links are rebuilt, because
        /// they are entered into Tage. Every failure closes the file again, clearing all lists and
        /// sending DataCleared only when sendNotification is true, and rethrows. Only XmlException
        /// is wrapped, in XmlFileReaderException. Watcher and in-use checker are created only after
        /// a read without exception. The return value is whatever the reader's Read reports.
        /// </summary>
        public bool LoadZplFile(string fileName, string login, string pwd, bool sendNotification, bool readInvalidZplFiles, bool importFromZpl3)
        {
            __logger.DebugFormat("Zeitplaner Datei wird geöffnet: {0}", fileName);
            _lastZplFileName = fileName;
            CloseFile(sendNotification);

            _zplFileName = fileName;
            bool isFileOpen = true;
            // The reader receives VersionInfo and the flags for invalid files and the older import
            // format; it fills the lists of this container.
            ZplFileReader zplFileReader = new ZplFileReader(_zplFileName, readInvalidZplFiles, this.VersionInfo, importFromZpl3);

            try
            {
                if (!string.IsNullOrEmpty(pwd))
                {
                    __logger.Debug("Datei wird mit Passwort geöffnet");
                    isFileOpen = zplFileReader.Read(pwd);
                    // The password is stored only after Read returns; if Read throws, the catch
                    // blocks close the file and the password is cleared again.
                    ZplFilePwd = pwd;
                }
                else
                {
                    __logger.Debug("Datei wird ohne Passwort geöffnet");
                    isFileOpen = zplFileReader.Read();
                }
                // Login and password are passed on as given; an empty login comes from the short
                // overloads.
                UserAccounts.CheckUserRights(login, pwd);
                //Change: Umwandlung speichertage in Tagesdaten
                this.UnpackDayData();

                // Must run after UnpackDayData, since the links are written into the freshly built
                // day dictionary.
                TerminVerbindungenErneuern();
                AufgabenVerbindungenErneuern();
                AktionsVerbindungenErneuern();

                // With notifications off, listeners learn of the new data only when the caller
                // later runs ChangedAll.
                if (sendNotification)
                {
                    ChangedAll();
                }
                __logger.Debug("Datei wurde fehlerfrei eingelesen und alle Ereignisse wurden ausgelöst");
            }
            catch (InvalidZplFileException ex)
            {
                __logger.Error("Ungültige Zeitplaner Datei, siehe inner Exception für Details.", ex);
                this.CloseFile(sendNotification);
                throw;
            }
            catch (EncryptedZplFileException ex)
            {
                __logger.Debug("Die Zeitplaner-Datei ist verschlüsselt.", ex);
                this.CloseFile(sendNotification);
                throw;
            }
            catch (System.Security.Cryptography.CryptographicException ex)
            {
                __logger.Debug("Falsches Passwort eingegen", ex);
                this.CloseFile(sendNotification);
                throw;
            }
            catch (NoZplFileException ex)
            {
                __logger.Error("Diese Datei ist keine Zeitplaner-Datei", ex);
                this.CloseFile(sendNotification);
                throw;
            }
            catch (System.Xml.XmlException ex)
            {
                // The only catch that does not rethrow the original exception; it is wrapped with
                // a German user message.
                __logger.Error("Fehler im Format der Zeiplaner-Datei", ex);
                this.CloseFile(sendNotification);
                throw new XmlFileReaderException("Beim Lesen der Zeitplaner-Datei ist ein Fehler aufgetreten", ex);
            }
            catch (System.IO.IOException ex)
            {
                __logger.Error("Fehler beim Lesen der Zeitplaner-Datei", ex);
                this.CloseFile(sendNotification);
                throw;
            }
            catch (InvalidEditorAccountException ex)
            {
                __logger.Warn("User has no rights to open file", ex);
                this.CloseFile(sendNotification);
                throw;
            }
            catch (Exception ex)
            {
                __logger.Error("Unknown error reading zpl file", ex);
                this.CloseFile(sendNotification);
                throw;
            }
            // Only reached after a read without exception; a file whose Read returned false still
            // gets a watcher and an in-use checker.
            RegisterZplFileWatcher();
            CreateZplFileInUseChecker();
            return isFileOpen;
        }

        /// <summary>
        /// Reuses an existing checker by pointing it at the current file name, or creates one.
        /// </summary>
        private void CreateZplFileInUseChecker()
        {
            if (_zplFileInUseChecker == null)
            {
                _zplFileInUseChecker = new ZplFileInUseChecker(_zplFileName);
            }
            else
            {
                _zplFileInUseChecker.FileName = _zplFileName;
            }
        }

        /// <summary>
        /// With no file loaded there is no checker, so the file counts as free.
        /// </summary>
        public bool CheckZplFileIsInUse()
        {
            if (_zplFileInUseChecker != null)
            {
                return _zplFileInUseChecker.CheckFileIsInUse();
            }
            return false;
        }

        /// <summary>
        /// Empty when no file is loaded; the sync handlers insert this value into their log text.
        /// </summary>
        public string GetCurrentZplFileEditor()
        {
            if (_zplFileInUseChecker != null)
            {
                return _zplFileInUseChecker.CurrentEditor;
            }
            return string.Empty;
        }

        public void SetZplFileIsInUse()
        {
            if (_zplFileInUseChecker != null)
            {
                _zplFileInUseChecker.CreateFileForZplInUse();
            }
        }

        public void SetZplFileIsNotInUse()
        {
            if (_zplFileInUseChecker != null)
            {
                _zplFileInUseChecker.CloseFileForZplInUse();
            }
        }

        /// <summary>
        /// Subscribes the handler on every call, so each call must be preceded by
        /// StopZplFileWatcher or by a fresh watcher; SaveZplFile and ClearDataLists keep that
        /// pairing. With no file name nothing is watched.
        /// </summary>
        private void RegisterZplFileWatcher()
        {
            if (!string.IsNullOrEmpty(_zplFileName))
            {
                if (_zplFileWatcher == null)
                {
                    _zplFileWatcher = new ZplFileWatcher(_zplFileName);
                }
                else
                {
                    _zplFileWatcher.FileName = _zplFileName;
                }
                _zplFileWatcher.ZplFileChanged += _zplFileWatcher_ZplFileChanged;
                _zplFileWatcher.Watch();
            }
        }

        /// <summary>
        /// Unsubscribes before stopping, so no change event reaches this class after this call.
        /// </summary>
        private void StopZplFileWatcher()
        {
            if (_zplFileWatcher != null)
            {
                _zplFileWatcher.ZplFileChanged -= _zplFileWatcher_ZplFileChanged;
                _zplFileWatcher.StopWatching();
            }
        }

        private void _zplFileWatcher_ZplFileChanged(object sender, EventArgs e)
        {
            if (ZplFileChangedExternally != null)
            {
                ZplFileChangedExternally(sender, e);
            }
        }

        /// <summary>
        /// Always reads in the normal format; the older import flag is not part of the argument
        /// object.
        /// </summary>
        public bool LoadZplFile(ZplFileReaderArguments args)
        {
            return LoadZplFile(args.FileName, args.Login, args.Pwd, args.SendNotification, args.ReadInvalidZplFiles, false);
        }

        /// <summary>
        /// Opens without login or password, sends notifications and rejects invalid files.
        /// </summary>
        public bool LoadZplFile(string fileName)
        {
            return LoadZplFile(fileName, "", "", true, false, false);
        }

        public bool LoadZplFile(string fileName, bool sendNotification, bool importFromZpl3)
        {
            return LoadZplFile(fileName, "", "", sendNotification, false, importFromZpl3);
        }

        /// <summary>
        /// Keeps holidays, special days, vacation dates and name days, and sends the cleared and
        /// changed notifications.
        /// </summary>
        public void CloseFile()
        {
            ClearDataLists(false);
        }

        public void CloseFile(bool sendNotification)
        {
            ClearDataLists(false, sendNotification);
        }


        public void ClearDataLists(bool clearAll)
        {
            ClearDataLists(clearAll, true);
        }
        /// <summary>
        /// The in-use mark is released and the watcher stopped before both fields are nulled;
        /// afterwards those calls would do nothing. When clearAll is false, holidays, special days,
        /// vacation dates and name days are kept. MRU files, location profiles, _lastZplFileName
        /// and DataModified are not touched by this method.
        /// </summary>
        public void ClearDataLists(bool clearAll, bool sendNotification)
        {
            SetZplFileIsNotInUse();
            StopZplFileWatcher();
            _zplFileInUseChecker = null;
            _zplFileWatcher = null;
            __logger.Debug("Alle Datenlisten werden geleert");
            _zplFileName = "";
            ZplFilePwd = null;
            _userAccounts.RemoveRange(0, _userAccounts.Count);
            _editorAccounts.Clear();
            _editorAccounts.RemoveRange(0, _editorAccounts.Count);
            // Disabling the editor list makes CheckEditorAccounts return true while no file is
            // loaded.
            _editorAccounts.Enabled = false;
            _importRules.Clear();
            _importRules.RemoveRange(0, _importRules.Count);
            _importRules.UseForIcsImport = false;
            _importRules.UseForOutlookImport = false;
            _termine.Clear();
            _aufgaben.Clear();
            _openAufgaben.Clear();
            _aktionen.Clear();
            _todos.Clear();
            _notizen.Clear();
            _termine.RemoveRange(0, _termine.Count);
            _aufgaben.RemoveRange(0, _aufgaben.Count);
            _aktionen.RemoveRange(0, _aktionen.Count);
            _todos.RemoveRange(0, _todos.Count);
            _notizen.RemoveRange(0, _notizen.Count);
            _farben.Clear();
            _kategorien.Clear();
            _links.RemoveRange(0, _links.Count);
            if (clearAll)
            {
                _feiertage.RemoveRange(0, _feiertage.Count);
                _specialDays.RemoveRange(0, _specialDays.Count);
                _ferien.RemoveRange(0, _ferien.Count);
                _namenstage.RemoveRange(0, _namenstage.Count);
            }
            _musikdateien.RemoveRange(0, _musikdateien.Count);
            _fortschreibungen.RemoveRange(0, _fortschreibungen.Count);
            _wochenFortSchemata.RemoveRange(0, _wochenFortSchemata.Count);
            _persons.RemoveRange(0, _persons.Count);
            _organizations.RemoveRange(0, _organizations.Count);
            _addresses.RemoveRange(0, _addresses.Count);
            _addressGroups.RemoveRange(0, _addressGroups.Count);
            _emailAccounts.RemoveRange(0, _emailAccounts.Count);
            _banks.RemoveRange(0, _banks.Count);
            _anniversaries.RemoveRange(0, _anniversaries.Count);
            _contentTypes.RemoveRange(0, _contentTypes.Count);
            _workingTypes.RemoveRange(0, _workingTypes.Count);
            _documentTypes.RemoveRange(0, _documentTypes.Count);
            _wartungsObjekte.RemoveRange(0, _wartungsObjekte.Count);
            _wartungsObjectGroups.RemoveRange(0, _wartungsObjectGroups.Count);
            _protokolle.RemoveRange(0, _protokolle.Count);
            _tage.Clear();
            _speichertage.Clear();
            _googleAccounts.Clear();
            _zplOnlineAccounts.Clear();
            _messengerNames.Clear();
            _tagesfarbenValueGroups.Clear();
            __logger.Debug("Alle Datenlisten wurden geleert");
            // DataCleared is raised before the per-list events of ChangedAll, so listeners first
            // see the full reset.
            if (sendNotification)
            {
                this.NotifyDataCleared();
                this.ChangedAll();
            }
        }


        /// <summary>
        /// Raises the changed event of most user-visible lists with a null item, meaning "reload
        /// everything"; holiday, special day, vacation, name day, recurrence and account lists are
        /// not notified here. The day data is notified last.
        /// </summary>
        public void ChangedAll()
        {
            _termine.NotifyTerminListeChanged(null);
            _aufgaben.NotifyAufgabenListeChanged(null);
            _aktionen.NotifyDataListChanged(null);
            _todos.NotifyDataListChanged(null);
            _notizen.NotifyNotizListeChanged(this, null, false, false);
            _farben.NotifyDataListChanged(null);
            _kategorien.NotifyDataListChanged(null);
            _links.NotifyDataListChanged(null);
            _musikdateien.NotifyDataListChanged(null);
            _addressGroups.NotifyDataListChanged(null);
            _addresses.NotifyDataListChanged(null);
            _persons.NotifyDataListChanged(null);
            _organizations.NotifyDataListChanged(null);
            _emailAccounts.NotifyDataListChanged(null);
            _banks.NotifyDataListChanged(null);
            _anniversaries.NotifyDataListChanged(null);
            _wartungsObjekte.NotifyDataListChanged(null);
            _contentTypes.NotifyDataListChanged(null);
            _workingTypes.NotifyDataListChanged(null);
            _documentTypes.NotifyDataListChanged(null);
            _wartungsObjectGroups.NotifyDataListChanged(null);
            _protokolle.NotifyDataListChanged(null);
            _tagesfarbenValueGroups.NotifyDataListChanged(null);
            _tage.NotifyTagesDatenChanged(null);
            __logger.Debug("Alle Events wurden ausgelöst");
        }

        #region Umwandlung Tagesdaten in speichertage und umgekehrt

        /// <summary>
        /// Only days that carry something are saved. &amp;&amp; binds tighter than ||, so a day
        /// qualifies with a non-null, non-empty colour list or a non-empty day info. Example: no
        /// colours and info "x" is saved; an empty colour list and null info is dropped.
        /// </summary>
        private void PackDayDataToDaySaveData()
        {
            _speichertage.Clear(); //Initialisieren
            foreach (KalenderTag tag in _tage.Values)
            {
                if (tag.Farben != null && tag.Farben.Count > 0 || !string.IsNullOrEmpty(tag.Tagesinfo))
                {
                    _speichertage.Add(tag);
                }
            }
        }

        /// <summary>
        /// Rebuilds Tage from the loaded save list, keyed by Kalender.KalenderTagesNr of each date.
        /// For a duplicate day the first entry wins and each later date is added to the message.
        /// Example: two entries for the same date leave one day in Tage and one date line in the
        /// exception. The exception is thrown only after the whole list is processed and the save
        /// list is emptied.
        /// </summary>
        private void UnpackDayData()
        {
            int error = 0;
            string errorDates = "Fehler beim Laden folgender Tagesdaten:" + Environment.NewLine;

            _tage.Clear();
            int tageInt = 0;
            foreach (KalenderTag tag in _speichertage)
            {
                tageInt = Kalender.KalenderTagesNr(tag.Datum);
                if (!_tage.ContainsKey(tageInt)) _tage.Add(tageInt, tag);
                else
                {
                    error++;
                    errorDates += tag.Datum.ToShortDateString() + Environment.NewLine;
                }
            }
            _speichertage.Clear(); //freigeben
            if (error > 0)
            {
                throw new UnpackDayDataException(errorDates);
            }
        }
        #endregion

        #region Verbindungen Erneuern
        /// <summary>
        /// All links of all appointments are removed before any is entered again, so appointments
        /// do not end up with duplicate entries in the days after a reload or change.
        /// </summary>
        public void TerminVerbindungenErneuern()
        {
            foreach (var termin in _termine)
            {
                Tage.TerminVerbindungenLoeschen(termin);
            }
            foreach (var termin in _termine)
            {
                Tage.TerminVerbindungenEintragen(termin);
            }
        }

        /// <summary>
        /// Same two-pass rebuild as for appointments, applied to tasks.
        /// </summary>
        public void AufgabenVerbindungenErneuern()
        {
            foreach (var aufgabe in _aufgaben)
            {
                Tage.AufgabenVerbindungenLoeschen(aufgabe);
            }
            foreach (var aufgabe in _aufgaben)
            {
                Tage.AufgabenVerbindungenEintragen(aufgabe);
            }
        }


        /// <summary>
        /// Same two-pass rebuild, applied to actions.
        /// </summary>
        public void AktionsVerbindungenErneuern()
        {
            foreach (var aktion in _aktionen)
            {
                Tage.AktionsVerbindungenLoeschen(aktion);
            }
            foreach (var aktion in _aktionen)
            {
                Tage.AktionsVerbindungenEintragen(aktion);
            }
        }

        /// <summary>
        /// Enters the links of a single entry by its runtime type; any other type throws
        /// UnknownClassException, and a null entry fails when its ToString is called in that
        /// branch.
        /// </summary>
        public void ZeiteintragsVerbindungenEintragen(ZeitEintrag zeitEintrag)
        {
            if (zeitEintrag is Termin)
            {
                Tage.TerminVerbindungenEintragen((Termin)zeitEintrag);
            }
            else if (zeitEintrag is Aufgabe)
            {
                Tage.AufgabenVerbindungenEintragen((Aufgabe)zeitEintrag);
            }
            else if (zeitEintrag is Aktion)
            {
                Tage.AktionsVerbindungenEintragen((Aktion)zeitEintrag);
            }
            else
            {
                throw new UnknownClassException(string.Format(CultureInfo.CurrentCulture, "Zeiteintrag {0} ist weder Termin noch Aufgabe noch Aktion."
                    , zeitEintrag.ToString()));
            }
        }

        #endregion

        #region neue IDs
        /// <summary>
        /// vergibt neue IDs für alle Objekte, die eine besitzen
        /// </summary>
        public void RenewIds()
        {
            // Covers colours, categories, links, music files, appointments, tasks, notes, to-dos,
            // persons, organizations, addresses, address groups, anniversaries and maintenance
            // objects; actions, protocols and the account lists keep their ids.
            foreach (Farbe f in this.Farben)
            {
                f.RenewId();
            }
            foreach (Kategorie k in this.Kategorien)
            {
                k.RenewId();
            }
            foreach (Link l in this.Links)
            {
                l.RenewId();
            }
            foreach (MusicFile m in this.MusikDateien)
            {
                m.RenewId();
            }
            foreach (Termin t in this.Termine)
            {
                t.RenewId();
            }
            foreach (Aufgabe a in this.Aufgaben)
            {
                a.RenewId();
            }
            foreach (Notiz n in this.Notizen)
            {
                n.RenewId();
            }
            foreach (ToDo t in this.ToDos)
            {
                t.RenewId();
            }
            foreach (Person p in this.Persons)
            {
                p.RenewId();
            }
            foreach (Organization o in this.Organizations)
            {
                o.RenewId();
            }
            foreach (Address a in this.Addresses)
            {
                a.RenewId();
            }
            foreach (AddressGroup l in this.AddressGroups)
            {
                l.RenewId();
            }
            foreach (Anniversary a in this.Anniversaries)
            {
                a.RenewId();
            }
            foreach (WartungsObject o in this.WartungsObjekte)
            {
                o.RenewId();
            }
        }
        #endregion

        /// <summary>
        /// Compares dates only, ignoring time of day. A task with open start ending on day D is
        /// listed for D and every earlier day; a task with open end starting on day D is listed for
        /// D and every later day. Tasks with neither flag are never returned.
        /// </summary>
        public IList<Aufgabe> GetOpenAufgabenAtDate(DateTime date)
        {
            var list = new List<Aufgabe>();
            foreach (var item in _openAufgaben)
            {
                if ((item.HasOpenStart && date.Date <= item.Ende.Date) || (item.HasOpenEnd && item.Start.Date <= date.Date))
                {
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Joins the tasks' text for that date with " / " between items; returns an empty string
        /// when none match.
        /// </summary>
        public string GetOpenAufgabenAtDateToString(DateTime date)
        {
            var sb = new StringBuilder();
            foreach (var item in GetOpenAufgabenAtDate(date))
            {
                if (sb.Length > 0) sb.Append(" / ");
                // The boolean flags and the "," separator are passed to the task's own formatting
                // unchanged.
                sb.Append(item.ToString(date, false, false, true, false, true, ",", false, false, false, false));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Sets FieldValueHasBeenCalculated to false on every field that implements
        /// ICalculationField, in both maintenance objects and protocols; other fields are left as
        /// they are.
        /// </summary>
        public void ResetCachingCalculatedFields()
        {
            foreach (var objekt in this.WartungsObjekte)
            {
                foreach (var feld in objekt.Fields)
                {
                    var calfield = feld as ICalculationField;
                    if (calfield != null)
                    {
                        calfield.FieldValueHasBeenCalculated = false;
                    }
                }
            }
            foreach (var protokoll in this.Protokolle)
            {
                foreach (var feld in protokoll.Fields)
                {
                    var calfield = feld as ICalculationField;
                    if (calfield != null)
                    {
                        calfield.FieldValueHasBeenCalculated = false;
                    }
                }
            }
        }
    }
}
