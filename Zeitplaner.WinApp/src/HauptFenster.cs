/*
 * Main MDI window. It builds the menu, toolbar, navigation bar and status bar in code, opens year
 * views and data lists as MDI children, and forwards menu commands to the active child through the
 * interfaces that child implements. It also drives the file life cycle of the DataContainer
 * singleton: new, open with password retries, save, save as, close, and the question whether to
 * save changes. It subscribes to the container's events to keep the title and the recent-files
 * menu current. On each child activation it merges the year view's toolbar into the main toolbar
 * and links the status label to the child's status text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using log4net;
using Zeitplaner.Business;
using Zeitplaner.Data;
using Zeitplaner.Data.Google;
using Zeitplaner.Data.Sync;
using Zeitplaner.WinApp.Properties;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Hauptfenster: MDI-Container mit Menü, Symbolleiste, Navigationsleiste (ListBar) und
    /// Statusleiste. Öffnet die Ansichten und Datenlisten als MDI-Kinder und führt die Befehle
    /// für das aktive Kind aus.
    /// </summary>
    public class HauptFenster : Form
    {
        private static readonly ILog __logger = LogManager.GetLogger(typeof(HauptFenster));

        private MenuStrip _menu;
        private ToolStrip _toolStrip;
        private StatusStrip _statusStrip;
        private ToolStripStatusLabel _statusLabel;
        private ListBar _listBar;
        /// <summary>
        /// Recent-files submenu; UpdateMruMenu refills its items.
        /// </summary>
        private ToolStripMenuItem _mruMenuItem;
        /// <summary>
        /// Toolbar of the active year view that is currently merged into _toolStrip, or null; it is
        /// kept so the merge can be reverted on the next activation.
        /// </summary>
        private ToolStrip _mergedToolStrip;
        /// <summary>
        /// Status source of the active child whose StatusChanged event is subscribed; the
        /// subscription is removed before the window switches to another child.
        /// </summary>
        private IStatusTextSender _statusSender;

        /// <summary>
        /// Subscribes to the DataContainer events here and removes the handlers in OnFormClosed.
        /// </summary>
        public HauptFenster()
        {
            InitializeComponent();
            DataContainer.Instance.DataChanged += DataContainer_TitleChanged;
            DataContainer.Instance.DataSaved += DataContainer_TitleChanged;
            DataContainer.Instance.DataCleared += DataContainer_TitleChanged;
            DataContainer.Instance.MruFilesChanged += DataContainer_MruFilesChanged;
            DataContainer.Instance.SyncFinished += DataContainer_SyncFinished;
            DataContainer.Instance.ZplFileChangedExternally += DataContainer_ZplFileChangedExternally;
            // The saved recent files are read before UpdateMruMenu builds the submenu from
            // DataContainer.Instance.MruFiles.
            new MruFileReader(FileNames.MruFiles).Read();
            UpdateMruMenu();
            MruFileChecker.CheckExistingMruFiles(Settings.Default.MRUDelLocalFiles, Settings.Default.MRUDelRemoteFiles);
            UpdateTitle();
        }

        #region Aufbau

        /// <summary>
        /// Each command item is made by Item with its shortcut and a lambda that calls a method of
        /// this window. The Window menu is set as MdiWindowListItem, so WinForms appends the open
        /// children to it. WinForms docks the control added last first, so adding the menu last
        /// puts it outermost at the top, the toolbar below it, the status bar at the bottom and the
        /// ListBar on the left between them.
        /// </summary>
        private void InitializeComponent()
        {
            Text = "Zeitplaner";
            IsMdiContainer = true;
            KeyPreview = true;
            Size = new Size(1200, 800);
            StartPosition = FormStartPosition.CenterScreen;

            _menu = new MenuStrip();
            _menu.Items.Add(Untermenue(strings.MDIParentMenuFile,
                Item(strings.MDIParentMenuFileNew, Keys.Control | Keys.N, (s, e) => NewFile()),
                Item(strings.MDIParentMenuFileOpen, Keys.Control | Keys.O, (s, e) => OpenFile()),
                Item(strings.MDIParentMenuFileSave, Keys.Control | Keys.S, (s, e) => SaveFile()),
                Item(strings.MDIParentMenuFileSaveas, Keys.None, (s, e) => SaveFileAs()),
                Item(strings.MDIParentMenuFileClose, Keys.None, (s, e) => CloseZplFile()),
                new ToolStripSeparator(),
                _mruMenuItem = new ToolStripMenuItem("&Zuletzt geöffnete Dateien"),
                Untermenue(strings.MDIParentMenuFileImport,
                    Item("&Schulferien aus ICS-Datei ...", Keys.None, (s, e) => ShowDialog(new ImportIcsFerienDialog())),
                    Item("Zeitplaner &3.x-Datei ...", Keys.None, (s, e) => ShowDialog(new ImportZpl3xDialog()))),
                new ToolStripSeparator(),
                Item(strings.MDIParentMenuFilePageview, Keys.None, (s, e) => Print(true)),
                Item(strings.MDIParentMenuFilePrint, Keys.Control | Keys.P, (s, e) => Print(false)),
                new ToolStripSeparator(),
                Item(strings.MDIParentMenuFileExit, Keys.Alt | Keys.F4, (s, e) => Close())));
            _menu.Items.Add(Untermenue(strings.MDIParentMenuEdit,
                Item("&Rückgängig", Keys.Control | Keys.Z, (s, e) => Edit(c => c.Undo())),
                Item("&Wiederholen", Keys.Control | Keys.Y, (s, e) => Edit(c => c.Redo())),
                new ToolStripSeparator(),
                Item("&Ausschneiden", Keys.Control | Keys.X, (s, e) => Edit(c => c.Cut())),
                Item("&Kopieren", Keys.Control | Keys.C, (s, e) => Edit(c => c.Copy())),
                Item("&Einfügen", Keys.Control | Keys.V, (s, e) => Edit(c => c.Paste())),
                Item("&Löschen", Keys.None, (s, e) => Edit(c => c.Delete())),
                new ToolStripSeparator(),
                Item("Alles &markieren", Keys.Control | Keys.A, (s, e) => Edit(c => c.SelectAll()))));
            _menu.Items.Add(Untermenue(strings.MDIParentMenuViews,
                Item("&Jahresansicht", Keys.None, (s, e) => OpenAnsichtsFenster(Ansicht.JahresAnsicht, DateTime.Today, false)),
                Item("Jahres&wandkalender", Keys.None, (s, e) => OpenAnsichtsFenster(Ansicht.JahresWandKalender, DateTime.Today, false)),
                new ToolStripSeparator(),
                Item("&Heute", Keys.Control | Keys.H, (s, e) => AnsichtBefehl(a => a.ShowNow())),
                Item("&Vorwärts blättern", Keys.Control | Keys.Right, (s, e) => AnsichtBefehl(a => a.VorwaertsBlaettern())),
                Item("&Rückwärts blättern", Keys.Control | Keys.Left, (s, e) => AnsichtBefehl(a => a.RueckwaertsBlaettern())),
                Item("Ganz vorwärts blättern", Keys.Control | Keys.End, (s, e) => AnsichtBefehl(a => a.MaxVorwaertsBlaettern())),
                Item("Ganz rückwärts blättern", Keys.Control | Keys.Home, (s, e) => AnsichtBefehl(a => a.MaxRueckwaertsBlaettern())),
                Item("&Mehr anzeigen", Keys.Control | Keys.Add, (s, e) => AnsichtBefehl(a => a.AnsichtPlus())),
                Item("W&eniger anzeigen", Keys.Control | Keys.Subtract, (s, e) => AnsichtBefehl(a => a.AnsichtMinus())),
                Item("&Aktualisieren", Keys.F5, (s, e) => AnsichtBefehl(a => a.AnsichtAktualisieren(this, EventArgs.Empty)))));
            _menu.Items.Add(Untermenue(strings.MDIParentMenuData,
                Item("&Neu ...", Keys.Control | Keys.Insert, (s, e) => EditData(true, false)),
                Item("&Bearbeiten ...", Keys.Control | Keys.E, (s, e) => EditData(false, false)),
                Item("&Löschen", Keys.Control | Keys.Delete, (s, e) => EditData(false, true)),
                new ToolStripSeparator(),
                Item("&Farben", Keys.None, (s, e) => OpenDataList(DataListType.Farbliste)),
                Item("&Kategorien", Keys.None, (s, e) => OpenDataList(DataListType.Kategorieliste)),
                Item("Lin&ks", Keys.None, (s, e) => OpenDataList(DataListType.Linkliste)),
                Item("F&eiertage", Keys.None, (s, e) => OpenDataList(DataListType.Feiertagsliste)),
                Item("Besondere &Tage", Keys.None, (s, e) => OpenDataList(DataListType.SpecialDayList)),
                Item("&Schulferien", Keys.None, (s, e) => OpenDataList(DataListType.Ferienliste))));
            _menu.Items.Add(Untermenue(strings.MDIParentMenuExtras,
                Item("&Google-Kalender ...", Keys.None, (s, e) => GoogleSynchronisieren()),
                Item("&Outlook ...", Keys.None, (s, e) => OutlookSynchronisieren()),
                Item("&Standortprofil ...", Keys.None, (s, e) => StandortprofilBearbeiten())));
            ToolStripMenuItem fenster = Untermenue(strings.MDIParentMenuWindows,
                Item("Über&lappend", Keys.None, (s, e) => LayoutMdi(MdiLayout.Cascade)),
                Item("&Nebeneinander", Keys.None, (s, e) => LayoutMdi(MdiLayout.TileVertical)),
                Item("&Untereinander", Keys.None, (s, e) => LayoutMdi(MdiLayout.TileHorizontal)));
            _menu.Items.Add(fenster);
            _menu.MdiWindowListItem = fenster;
            // Mono aktiviert das gewählte Kind erst nach diesem Ereignis, oft ohne Activated.
            fenster.DropDownItemClicked += (s, e) => BeginInvoke((MethodInvoker)(() => HauptFenster_MdiChildActivate(this, EventArgs.Empty)));
            _menu.Items.Add(Untermenue(strings.MDIParentMenuHelp,
                Item("&Hilfe", Keys.F1, (s, e) => ShowHelp()),
                Item("Nach &Updates suchen ...", Keys.None, (s, e) => CheckForUpdate()),
                Item("&Registrieren ...", Keys.None, (s, e) => Registrieren()),
                Item("&Info ...", Keys.None, (s, e) => ShowInfo())));

            _toolStrip = new ToolStrip();
            _toolStrip.Items.Add(new ToolStripButton("Neu", null, (s, e) => NewFile()));
            _toolStrip.Items.Add(new ToolStripButton("Öffnen", null, (s, e) => OpenFile()));
            _toolStrip.Items.Add(new ToolStripButton("Speichern", null, (s, e) => SaveFile()));
            _toolStrip.Items.Add(new ToolStripSeparator());
            _toolStrip.Items.Add(new ToolStripButton("Seitenansicht", null, (s, e) => Print(true)));
            _toolStrip.Items.Add(new ToolStripButton("Drucken", null, (s, e) => Print(false)));

            _statusStrip = new StatusStrip();
            // Unter Mono schrumpft die Statusleiste ohne Text, und die Ansicht springt.
            _statusStrip.AutoSize = false;
            _statusLabel = new ToolStripStatusLabel();
            _statusStrip.Items.Add(_statusLabel);

            _listBar = new ListBar();
            _listBar.Dock = DockStyle.Left;
            _listBar.ChangeAnsicht += ListBar_Ansicht;
            _listBar.ViewSectionSelected += ListBar_Ansicht;
            _listBar.ChangeDataList += ListBar_DataList;
            _listBar.DataSectionSelected += ListBar_DataList;

            Controls.Add(_listBar);
            Controls.Add(_statusStrip);
            Controls.Add(_toolStrip);
            Controls.Add(_menu);
            MainMenuStrip = _menu;
            MdiChildActivate += HauptFenster_MdiChildActivate;
        }

        private static ToolStripMenuItem Untermenue(string text, params ToolStripItem[] items)
        {
            ToolStripMenuItem menu = new ToolStripMenuItem(text);
            menu.DropDownItems.AddRange(items);
            return menu;
        }

        /// <summary>
        /// Keys.None gives the item no shortcut.
        /// </summary>
        private static ToolStripMenuItem Item(string text, Keys keys, EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text, null, click);
            item.ShortcutKeys = keys;
            return item;
        }

        #endregion

        #region Fenster öffnen

        private void ListBar_Ansicht(object sender, AnsichtEventArgs e)
        {
            // Shared by both ListBar view events and by each child's OpenAnsicht event, so all of
            // them open views in the same way.
            OpenAnsichtsFenster(e.Ansicht, e.Date, e.OpenNewWindow);
        }

        private void ListBar_DataList(object sender, DataListTypeEventArgs e)
        {
            OpenDataList(e.DataListType);
        }

        /// <summary>
        /// Öffnet die Ansicht zum Datum; ein schon offenes Fenster der Art wird aktiviert. Arten
        /// ohne Fenster bleiben ohne Wirkung.
        /// </summary>
        public Form OpenAnsichtsFenster(Ansicht ansicht, DateTime date, bool openNewWindow)
        {
            // MinValue means no date was given; such a request opens on today.
            if (date == DateTime.MinValue)
                date = DateTime.Today;
            if (ansicht == Ansicht.JahresAnsicht)
            {
                // openNewWindow skips the search, so a second window of the same kind is created.
                JahresAnsichtsFenster fenster = openNewWindow ? null : FindChild<JahresAnsichtsFenster>();
                if (fenster == null)
                    fenster = ShowChild(new JahresAnsichtsFenster());
                // ShowNow first resets the view to today; Blaettern then moves 12 steps for each
                // year of difference. For example, a date two years after the current year gives
                // Blaettern(24). Only the year of date is used.
                fenster.ShowNow();
                fenster.Blaettern(12 * (date.Year - DateTime.Today.Year));
                fenster.Activate();
                return fenster;
            }
            if (ansicht == Ansicht.JahresWandKalender)
            {
                JahresWandKalenderFenster fenster = openNewWindow ? null : FindChild<JahresWandKalenderFenster>();
                if (fenster == null)
                    fenster = ShowChild(new JahresWandKalenderFenster());
                // The wall calendar takes the full date directly.
                fenster.Date = date;
                fenster.Activate();
                return fenster;
            }
            return null;
        }

        /// <summary>
        /// Öffnet die Datenliste; ein schon offenes Fenster der Art wird aktiviert. Listen ohne
        /// Fenster bleiben ohne Wirkung.
        /// </summary>
        public Form OpenDataList(DataListType dataListType)
        {
            switch (dataListType)
            {
                case DataListType.Farbliste:
                    return OpenOrActivate(() => new FarbListenFenster());
                case DataListType.Kategorieliste:
                    return OpenOrActivate(() => new KategorieListenFenster());
                case DataListType.Linkliste:
                    return OpenOrActivate(() => new LinkListenFenster());
                case DataListType.Feiertagsliste:
                case DataListType.SpecialDayList:
                    // Holidays and special days share one window class; the predicate allows one
                    // window for each flag, so both lists can be open at the same time.
                    bool specialDays = dataListType == DataListType.SpecialDayList;
                    return OpenOrActivate(() => new FeiertagsListenFenster(specialDays), f => f.SpecialDays == specialDays);
                case DataListType.Ferienliste:
                    return OpenOrActivate(() => new FerienListenFenster());
                default:
                    return null;
            }
        }

        /// <summary>
        /// Looks for an open child of type T that passes match, and otherwise creates and shows a
        /// new one. create is called only when nothing matched, and the window is activated in both
        /// cases.
        /// </summary>
        private T OpenOrActivate<T>(Func<T> create, Predicate<T> match = null) where T : Form
        {
            T fenster = FindChild(match) ?? ShowChild(create());
            fenster.Activate();
            return fenster;
        }

        /// <summary>
        /// Disposed children are skipped, so a closed window of the type does not stop a new one
        /// from opening.
        /// </summary>
        private T FindChild<T>(Predicate<T> match = null) where T : Form
        {
            foreach (Form child in MdiChildren)
            {
                if (child is T && !child.IsDisposed && (match == null || match((T)child)))
                    return (T)child;
            }
            return null;
        }

        /// <summary>
        /// Wires the child up before Show: views get their open and close requests and a closing
        /// check, year views and wall calendars report the day under the mouse, and every child's
        /// Activated also runs the activation handler.
        /// </summary>
        private T ShowChild<T>(T fenster) where T : Form
        {
            fenster.MdiParent = this;
            IAnsichtenFenster ansicht = fenster as IAnsichtenFenster;
            if (ansicht != null)
            {
                ansicht.OpenAnsicht += ListBar_Ansicht;
                // A view that asks to close itself is closed through its sender.
                ansicht.CloseAnsicht += (s, e) => ((Form)s).Close();
                // The check can only add a cancel and never clears one; because of the
                // short-circuit, CheckForClosing is not called when the close is already
                // cancelled.
                fenster.FormClosing += (s, e) => e.Cancel = e.Cancel || !((IAnsichtenFenster)s).CheckForClosing();
            }
            if (fenster is JahresAnsichtsFenster jahresAnsicht)
                jahresAnsicht.MouseDateChanged += Ansicht_MouseDateChanged;
            if (fenster is JahresWandKalenderFenster wandKalender)
                wandKalender.MouseDateChanged += Ansicht_MouseDateChanged;
            // Das Fenstermenü aktiviert das Kind (unter Mono) ohne MdiChildActivate.
            fenster.Activated += HauptFenster_MdiChildActivate;
            fenster.Show();
            return fenster;
        }

        /// <summary>
        /// Can run several times for one switch (MdiChildActivate, the child's Activated, a Window
        /// menu click). It first undoes the previous merge and status subscription, so repeated
        /// calls do not stack merges or handlers.
        /// </summary>
        private void HauptFenster_MdiChildActivate(object sender, EventArgs e)
        {
            if (_mergedToolStrip != null)
            {
                ToolStripManager.RevertMerge(_toolStrip, _mergedToolStrip);
                _mergedToolStrip = null;
            }
            if (_statusSender != null)
            {
                _statusSender.StatusChanged -= StatusSender_StatusChanged;
                _statusSender = null;
            }
            // Unter Mono ist ActiveMdiChild bei Activated noch das vorige Kind.
            Form aktiv = sender is Form kind && kind.MdiParent == this ? kind : ActiveMdiChild;
            // Only the year view has a toolbar to merge into the main one.
            JahresAnsichtsFenster jahresAnsicht = aktiv as JahresAnsichtsFenster;
            if (jahresAnsicht != null)
            {
                _mergedToolStrip = jahresAnsicht.ToolStrip;
                ToolStripManager.Merge(_mergedToolStrip, _toolStrip);
            }
            _statusSender = aktiv as IStatusTextSender;
            // A child without status text leaves the label empty.
            _statusLabel.Text = _statusSender != null ? _statusSender.StatusText : string.Empty;
            if (_statusSender != null)
                _statusSender.StatusChanged += StatusSender_StatusChanged;
        }

        private void StatusSender_StatusChanged(object sender, StatusEventArgs e)
        {
            // The text is read from the current sender, not from the event arguments.
            _statusLabel.Text = _statusSender.StatusText;
        }

        /// <summary>
        /// Zeigt den Tag unter der Maus; DateTime.MaxValue (Maus hat die Ansicht verlassen) leert
        /// die Statuszeile.
        /// </summary>
        private void Ansicht_MouseDateChanged(object sender, DateEventArgs e)
        {
            // Nach einem Fensterwechsel kann die verdeckte Ansicht noch Mausereignisse melden.
            if (((Control)sender).FindForm() != ActiveMdiChild)
                return;
            _statusLabel.Text = e.Date == DateTime.MaxValue ? string.Empty : e.Date.ToLongDateString();
        }

        /// <summary>
        /// Forms shown with ShowDialog are hidden, not disposed, when they close, so the using
        /// block disposes them.
        /// </summary>
        private void ShowDialog(Form dialog)
        {
            using (dialog)
            {
                dialog.ShowDialog(this);
            }
        }

        #endregion

        #region Befehle für das aktive Fenster

        private void Edit(Action<ICopyPasteAndSelectable> action)
        {
            // Does nothing when no child is open or the active child lacks the interface.
            ICopyPasteAndSelectable child = ActiveMdiChild as ICopyPasteAndSelectable;
            if (child != null)
                action(child);
        }

        private void AnsichtBefehl(Action<IAnsichtenFenster> action)
        {
            IAnsichtenFenster child = ActiveMdiChild as IAnsichtenFenster;
            if (child != null)
                action(child);
        }

        /// <summary>
        /// New and delete need IFullEditableDataList; edit needs only IEditableDataList. Any other
        /// combination, or a child without the interface, does nothing.
        /// </summary>
        private void EditData(bool neu, bool loeschen)
        {
            IFullEditableDataList full = ActiveMdiChild as IFullEditableDataList;
            if (neu && full != null)
                full.CreateNewData();
            else if (loeschen && full != null)
                full.DeleteSelectedData();
            else if (!neu && !loeschen && ActiveMdiChild is IEditableDataList)
                ((IEditableDataList)ActiveMdiChild).EditSelectedData();
        }

        private void ShowHelp()
        {
            IHelpableForm child = ActiveMdiChild as IHelpableForm;
            // Without a helpable child, help opens with an empty path.
            Helper.ShowHelp(this, child != null ? child.HelpPath : string.Empty);
        }

        /// <summary>
        /// Druckt das aktive Fenster (Liste oder Ansicht) oder zeigt die Seitenansicht
        /// </summary>
        private void Print(bool vorschau)
        {
            // A child may be printable, a view, or both; IPrintable takes precedence in both
            // branches.
            IPrintable printable = ActiveMdiChild as IPrintable;
            IAnsichtenFenster ansicht = ActiveMdiChild as IAnsichtenFenster;
            if (printable == null && ansicht == null)
                return;
            using (PrintDocument document = new PrintDocument())
            {
                if (vorschau)
                {
                    // DruckVorschau returns the PrintPage handler that draws the pages; it is
                    // attached before the preview dialog renders the document.
                    document.PrintPage += printable != null ? printable.DruckVorschau(document) : ansicht.DruckVorschau(document);
                    using (PrintPreviewDialog dialog = new PrintPreviewDialog())
                    {
                        dialog.Document = document;
                        dialog.ShowDialog(this);
                    }
                }
                else
                {
                    using (PrintDialog dialog = new PrintDialog())
                    {
                        dialog.Document = document;
                        // Cancelling the print dialog returns without printing; the using blocks
                        // still dispose the dialog and the document.
                        if (dialog.ShowDialog(this) != DialogResult.OK)
                            return;
                    }
                    if (printable != null)
                        printable.Drucken(document);
                    else
                        ansicht.Drucken(document);
                }
            }
        }

        #endregion

        #region Datei

        private void NewFile()
        {
            if (AskSaveChanges())
                DataContainer.Instance.CloseFile(true);
        }

        private void OpenFile()
        {
            if (!AskSaveChanges())
                return;
            // A null or empty name from a cancelled dialog opens nothing.
            string fileName = Helper.ShowOpenZplFileDialog(this);
            if (!string.IsNullOrEmpty(fileName))
                OpenZplFile(fileName);
        }

        /// <summary>
        /// Lädt die Datei; fragt bei einer verschlüsselten Datei nach dem Passwort
        /// </summary>
        public bool OpenZplFile(string fileName)
        {
            // The loop retries the load with each new password until it succeeds, the user
            // cancels, or another error occurs. The first try uses an empty password.
            string pwd = "";
            while (true)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    DataContainer.Instance.LoadZplFile(fileName, "", pwd, true, false, false);
                    UpdateTitle();
                    AddMruFile(fileName);
                    // After a successful load, the file is stored as the start file and the
                    // settings are saved.
                    Settings.Default.StartLastFileName = fileName;
                    SettingsHelper.SaveSettingsSafe();
                    return true;
                }
                catch (EncryptedZplFileException)
                {
                    // AskPassword returns null on Cancel, which ends the loop with false; an empty
                    // entry is tried as a password.
                    pwd = AskPassword("Die Datei ist mit einem Passwort geschützt. Bitte geben Sie das Passwort ein:");
                    if (pwd == null)
                        return false;
                }
                // ein falsches Passwort, das zufällig die Entschlüsselung übersteht, liefert keine Zeitplaner-Datei
                catch (Exception ex) when (ex is CryptographicException || ex is NoZplFileException && pwd != "")
                {
                    pwd = AskPassword("Das Passwort ist falsch. Bitte geben Sie das Passwort erneut ein:");
                    if (pwd == null)
                        return false;
                }
                catch (Exception ex)
                {
                    // Any other error is logged and shown, and ends the attempt with false.
                    __logger.Error("Fehler beim Öffnen der Datei " + fileName, ex);
                    MessageDialog.ShowErrorText(this, string.Format("Die Datei {0} konnte nicht geöffnet werden:\n{1}", fileName, ex.Message));
                    return false;
                }
                finally
                {
                    // Runs on each pass of the loop, including after a password prompt.
                    Cursor = Cursors.Default;
                }
            }
        }

        private bool SaveFile()
        {
            // A container without a file name saves through Save As.
            if (string.IsNullOrEmpty(DataContainer.Instance.ZplFileName))
                return SaveFileAs();
            return Save(() => DataContainer.Instance.SaveZplFile(Settings.Default.SaveFormattedXml));
        }

        private bool SaveFileAs()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Zeitplaner-Dateien (*.zpl4)|*.zpl4";
                dialog.DefaultExt = "zpl4";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return false;
                // Yes followed by a cancelled or empty password aborts with false. No clears any
                // stored password, so the file is saved without one.
                if (MessageBox.Show(this, "Soll die Datei mit einem Passwort geschützt werden?", "Speichern unter",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    string pwd = AskPassword("Bitte geben Sie das Passwort für die Datei ein:");
                    if (string.IsNullOrEmpty(pwd))
                        return false;
                    DataContainer.Instance.ZplFilePwd = pwd;
                }
                else
                {
                    DataContainer.Instance.ZplFilePwd = null;
                }
                string fileName = dialog.FileName;
                // Thanks to the short-circuit, AddMruFile runs only after a successful save; it
                // always returns true.
                return Save(() => DataContainer.Instance.SaveZplFile(fileName, Settings.Default.SaveFormattedXml))
                    && AddMruFile(fileName);
            }
        }

        /// <summary>
        /// Runs the save under a wait cursor; any exception is logged and shown and turns into
        /// false.
        /// </summary>
        private bool Save(Action save)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                save();
                return true;
            }
            catch (Exception ex)
            {
                __logger.Error("Fehler beim Speichern", ex);
                MessageDialog.ShowErrorText(this, "Die Datei konnte nicht gespeichert werden:\n" + ex.Message);
                return false;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void CloseZplFile()
        {
            if (AskSaveChanges())
                DataContainer.Instance.CloseFile(true);
        }

        /// <summary>
        /// Fragt bei geänderten Daten, ob gespeichert werden soll; false bei Abbruch
        /// </summary>
        private bool AskSaveChanges()
        {
            // Unchanged data needs no question.
            if (!DataContainer.Instance.Changed)
                return true;
            DialogResult result = MessageBox.Show(this, "Die Daten wurden geändert. Sollen die Änderungen gespeichert werden?",
                "Zeitplaner", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // Yes returns the result of the save, so a failed or cancelled save also stops the
            // calling action; No continues without saving; Cancel returns false.
            if (result == DialogResult.Yes)
                return SaveFile();
            return result == DialogResult.No;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // A cancel set earlier is kept, and the save question is then skipped.
            if (!e.Cancel && !AskSaveChanges())
                e.Cancel = true;
        }

        /// <summary>
        /// Der DataContainer lebt weiter: ein geschlossenes Hauptfenster meldet sich ab, sonst
        /// setzte die nächste Änderung den Titel eines freigegebenen Fensters.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            DataContainer.Instance.DataChanged -= DataContainer_TitleChanged;
            DataContainer.Instance.DataSaved -= DataContainer_TitleChanged;
            DataContainer.Instance.DataCleared -= DataContainer_TitleChanged;
            DataContainer.Instance.MruFilesChanged -= DataContainer_MruFilesChanged;
            DataContainer.Instance.SyncFinished -= DataContainer_SyncFinished;
            DataContainer.Instance.ZplFileChangedExternally -= DataContainer_ZplFileChangedExternally;
            base.OnFormClosed(e);
        }

        private bool AddMruFile(string fileName)
        {
            // Removing before inserting moves an existing entry to the top instead of listing it
            // twice.
            DataContainer.Instance.MruFiles.Remove(fileName);
            DataContainer.Instance.MruFiles.Insert(0, fileName);
            new MruFileSaver(FileNames.MruFiles, Settings.Default.MruMaxFiles).Save();
            DataContainer.Instance.NotifyMruFilesChanged();
            return true;
        }

        private void UpdateMruMenu()
        {
            _mruMenuItem.DropDownItems.Clear();
            foreach (string fileName in DataContainer.Instance.MruFiles)
            {
                // Each item's handler captures its own file name, asks about saving first, and
                // then opens the file.
                string file = fileName;
                _mruMenuItem.DropDownItems.Add(file, null, (s, e) => { if (AskSaveChanges()) OpenZplFile(file); });
            }
            // An empty list disables the submenu.
            _mruMenuItem.Enabled = _mruMenuItem.DropDownItems.Count > 0;
        }

        private void DataContainer_MruFilesChanged(object sender, EventArgs e)
        {
            // DataContainer events may arrive on another thread; BeginInvoke moves the menu update
            // to the UI thread.
            if (InvokeRequired)
                BeginInvoke(new Action(UpdateMruMenu));
            else
                UpdateMruMenu();
        }

        private void DataContainer_TitleChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
                BeginInvoke(new Action(UpdateTitle));
            else
                UpdateTitle();
        }

        private void UpdateTitle()
        {
            string fileName = DataContainer.Instance.ZplFileName;
            // For example, a file plan.zpl4 with unsaved changes gives "Zeitplaner - plan.zpl4 *";
            // without a file name the title shows "Unbenannt".
            Text = string.Format("Zeitplaner - {0}{1}",
                string.IsNullOrEmpty(fileName) ? "Unbenannt" : Path.GetFileName(fileName),
                DataContainer.Instance.Changed ? " *" : string.Empty);
        }

        /// <summary>
        /// Nach einer automatischen Synchronisierung werden Änderungen angezeigt und es wird
        /// gespeichert, wenn das Konto es verlangt
        /// </summary>
        private void DataContainer_SyncFinished(object sender, SyncEventArgs e)
        {
            // ChangesSaved is tested as a flag bit. Both actions are queued with BeginInvoke, and
            // the display update is queued before the save, so it runs first.
            if (e.IdsChanged || (e.Result & CalendarSyncResultState.ChangesSaved) != 0)
                BeginInvoke(new Action(SyncDatenAnzeigen));
            if (e.SaveAfterSync && !string.IsNullOrEmpty(DataContainer.Instance.ZplFileName))
                BeginInvoke(new Action(() => SaveFile()));
        }

        private void DataContainer_ZplFileChangedExternally(object sender, EventArgs e)
        {
            // The question is queued on the UI thread, and the file name is read only when the
            // queued code runs. A reload passes the stored password.
            BeginInvoke(new Action(() =>
            {
                string fileName = DataContainer.Instance.ZplFileName;
                if (MessageBox.Show(this, "Die Datei wurde außerhalb des Programms geändert. Soll sie neu geladen werden?",
                    "Zeitplaner", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DataContainer.Instance.LoadZplFile(new ZplFileReaderArguments(fileName, false, true, true, DataContainer.Instance.ZplFilePwd));
                }
            }));
        }

        private string AskPassword(string text)
        {
            string[] values = Eingabe("Passwort", new[] { text }, true);
            // Returns the single entered value, or null on Cancel.
            return values == null ? null : values[0];
        }

        /// <summary>
        /// Kleiner Eingabedialog mit einer Zeile je Beschriftung; null bei Abbruch
        /// </summary>
        private string[] Eingabe(string title, string[] labels, bool lastIsPassword)
        {
            // Each label gets a 50-pixel row with its text box below it, followed by OK and
            // Cancel. For example, three labels give a 380 by 200 client area with the buttons at
            // top 165.
            using (Form form = new Form())
            {
                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = form.MaximizeBox = false;
                form.ClientSize = new Size(380, 50 * labels.Length + 50);
                TextBox[] boxes = new TextBox[labels.Length];
                for (int i = 0; i < labels.Length; i++)
                {
                    form.Controls.Add(new Label { Text = labels[i], Left = 10, Top = 2 + 50 * i, Width = 360, Height = 28 });
                    boxes[i] = new TextBox { Left = 10, Top = 30 + 50 * i, Width = 360 };
                    form.Controls.Add(boxes[i]);
                }
                // Only the last box can be a password field; labels must hold at least one entry.
                boxes[labels.Length - 1].UseSystemPasswordChar = lastIsPassword;
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 210, Top = 50 * labels.Length + 15 };
                Button abbrechen = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Left = 295, Top = 50 * labels.Length + 15 };
                form.Controls.Add(ok);
                form.Controls.Add(abbrechen);
                // Enter confirms and Escape cancels.
                form.AcceptButton = ok;
                form.CancelButton = abbrechen;
                if (form.ShowDialog(this) != DialogResult.OK)
                    return null;
                // The values come back in the order of the labels.
                return Array.ConvertAll(boxes, b => b.Text);
            }
        }

        #endregion

        #region Extras und Hilfe

        private void GoogleSynchronisieren()
        {
            // Without the Google Sync edition, only a license message is shown.
            if (!RegistrationInfo.IsExtraGoogleSyncVersion)
            {
                MessageBox.Show(this, "Die Synchronisierung mit Google-Kalender steht nur in der Version \"Extra mit Google Sync\" zur Verfügung.",
                    "Lizenzfehler", MessageBoxButtons.OK);
                return;
            }
            using (GoogleCalendarSyncDialog dialog = new GoogleCalendarSyncDialog())
            {
                // The sync runs only after OK and when the dialog asks for it.
                if (dialog.ShowDialog(this) != DialogResult.OK || !dialog.ExecDoSync)
                    return;
                Cursor = Cursors.WaitCursor;
                // The GoogleExecAsync setting is passed to GoogleSync; the returned state is shown
                // after the data has been refreshed.
                CalendarSyncResultState result = new GoogleSync(Settings.Default.GoogleExecAsync).DoSynchronisation(dialog.GoogleSyncData);
                Cursor = Cursors.Default;
                SyncDatenAnzeigen();
                ShowSyncResult("Google-Kalender", result);
            }
        }

        private void OutlookSynchronisieren()
        {
            using (OutlookSyncDialog dialog = new OutlookSyncDialog())
            {
                // The dialog is disposed before the sync; the sync reads
                // Settings.Default.OutlookLastSyncData, and the settings are saved afterwards.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
            }
            Cursor = Cursors.WaitCursor;
            CalendarSyncResultState result = new OutlookSync().DoSynchronisation(Settings.Default.OutlookLastSyncData);
            Cursor = Cursors.Default;
            SettingsHelper.SaveSettingsSafe();
            SyncDatenAnzeigen();
            ShowSyncResult("Outlook", result);
        }

        /// <summary>
        /// Erfolg (auch mit übernommenen Änderungen) als Hinweis, sonst die Fehler des Ergebnisses
        /// </summary>
        private void ShowSyncResult(string name, CalendarSyncResultState result)
        {
            // The ChangesSaved bit is masked out before the test: ChangesSaved alone counts as
            // success, while ChangesSaved together with any other bit lists those bits as errors.
            if ((result & ~CalendarSyncResultState.ChangesSaved) == CalendarSyncResultState.None)
                MessageBox.Show(this, string.Format("Synchronisierung mit {0} beendet.", name), name,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
            {
                // Nur gesetzte Bits, je ein Name; ToString() nennt unter Mono auch die Namen für 0.
                IEnumerable<string> flags = Enum.GetValues(typeof(CalendarSyncResultState)).Cast<CalendarSyncResultState>().Distinct()
                    .Where(flag => flag != CalendarSyncResultState.None && (result & flag) == flag)
                    .Select(flag => Enum.GetName(typeof(CalendarSyncResultState), flag));
                MessageDialog.ShowErrorText(this, string.Format("Synchronisierung mit {0} beendet: {1}", name, string.Join(", ", flags)));
            }
        }

        /// <summary>
        /// Synchronisierte Termine und Aufgaben in die Tage eintragen, damit die Ansichten sie
        /// zeigen, und die Datei als geändert melden
        /// </summary>
        private static void SyncDatenAnzeigen()
        {
            // The term and task links are renewed before everything is marked as changed and the
            // change notification goes out.
            DataContainer.Instance.TerminVerbindungenErneuern();
            DataContainer.Instance.AufgabenVerbindungenErneuern();
            DataContainer.Instance.ChangedAll();
            DataContainer.Instance.NotifyDataChanged();
        }

        private void StandortprofilBearbeiten()
        {
            // If several profiles have the saved ID, the last one wins; without a match the dialog
            // uses its parameterless constructor.
            LocationProfileDialog dialog = null;
            foreach (Zeitplaner.Business.SunMoonCalc.LocationProfile profile in DataContainer.Instance.LocationProfiles)
            {
                if (profile.ID == Settings.Default.LocationProfileId)
                    dialog = new LocationProfileDialog(profile);
            }
            dialog = dialog ?? new LocationProfileDialog();
            ShowDialog(dialog);
            // After the dialog closes, only an OK result stores the profile's ID and saves the
            // settings.
            if (dialog.DialogResult == DialogResult.OK)
            {
                Settings.Default.LocationProfileId = dialog.LocationProfile.ID;
                SettingsHelper.SaveSettingsSafe();
            }
        }

        private void CheckForUpdate()
        {
            UpdateCheck check = UpdateChecker.CheckForUpdate(UpdateChecker.GetCurrentUpdateVersionNumber());
            switch (check)
            {
                case UpdateCheck.NewUpdate:
                    MessageBox.Show(this, "Es ist eine neue Version verfügbar:\n" + Settings.Default.Version4DownloadUrl, "Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case UpdateCheck.VersionIsUpToDate:
                    MessageBox.Show(this, "Sie verwenden die aktuelle Version.", "Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case UpdateCheck.NoConnection:
                    MessageDialog.ShowErrorText(this, "Es konnte keine Verbindung zum Update-Server hergestellt werden.");
                    break;
                // Any other result of the check is reported as an error.
                default:
                    MessageDialog.ShowErrorText(this, "Bei der Suche nach Updates ist ein Fehler aufgetreten.");
                    break;
            }
        }

        private void ShowInfo()
        {
            AssemblyData data = new AssemblyData();
            MessageBox.Show(this, string.Format("Zeitplaner {0}\n{1}\n\nVersion: {2}\nRegistriert für: {3} {4}",
                data.FileVersion, data.AssemblyCopyright, RegistrationInfo.VersionInfoText(),
                RegistrationInfo.GetSavedName(), RegistrationInfo.GetSavedCompany()),
                "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Nur eine gültige Lizenz wird über das Registrierungsprogramm gespeichert
        /// </summary>
        private void Registrieren()
        {
            string[] values = Eingabe("Registrieren", new[] { "Name:", "Firma:", "Lizenzschlüssel:" }, false);
            if (values == null)
                return;
            // The license check and saving happen in the overload below; this method only shows
            // the outcome.
            RegistrationCode code = Registrieren(values[0], values[1], values[2]);
            if (code == RegistrationCode.ValidLicence)
                MessageBox.Show(this, "Vielen Dank für Ihre Registrierung.", "Registrieren", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageDialog.ShowErrorText(this, RegistrationMessage(code));
        }

        internal RegistrationCode Registrieren(string name, string company, string licence)
        {
            // Only a valid license saves the name, the company and the key, keeping the stored WP
            // license, and then calls UpdateLicence on the ListBar.
            RegistrationCode code = RegistrationInfo.CheckLicence(licence);
            if (code == RegistrationCode.ValidLicence)
            {
                RegistrationInfo.SaveUserInfos(name, company, licence, RegistrationInfo.GetSavedWpLicence());
                _listBar.UpdateLicence();
            }
            return code;
        }

        private static string RegistrationMessage(RegistrationCode code)
        {
            switch (code)
            {
                case RegistrationCode.InvalidTestingLicence:
                    return "Die Testlizenz ist nicht gültig.";
                case RegistrationCode.InvalidUpdate:
                    return "Die Lizenz gilt nicht für Updates dieser Version.";
                case RegistrationCode.OutOfDate:
                    return "Die Lizenz ist abgelaufen.";
                // Any other code gets the general message.
                default:
                    return "Der Lizenzschlüssel ist ungültig.";
            }
        }

        #endregion
    }
}
