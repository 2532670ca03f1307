/*
 * Lets the user pick or add a Google account, edit that account's automatic sync settings on the
 * first tab, or set options for a one-off sync on the second tab. On load the account list is
 * filled from DataContainer and the enable-state handlers run once. Picking an account copies its
 * stored values into the controls, and the checkbox handlers then pass Enabled states (and, for
 * read-only, cleared Checked states) down to the dependent options. Closing with OK runs the
 * checks in OnClosing, registers a newly added account, and then either writes the first tab back
 * to the account or requires a sync direction on the second tab. GoogleSyncData and ExecDoSync
 * only read the controls and change no data.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Zeitplaner.Business;

namespace Zeitplaner.WinApp {
    public class GoogleCalendarSyncDialog : System.Windows.Forms.Form {
        #region Instance Variables (17) 
        /// <summary>
        /// Docked at the bottom; its help button is wired to okCancelPanel1_HelpBtnClicked.
        /// </summary>
        private OkCancelPanel okCancelPanel1;    
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// DropDownList style, so Text can only be the display text of a listed item. Items are
        /// GoogleAccount objects, and some of them may exist only here until OnClosing adds them to
        /// the DataContainer.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.CheckBox _cbReadonly;
        /// <summary>
        /// Its SelectedIndex at the moment OK is pressed decides what OnClosing does: 0 saves the
        /// auto-sync settings, 1 checks the manual sync choices.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown _upDownComingMonths;
        private System.Windows.Forms.NumericUpDown _upDownSyncHours;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox _cbAutoSync;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox _cbAutoSyncImportColors;
        private System.Windows.Forms.CheckBox _cbAutoSyncImportRules;
        private System.Windows.Forms.CheckBox _cbAutoSyncImportUpdate;
        private System.Windows.Forms.CheckBox _cbAutoSyncImportTermine;
        private System.Windows.Forms.NumericUpDown _upDownPastMonths;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox _cbSyncExports;
        private System.Windows.Forms.CheckBox _cbExportTermine;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox _cbImportColors;
        private System.Windows.Forms.CheckBox _cbImportRules;
        private System.Windows.Forms.CheckBox _cbSyncImports;
        private System.Windows.Forms.CheckBox _cbImportEvents;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox _cbAutoSyncExportUpdate;
        private System.Windows.Forms.CheckBox _cbAutoSyncExportTermine;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox _cbDeleteCancelledEvents;
        private System.Windows.Forms.CheckBox _cbAutoSyncDeleteCancelledEvents;
        private System.Windows.Forms.CheckBox _cbSyncDelGoogleEvents;
        private System.Windows.Forms.CheckBox _cbDelGoogleEvents;
        private System.Windows.Forms.CheckBox _cbSaveAfterAutoSync;
        private System.Windows.Forms.CheckBox _cbAutoSyncImportAllColors;
        private System.Windows.Forms.CheckBox _cbImportAllColors;
        private System.Windows.Forms.GroupBox groupBox6;
        /// <summary>
        /// Sits inside groupBox6 on the manual tab, so it is disabled along with that group
        /// whenever no account is selected.
        /// </summary>
        private ImportExportTimeSpan _termineImportTimeSpan;
        /// <summary>
        /// Owned by components, which disposes it. The delete button shows image index 0 and the
        /// add button shows index 1.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button _btnAdd;
        private System.Windows.Forms.Button _btnDelete;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox _tbTimeZoneName;
        /// <summary>
        /// Container passed to imageList1's constructor; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion Instance Variables 

        #region Constructors (1) 
        /* 
        * Default constructor 
        */
        public GoogleCalendarSyncDialog() {
            //
            // Required for Win32 Form Support
            //
            InitializeComponent();
        }
        #endregion Constructors 

        #region Properties (2) 
        public Zeitplaner.Data.GoogleSyncData GoogleSyncData {
            get {
                // Each read builds a new object from the current control values, so the result
                // reflects the controls at the time of the read, not at the time OK was pressed.
                Zeitplaner.Data.GoogleSyncData data = new Zeitplaner.Data.GoogleSyncData();
                // An empty account name leaves GoogleAccountName at its default instead of setting
                // an empty string.
                if (!String.IsNullOrEmpty(comboBox1.Text)) {
                    data.GoogleAccountName = comboBox1.Text;
                }
                // Taken from the checkbox, whether or not OnClosing has already copied it onto the
                // account.
                data.ReadOnly = _cbReadonly.Checked;
                // Import
                data.ImportTermine = _cbImportEvents.Checked;
                // Import and export share the one time-span control, so a manual sync always uses
                // the same period in both directions. With AllTime set, Start and End stay at
                // their GoogleSyncData defaults.
                data.ImportAllTermine = _termineImportTimeSpan.AllTime;
                if (!_termineImportTimeSpan.AllTime) {
                    data.ImportTerminStart = _termineImportTimeSpan.Start;
                    data.ImportTerminEnd = _termineImportTimeSpan.End;
                }
                // These four are read even when _cbImportEvents is unchecked. Its handler only
                // disables them and does not clear them, so earlier checks still reach the result.
                data.ImportSync = _cbSyncImports.Checked;
                data.ExecImportRules = _cbImportRules.Checked;
                data.ImportUsedColors = _cbImportColors.Checked;
                data.ImportAllColors = _cbImportAllColors.Checked;
                data.DeleteCancelledEvents = _cbDeleteCancelledEvents.Checked;
                // Export
                data.ExportTermine = _cbExportTermine.Checked;
                data.ExportAllTermine = _termineImportTimeSpan.AllTime;
                if (!_termineImportTimeSpan.AllTime) {
                    data.ExportTerminStart = _termineImportTimeSpan.Start;
                    data.ExportTerminEnd = _termineImportTimeSpan.End;
                }
                // As with import, _cbSyncExports and _cbDelGoogleEvents keep whatever Checked
                // state they had when _cbExportTermine was unchecked.
                data.ExportSync = _cbSyncExports.Checked;
                data.DeleteGoogleEvents = _cbDelGoogleEvents.Checked;
                // An empty time zone field leaves IanaTimeZoneName at its default.
                // SaveSyncSettings, by contrast, stores the text as it is.
                if (!String.IsNullOrEmpty(_tbTimeZoneName.Text)) {
                    data.IanaTimeZoneName = _tbTimeZoneName.Text;
                }
                return data;
            }
        }

        /// <summary>
        /// True if either manual option on the second tab is checked, or if auto sync is on,
        /// whichever tab is selected.
        /// </summary>
        public bool ExecDoSync {
            get {
                return _cbAutoSync.Checked || _cbImportEvents.Checked || _cbExportTermine.Checked;
            }
        }
        #endregion Properties 

        #region Event-Handling (11) 
        private void GoogleCalendarSyncDialog_Load(object sender, System.EventArgs e) {
            comboBox1.Items.Clear();
            // Only accounts already stored in the DataContainer appear at first. Accounts added
            // with the add button join this list later.
            foreach (GoogleAccount account in Zeitplaner.Data.DataContainer.Instance.GoogleAccounts) {
                comboBox1.Items.Add(account);
            }
            // The default manual period runs from three months back to one year ahead, counted
            // from the moment the dialog loads.
            _termineImportTimeSpan.Start = System.DateTime.Now.AddMonths(-3);
            _termineImportTimeSpan.End = System.DateTime.Now.AddYears(1);
            _termineImportTimeSpan.AllTime = false;

            // CheckedChanged fires only when a value actually changes, so the handlers are called
            // directly once. This makes each control's Enabled state match its starting Checked
            // value.
            _cbImportEvents_CheckedChanged(this, EventArgs.Empty);
            _cbExportTermine_CheckedChanged(this, EventArgs.Empty);

            _cbAutoSyncImportTermine_CheckedChanged(this, EventArgs.Empty);
            _cbAutoSyncExportTermine_CheckedChanged(this, EventArgs.Empty);
            _cbAutoSync_CheckedChanged(this, EventArgs.Empty);

            // Called last, with nothing selected yet. It loads the default values and disables the
            // account-dependent controls. Any checkbox it changes fires its own handler again.
            comboBox1_SelectedIndexChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The checks run only for OK. Each failure sets e.Cancel, which keeps the dialog open with
        /// its state unchanged. The order decides which single error message the user sees.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e) {
            // Any other result, such as Cancel, skips every check and every write and simply
            // closes.
            if (this.DialogResult == DialogResult.OK) {
                // Prüfung auf doppelt Editorkonten
                if (!Zeitplaner.Data.DataContainer.Instance.CheckEditorAccounts()) {
                    MessageDialog.ShowErrorInvalidEditorAccount(this);
                    e.Cancel = true;
                    return;
                }
                // Prüfung ob Zeitplanerdatei noch in Benutzung
                if (Zeitplaner.Data.DataContainer.Instance.CheckZplFileIsInUse()) {
                    // The message is given the current editor of the file so that it can be shown
                    // to the user.
                    MessageDialog.ShowErrorZplFileIsInUse(this, Zeitplaner.Data.DataContainer.Instance.GetCurrentZplFileEditor());
                    e.Cancel = true;
                    return;
                }
                // Kontoname vorhanden?
                if (String.IsNullOrEmpty(comboBox1.Text)) {
                    MessageDialog.ShowMissingGoogleAccountError(this);
                    e.Cancel = true;
                    return;
                }
                // Zeichenprüfung
                System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("^[a-z,A-Z,0-9]+$");
                if (!r.IsMatch(comboBox1.Text)) {
                    MessageDialog.ShowErrorNotAllowedChars(this);
                    e.Cancel = true;
                    return;
                }
                // The result seeds tdChanged, so fixed ids, a read-only change and a newly added
                // account all lead to a single NotifyDataChanged call.
                bool tdChanged = Zeitplaner.Data.DataContainer.Instance.Termine.CheckAndFixAllTerminIds();

                // Googlekonto ermitteln
                GoogleAccount selGoogleAccount = comboBox1.SelectedItem as GoogleAccount;
                // The read-only flag is written straight onto the shared account object, so the
                // change is visible to other code before the dialog has even closed.
                if (selGoogleAccount.ReadOnly != _cbReadonly.Checked) {
                    selGoogleAccount.ReadOnly = _cbReadonly.Checked;
                    tdChanged = true;
                }
                // Accounts created with the add button exist only in the combo box until here.
                // Cancelling the dialog discards them.
                if (!Zeitplaner.Data.DataContainer.Instance.GoogleAccounts.Contains(selGoogleAccount)) {
                    // Together with the read-only change and the id fix, this runs before the
                    // tab-specific check below. If that check cancels closing, these changes stay
                    // in place.
                    Zeitplaner.Data.DataContainer.Instance.GoogleAccounts.Add(selGoogleAccount);
                    tdChanged = true;
                }
                if (tdChanged) {
                    // Called at most once here. SaveSyncSettings may call it a second time for the
                    // first tab.
                    Zeitplaner.Data.DataContainer.Instance.NotifyDataChanged();
                }
                // The auto-sync settings are written to the account only when the first tab is
                // selected at OK. Edits made there and then left by switching tabs are dropped.
                if (this.tabControl1.SelectedIndex == 0) {
                    SaveSyncSettings();
                } else if (this.tabControl1.SelectedIndex == 1) {
                    // On the manual tab, OK means "sync now", so at least one direction is
                    // required.
                    if (!_cbImportEvents.Checked && !_cbExportTermine.Checked) {
                        MessageDialog.ShowErrorNothingSelectedToSync(this);
                        e.Cancel = true;
                        return;
                    }
                }
            }
            // Reached only when no check has cancelled. The early returns skip this call, so the
            // base Closing logic does not run for an OK that was rejected.
            base.OnClosing(e);
        }

        /// <summary>
        /// Read-only disables both export checkboxes and clears every export option. Unchecking it
        /// re-enables them but does not restore the earlier checks.
        /// </summary>
        private void _cbReadonly_CheckedChanged(object sender, EventArgs e) {
            // Setting the two export checkboxes to false below raises their own CheckedChanged
            // handlers. Those handlers disable _cbSyncExports, _cbDelGoogleEvents,
            // _cbAutoSyncExportUpdate and _cbSyncDelGoogleEvents. This happens only if the
            // checkbox had been checked; otherwise the dependent controls were already disabled.
            bool flag = _cbReadonly.Checked;
            _cbExportTermine.Enabled = !flag;
            _cbAutoSyncExportTermine.Enabled = !flag;
            // Unchecking read-only only re-enables the two export checkboxes. The options that
            // depend on them stay disabled until their parent checkbox is checked again.
            if (flag) {
                _cbExportTermine.Checked = false;
                _cbSyncExports.Checked = false;
                _cbAutoSyncExportTermine.Checked = false;
                _cbAutoSyncExportUpdate.Checked = false;
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e) {
            GoogleAccount acc = comboBox1.SelectedItem as GoogleAccount;
            if (acc != null) {
                // This is set first, so any clearing done by the read-only handler happens before
                // the account's own auto-sync export values are assigned. Those values are then
                // shown as stored, even though a read-only account keeps _cbAutoSyncExportTermine
                // disabled.
                _cbReadonly.Checked = acc.ReadOnly;
                // Assigning this runs _cbAutoSync_CheckedChanged whenever the value changes, which
                // enables or disables the auto-sync groups to match the account.
                _cbAutoSync.Checked = acc.AutoSync;
                // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum.
                // Stored values must lie in 1..24 hours, 1..50 past months and 1..99 coming
                // months.
                _upDownSyncHours.Value = acc.SyncRepeatHours;
                _upDownPastMonths.Value = acc.SyncPastMonths;
                _upDownComingMonths.Value = acc.SyncNextMonths;
                // Each of these two assignments raises its handler when the value changes, which
                // updates the Enabled state of the options beneath it.
                _cbAutoSyncImportTermine.Checked = acc.SyncImportTermine;
                _cbAutoSyncExportTermine.Checked = acc.SyncExportTermine;
                _cbAutoSyncImportUpdate.Checked = acc.SyncImportUpdate;
                _cbAutoSyncImportRules.Checked = acc.SyncImportRules;
                _cbAutoSyncImportColors.Checked = acc.SyncImportUsedColors;
                _cbAutoSyncImportAllColors.Checked = acc.SyncImportAllColors;
                _cbAutoSyncExportUpdate.Checked = acc.SyncExportUpdate;
                _cbAutoSyncDeleteCancelledEvents.Checked = acc.SyncDeleteCancelledEvents;
                _cbSyncDelGoogleEvents.Checked = acc.SyncDeleteEventsInGoogle;
                _cbSaveAfterAutoSync.Checked = acc.SaveAfterSync;
                // The stored name is shown as it is, including an empty one. GoogleSyncData then
                // falls back to its own default when the box is empty.
                _tbTimeZoneName.Text = acc.IanaTimeZoneName;
            } else {
                _cbReadonly.Checked = false;
                _cbAutoSync.Checked = false;
                // These defaults repeat the designer's starting values: 1 hour, 3 past months and
                // 24 coming months.
                _upDownSyncHours.Value = 1;
                _upDownPastMonths.Value = 3;
                _upDownComingMonths.Value = 24;
                _cbAutoSyncImportTermine.Checked = false;
                _cbAutoSyncExportTermine.Checked = false;
                _cbAutoSyncImportUpdate.Checked = false;
                _cbAutoSyncImportRules.Checked = false;
                _cbAutoSyncImportColors.Checked = false;
                _cbAutoSyncImportAllColors.Checked = false;
                _cbAutoSyncExportUpdate.Checked = false;
                _cbAutoSyncDeleteCancelledEvents.Checked = false;
                _cbSyncDelGoogleEvents.Checked = false;
                _cbSaveAfterAutoSync.Checked = false;
                // An IANA time zone name, used as the default when no account is selected.
                _tbTimeZoneName.Text = "Europe/Berlin";
            }
            // Without a selected account, only the read-only, auto-sync and manual-tab groups are
            // disabled. The auto-sync groups follow _cbAutoSync, which is unchecked here.
            bool flag = (acc != null);
            _cbReadonly.Enabled = flag;
            _cbAutoSync.Enabled = flag;
            groupBox1.Enabled = flag;
            groupBox2.Enabled = flag;
            groupBox6.Enabled = flag;
        }

        /// <summary>
        /// Enables the manual import options only while import is checked. A disabled groupBox1
        /// still overrides this, because a disabled parent disables all of its children.
        /// </summary>
        private void _cbImportEvents_CheckedChanged(object sender, EventArgs e) {
            bool flag = _cbImportEvents.Checked;
            _cbSyncImports.Enabled = flag;
            _cbImportRules.Enabled = flag;
            _cbImportColors.Enabled = flag;
            _cbImportAllColors.Enabled = flag;
            _cbDeleteCancelledEvents.Enabled = flag;
        }

        /// <summary>
        /// Mirrors the import handler for the manual export options.
        /// </summary>
        private void _cbExportTermine_CheckedChanged(object sender, EventArgs e) {
            bool flag = _cbExportTermine.Checked;
            _cbSyncExports.Enabled = flag;
            _cbDelGoogleEvents.Enabled = flag;
        }

        private void okCancelPanel1_HelpBtnClicked(object sender, EventArgs e) {
            // Opens the help topic for this dialog by its key.
            Helper.ShowHelp(this, "importexport/google");
        }

        /// <summary>
        /// Copies the first tab's controls back onto the selected account object in place. It is
        /// called from OnClosing only.
        /// </summary>
        private void SaveSyncSettings() {
            // The read-only flag is not handled here, because OnClosing writes it directly before
            // calling this method.
            GoogleAccount acc = comboBox1.SelectedItem as GoogleAccount;
            if (acc != null) {
                acc.AutoSync = _cbAutoSync.Checked;
                acc.SaveAfterSync = _cbSaveAfterAutoSync.Checked;
                // DecimalPlaces is left at 0, so the cast drops no fraction. The values stay
                // within the ranges set in the designer.
                acc.SyncRepeatHours = (int)_upDownSyncHours.Value;
                acc.SyncPastMonths = (int)_upDownPastMonths.Value;
                acc.SyncNextMonths = (int)_upDownComingMonths.Value;
                acc.SyncImportTermine = _cbAutoSyncImportTermine.Checked;
                acc.SyncExportTermine = _cbAutoSyncExportTermine.Checked;
                acc.SyncImportUpdate = _cbAutoSyncImportUpdate.Checked;
                acc.SyncImportRules = _cbAutoSyncImportRules.Checked;
                acc.SyncImportUsedColors = _cbAutoSyncImportColors.Checked;
                acc.SyncImportAllColors = _cbAutoSyncImportAllColors.Checked;
                acc.SyncExportUpdate = _cbAutoSyncExportUpdate.Checked;
                acc.SyncDeleteCancelledEvents = _cbAutoSyncDeleteCancelledEvents.Checked;
                acc.SyncDeleteEventsInGoogle = _cbSyncDelGoogleEvents.Checked;
                // The text is stored even when it is empty, unlike in GoogleSyncData.
                acc.IanaTimeZoneName = _tbTimeZoneName.Text;
                // Data is reported as changed only when an account is selected. Without one,
                // nothing is written.
                Zeitplaner.Data.DataContainer.Instance.NotifyDataChanged();
            }
        }

        /// <summary>
        /// These options are also covered by groupBox3, so they are only usable when both auto sync
        /// and auto-sync import are checked.
        /// </summary>
        private void _cbAutoSyncImportTermine_CheckedChanged(object sender, System.EventArgs e) {
            bool isChecked = _cbAutoSyncImportTermine.Checked;
            _cbAutoSyncImportColors.Enabled = isChecked;
            _cbAutoSyncImportAllColors.Enabled = isChecked;
            _cbAutoSyncImportRules.Enabled = isChecked;
            _cbAutoSyncImportUpdate.Enabled = isChecked;
            _cbAutoSyncDeleteCancelledEvents.Enabled = isChecked;
        }

        /// <summary>
        /// Controls inside groupBox4. The export checkbox itself may also be disabled by read-only,
        /// which leaves these options unreachable.
        /// </summary>
        private void _cbAutoSyncExportTermine_CheckedChanged(object sender, System.EventArgs e) {                
            _cbAutoSyncExportUpdate.Enabled = _cbAutoSyncExportTermine.Checked;
            _cbSyncDelGoogleEvents.Enabled = _cbAutoSyncExportTermine.Checked;
        }

        /// <summary>
        /// Switches on or off the three groups and the two loose controls on the first tab. Inner
        /// options still follow their own parent checkboxes.
        /// </summary>
        private void _cbAutoSync_CheckedChanged(object sender, System.EventArgs e) {
            bool isChecked = _cbAutoSync.Checked;            
            groupBox3.Enabled = isChecked;
            groupBox4.Enabled = isChecked;
            groupBox5.Enabled = isChecked;
            // The hours field and the save checkbox sit outside the group boxes, so they have to
            // be switched individually.
            _upDownSyncHours.Enabled = isChecked;
            _cbSaveAfterAutoSync.Enabled = isChecked;
        }

        private void _btnAdd_Click(object sender, System.EventArgs e) {
            // The name entered here is not checked at this point. The character check runs only
            // when OK is pressed on the main dialog.
            Dialoge.GoogleAccountNameDialog dlg = new Dialoge.GoogleAccountNameDialog();
            if (dlg.ShowDialog(this) == DialogResult.OK) {
                // The new account is not yet in the DataContainer. OnClosing adds it when OK
                // passes all checks.
                GoogleAccount acc = new GoogleAccount();
                acc.Name = dlg.Value;
                comboBox1.Items.Add(acc);
                // Changing the selection normally raises SelectedIndexChanged already. The direct
                // call below repeats the same refresh, and running it twice leads to the same
                // state.
                comboBox1.SelectedItem = acc;
                comboBox1_SelectedIndexChanged(sender, e);
            }
        }

        private void _btnDelete_Click(object sender, System.EventArgs e) {
            GoogleAccount acc = comboBox1.SelectedItem as GoogleAccount;
            if (acc != null) {
                // Nothing changes unless the user confirms with Yes.
                if (MessageDialog.ShowConfirmDeleteGoogleAccount(this, acc) == DialogResult.Yes) {
                    // AutoSync is cleared before removal, so any code still holding this account
                    // object no longer treats it as auto-syncing.
                    acc.AutoSync = false;
                    // It is removed from the combo box before the DataContainer, so the refresh
                    // below sees the list without it.
                    comboBox1.Items.Remove(acc);
                    // Deletion takes effect in the DataContainer at once. Cancelling the dialog
                    // does not bring the account back.
                    Zeitplaner.Data.DataContainer.Instance.GoogleAccounts.Remove(acc);
                    Zeitplaner.Data.DataContainer.Instance.NotifyDataChanged();
                    // Refreshes the controls for whatever is selected after the removal, possibly
                    // nothing, which brings back the defaults.
                    comboBox1_SelectedIndexChanged(sender, e);
                }
            }
        }
        #endregion Event-Handling 

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Only managed cleanup happens when disposing is true. The base call always runs so
            // the form releases its own resources.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GoogleCalendarSyncDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this._cbReadonly = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this._cbSaveAfterAutoSync = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this._upDownPastMonths = new System.Windows.Forms.NumericUpDown();
            this._upDownComingMonths = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this._cbSyncDelGoogleEvents = new System.Windows.Forms.CheckBox();
            this._cbAutoSyncExportUpdate = new System.Windows.Forms.CheckBox();
            this._cbAutoSyncExportTermine = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this._upDownSyncHours = new System.Windows.Forms.NumericUpDown();
            this._cbAutoSync = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this._cbAutoSyncImportAllColors = new System.Windows.Forms.CheckBox();
            this._cbAutoSyncDeleteCancelledEvents = new System.Windows.Forms.CheckBox();
            this._cbAutoSyncImportColors = new System.Windows.Forms.CheckBox();
            this._cbAutoSyncImportRules = new System.Windows.Forms.CheckBox();
            this._cbAutoSyncImportUpdate = new System.Windows.Forms.CheckBox();
            this._cbAutoSyncImportTermine = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this._termineImportTimeSpan = new Zeitplaner.WinApp.ImportExportTimeSpan();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._cbDelGoogleEvents = new System.Windows.Forms.CheckBox();
            this._cbSyncExports = new System.Windows.Forms.CheckBox();
            this._cbExportTermine = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._cbImportAllColors = new System.Windows.Forms.CheckBox();
            this._cbDeleteCancelledEvents = new System.Windows.Forms.CheckBox();
            this._cbImportColors = new System.Windows.Forms.CheckBox();
            this._cbImportRules = new System.Windows.Forms.CheckBox();
            this._cbSyncImports = new System.Windows.Forms.CheckBox();
            this._cbImportEvents = new System.Windows.Forms.CheckBox();
            this.okCancelPanel1 = new OkCancelPanel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this._btnAdd = new System.Windows.Forms.Button();
            this._btnDelete = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this._tbTimeZoneName = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._upDownPastMonths)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._upDownComingMonths)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._upDownSyncHours)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Name des Google Kontos:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(680, 56);
            this.label2.TabIndex = 4;
            this.label2.Text = resources.GetString("label2.Text");
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(152, 72);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(216, 21);
            this.comboBox1.TabIndex = 5;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // _cbReadonly
            // 
            this._cbReadonly.AutoSize = true;
            this._cbReadonly.Location = new System.Drawing.Point(456, 72);
            this._cbReadonly.Name = "_cbReadonly";
            this._cbReadonly.Size = new System.Drawing.Size(232, 17);
            this._cbReadonly.TabIndex = 7;
            this._cbReadonly.Text = "Nur lesender Zugriff auf das Konto erlauben";
            this._cbReadonly.UseVisualStyleBackColor = true;
            this._cbReadonly.CheckedChanged += new System.EventHandler(this._cbReadonly_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(16, 112);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(680, 336);
            this.tabControl1.TabIndex = 8;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this._cbSaveAfterAutoSync);
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this._upDownSyncHours);
            this.tabPage1.Controls.Add(this._cbAutoSync);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(672, 310);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Einstellungen für automatische Synchronisierung";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // _cbSaveAfterAutoSync
            // 
            this._cbSaveAfterAutoSync.AutoSize = true;
            this._cbSaveAfterAutoSync.Location = new System.Drawing.Point(424, 16);
            this._cbSaveAfterAutoSync.Name = "_cbSaveAfterAutoSync";
            this._cbSaveAfterAutoSync.Size = new System.Drawing.Size(241, 17);
            this._cbSaveAfterAutoSync.TabIndex = 25;
            this._cbSaveAfterAutoSync.Text = "Termindatei nach Synchronisierung speichern";
            this._cbSaveAfterAutoSync.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this._upDownPastMonths);
            this.groupBox5.Controls.Add(this._upDownComingMonths);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Location = new System.Drawing.Point(8, 40);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(656, 56);
            this.groupBox5.TabIndex = 24;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Zu synchronisierender Zeitraum";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(304, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 13);
            this.label6.TabIndex = 20;
            this.label6.Text = "die nächsten";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(87, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "die vergangenen";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(464, 32);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(43, 13);
            this.label7.TabIndex = 22;
            this.label7.Text = "Monate";
            // 
            // _upDownPastMonths
            // 
            this._upDownPastMonths.Location = new System.Drawing.Point(120, 24);
            this._upDownPastMonths.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this._upDownPastMonths.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._upDownPastMonths.Name = "_upDownPastMonths";
            this._upDownPastMonths.Size = new System.Drawing.Size(72, 20);
            this._upDownPastMonths.TabIndex = 18;
            this._upDownPastMonths.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // _upDownComingMonths
            // 
            this._upDownComingMonths.Location = new System.Drawing.Point(384, 24);
            this._upDownComingMonths.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this._upDownComingMonths.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._upDownComingMonths.Name = "_upDownComingMonths";
            this._upDownComingMonths.Size = new System.Drawing.Size(72, 20);
            this._upDownComingMonths.TabIndex = 21;
            this._upDownComingMonths.Value = new decimal(new int[] {
            24,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(200, 32);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 13);
            this.label5.TabIndex = 19;
            this.label5.Text = "Monate";
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this._cbSyncDelGoogleEvents);
            this.groupBox4.Controls.Add(this._cbAutoSyncExportUpdate);
            this.groupBox4.Controls.Add(this._cbAutoSyncExportTermine);
            this.groupBox4.Location = new System.Drawing.Point(8, 232);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(656, 72);
            this.groupBox4.TabIndex = 23;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Export nach Google Kalender";
            // 
            // _cbSyncDelGoogleEvents
            // 
            this._cbSyncDelGoogleEvents.AutoSize = true;
            this._cbSyncDelGoogleEvents.Location = new System.Drawing.Point(112, 48);
            this._cbSyncDelGoogleEvents.Name = "_cbSyncDelGoogleEvents";
            this._cbSyncDelGoogleEvents.Size = new System.Drawing.Size(265, 17);
            this._cbSyncDelGoogleEvents.TabIndex = 8;
            this._cbSyncDelGoogleEvents.Text = "Im Zeitplaner gelöschte Termine in Google löschen";
            this._cbSyncDelGoogleEvents.UseVisualStyleBackColor = true;
            // 
            // _cbAutoSyncExportUpdate
            // 
            this._cbAutoSyncExportUpdate.AutoSize = true;
            this._cbAutoSyncExportUpdate.Location = new System.Drawing.Point(112, 24);
            this._cbAutoSyncExportUpdate.Name = "_cbAutoSyncExportUpdate";
            this._cbAutoSyncExportUpdate.Size = new System.Drawing.Size(481, 17);
            this._cbAutoSyncExportUpdate.TabIndex = 7;
            this._cbAutoSyncExportUpdate.Text = "Änderungen an bestehenden Daten abgleichen (der zuletzt geänderte Eintrag wird üb" +
    "ernommen)";
            this._cbAutoSyncExportUpdate.UseVisualStyleBackColor = true;
            // 
            // _cbAutoSyncExportTermine
            // 
            this._cbAutoSyncExportTermine.AutoSize = true;
            this._cbAutoSyncExportTermine.Location = new System.Drawing.Point(24, 24);
            this._cbAutoSyncExportTermine.Name = "_cbAutoSyncExportTermine";
            this._cbAutoSyncExportTermine.Size = new System.Drawing.Size(64, 17);
            this._cbAutoSyncExportTermine.TabIndex = 0;
            this._cbAutoSyncExportTermine.Text = "Termine";
            this._cbAutoSyncExportTermine.UseVisualStyleBackColor = true;
            this._cbAutoSyncExportTermine.CheckedChanged += new System.EventHandler(this._cbAutoSyncExportTermine_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(320, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Stunden";
            // 
            // _upDownSyncHours
            // 
            this._upDownSyncHours.Location = new System.Drawing.Point(264, 16);
            this._upDownSyncHours.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this._upDownSyncHours.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._upDownSyncHours.Name = "_upDownSyncHours";
            this._upDownSyncHours.Size = new System.Drawing.Size(48, 20);
            this._upDownSyncHours.TabIndex = 5;
            this._upDownSyncHours.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _cbAutoSync
            // 
            this._cbAutoSync.AutoSize = true;
            this._cbAutoSync.Location = new System.Drawing.Point(8, 16);
            this._cbAutoSync.Name = "_cbAutoSync";
            this._cbAutoSync.Size = new System.Drawing.Size(252, 17);
            this._cbAutoSync.TabIndex = 4;
            this._cbAutoSync.Text = "automatische Synchronisierung durchführen alle";
            this._cbAutoSync.UseVisualStyleBackColor = true;
            this._cbAutoSync.CheckedChanged += new System.EventHandler(this._cbAutoSync_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this._cbAutoSyncImportAllColors);
            this.groupBox3.Controls.Add(this._cbAutoSyncDeleteCancelledEvents);
            this.groupBox3.Controls.Add(this._cbAutoSyncImportColors);
            this.groupBox3.Controls.Add(this._cbAutoSyncImportRules);
            this.groupBox3.Controls.Add(this._cbAutoSyncImportUpdate);
            this.groupBox3.Controls.Add(this._cbAutoSyncImportTermine);
            this.groupBox3.Location = new System.Drawing.Point(8, 104);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(656, 120);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Import des Google Kalenders";
            // 
            // _cbAutoSyncImportAllColors
            // 
            this._cbAutoSyncImportAllColors.AutoSize = true;
            this._cbAutoSyncImportAllColors.Location = new System.Drawing.Point(456, 72);
            this._cbAutoSyncImportAllColors.Name = "_cbAutoSyncImportAllColors";
            this._cbAutoSyncImportAllColors.Size = new System.Drawing.Size(133, 17);
            this._cbAutoSyncImportAllColors.TabIndex = 20;
            this._cbAutoSyncImportAllColors.Text = "Alle Farben importieren";
            this._cbAutoSyncImportAllColors.UseVisualStyleBackColor = true;
            // 
            // _cbAutoSyncDeleteCancelledEvents
            // 
            this._cbAutoSyncDeleteCancelledEvents.AutoSize = true;
            this._cbAutoSyncDeleteCancelledEvents.Location = new System.Drawing.Point(112, 96);
            this._cbAutoSyncDeleteCancelledEvents.Name = "_cbAutoSyncDeleteCancelledEvents";
            this._cbAutoSyncDeleteCancelledEvents.Size = new System.Drawing.Size(307, 17);
            this._cbAutoSyncDeleteCancelledEvents.TabIndex = 19;
            this._cbAutoSyncDeleteCancelledEvents.Text = "Google Termine mit Status \'Cancelled\' im Zeitplaner löschen";
            this._cbAutoSyncDeleteCancelledEvents.UseVisualStyleBackColor = true;
            // 
            // _cbAutoSyncImportColors
            // 
            this._cbAutoSyncImportColors.AutoSize = true;
            this._cbAutoSyncImportColors.Location = new System.Drawing.Point(112, 72);
            this._cbAutoSyncImportColors.Name = "_cbAutoSyncImportColors";
            this._cbAutoSyncImportColors.Size = new System.Drawing.Size(314, 17);
            this._cbAutoSyncImportColors.TabIndex = 16;
            this._cbAutoSyncImportColors.Text = "Verwendete Farben von Google übernehmen und importieren";
            this._cbAutoSyncImportColors.UseVisualStyleBackColor = true;
            // 
            // _cbAutoSyncImportRules
            // 
            this._cbAutoSyncImportRules.AutoSize = true;
            this._cbAutoSyncImportRules.Location = new System.Drawing.Point(112, 48);
            this._cbAutoSyncImportRules.Name = "_cbAutoSyncImportRules";
            this._cbAutoSyncImportRules.Size = new System.Drawing.Size(220, 17);
            this._cbAutoSyncImportRules.TabIndex = 8;
            this._cbAutoSyncImportRules.Text = "Importregeln für neue Termine anwenden";
            this._cbAutoSyncImportRules.UseVisualStyleBackColor = true;
            // 
            // _cbAutoSyncImportUpdate
            // 
            this._cbAutoSyncImportUpdate.AutoSize = true;
            this._cbAutoSyncImportUpdate.Location = new System.Drawing.Point(112, 24);
            this._cbAutoSyncImportUpdate.Name = "_cbAutoSyncImportUpdate";
            this._cbAutoSyncImportUpdate.Size = new System.Drawing.Size(481, 17);
            this._cbAutoSyncImportUpdate.TabIndex = 7;
            this._cbAutoSyncImportUpdate.Text = "Änderungen an bestehenden Daten abgleichen (der zuletzt geänderte Eintrag wird üb" +
    "ernommen)";
            this._cbAutoSyncImportUpdate.UseVisualStyleBackColor = true;
            // 
            // _cbAutoSyncImportTermine
            // 
            this._cbAutoSyncImportTermine.AutoSize = true;
            this._cbAutoSyncImportTermine.Location = new System.Drawing.Point(16, 24);
            this._cbAutoSyncImportTermine.Name = "_cbAutoSyncImportTermine";
            this._cbAutoSyncImportTermine.Size = new System.Drawing.Size(64, 17);
            this._cbAutoSyncImportTermine.TabIndex = 0;
            this._cbAutoSyncImportTermine.Text = "Termine";
            this._cbAutoSyncImportTermine.UseVisualStyleBackColor = true;
            this._cbAutoSyncImportTermine.CheckedChanged += new System.EventHandler(this._cbAutoSyncImportTermine_CheckedChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox6);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(672, 310);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Manuelle Synchronisierung durchführen";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox6.Controls.Add(this._termineImportTimeSpan);
            this.groupBox6.Location = new System.Drawing.Point(8, 8);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(656, 64);
            this.groupBox6.TabIndex = 8;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Zu synchronisierender Zeitraum";
            // 
            // _termineImportTimeSpan
            // 
            this._termineImportTimeSpan.Location = new System.Drawing.Point(24, 24);
            this._termineImportTimeSpan.Name = "_termineImportTimeSpan";
            this._termineImportTimeSpan.Size = new System.Drawing.Size(389, 25);
            this._termineImportTimeSpan.TabIndex = 16;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this._cbDelGoogleEvents);
            this.groupBox2.Controls.Add(this._cbSyncExports);
            this.groupBox2.Controls.Add(this._cbExportTermine);
            this.groupBox2.Location = new System.Drawing.Point(8, 216);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(656, 88);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Export nach Google Kalender";
            // 
            // _cbDelGoogleEvents
            // 
            this._cbDelGoogleEvents.AutoSize = true;
            this._cbDelGoogleEvents.Location = new System.Drawing.Point(104, 56);
            this._cbDelGoogleEvents.Name = "_cbDelGoogleEvents";
            this._cbDelGoogleEvents.Size = new System.Drawing.Size(265, 17);
            this._cbDelGoogleEvents.TabIndex = 16;
            this._cbDelGoogleEvents.Text = "Im Zeitplaner gelöschte Termine in Google löschen";
            this._cbDelGoogleEvents.UseVisualStyleBackColor = true;
            // 
            // _cbSyncExports
            // 
            this._cbSyncExports.AutoSize = true;
            this._cbSyncExports.Location = new System.Drawing.Point(104, 32);
            this._cbSyncExports.Name = "_cbSyncExports";
            this._cbSyncExports.Size = new System.Drawing.Size(481, 17);
            this._cbSyncExports.TabIndex = 7;
            this._cbSyncExports.Text = "Änderungen an bestehenden Daten abgleichen (der zuletzt geänderte Eintrag wird üb" +
    "ernommen)";
            this._cbSyncExports.UseVisualStyleBackColor = true;
            // 
            // _cbExportTermine
            // 
            this._cbExportTermine.AutoSize = true;
            this._cbExportTermine.Location = new System.Drawing.Point(24, 32);
            this._cbExportTermine.Name = "_cbExportTermine";
            this._cbExportTermine.Size = new System.Drawing.Size(64, 17);
            this._cbExportTermine.TabIndex = 0;
            this._cbExportTermine.Text = "Termine";
            this._cbExportTermine.UseVisualStyleBackColor = true;
            this._cbExportTermine.CheckedChanged += new System.EventHandler(this._cbExportTermine_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this._cbImportAllColors);
            this.groupBox1.Controls.Add(this._cbDeleteCancelledEvents);
            this.groupBox1.Controls.Add(this._cbImportColors);
            this.groupBox1.Controls.Add(this._cbImportRules);
            this.groupBox1.Controls.Add(this._cbSyncImports);
            this.groupBox1.Controls.Add(this._cbImportEvents);
            this.groupBox1.Location = new System.Drawing.Point(8, 80);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(656, 128);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Import des Google Kalenders";
            // 
            // _cbImportAllColors
            // 
            this._cbImportAllColors.AutoSize = true;
            this._cbImportAllColors.Location = new System.Drawing.Point(448, 72);
            this._cbImportAllColors.Name = "_cbImportAllColors";
            this._cbImportAllColors.Size = new System.Drawing.Size(133, 17);
            this._cbImportAllColors.TabIndex = 21;
            this._cbImportAllColors.Text = "Alle Farben importieren";
            this._cbImportAllColors.UseVisualStyleBackColor = true;
            // 
            // _cbDeleteCancelledEvents
            // 
            this._cbDeleteCancelledEvents.AutoSize = true;
            this._cbDeleteCancelledEvents.Location = new System.Drawing.Point(96, 96);
            this._cbDeleteCancelledEvents.Name = "_cbDeleteCancelledEvents";
            this._cbDeleteCancelledEvents.Size = new System.Drawing.Size(307, 17);
            this._cbDeleteCancelledEvents.TabIndex = 18;
            this._cbDeleteCancelledEvents.Text = "Google Termine mit Status \'Cancelled\' im Zeitplaner löschen";
            this._cbDeleteCancelledEvents.UseVisualStyleBackColor = true;
            // 
            // _cbImportColors
            // 
            this._cbImportColors.AutoSize = true;
            this._cbImportColors.Location = new System.Drawing.Point(96, 72);
            this._cbImportColors.Name = "_cbImportColors";
            this._cbImportColors.Size = new System.Drawing.Size(314, 17);
            this._cbImportColors.TabIndex = 16;
            this._cbImportColors.Text = "Verwendete Farben von Google übernehmen und importieren";
            this._cbImportColors.UseVisualStyleBackColor = true;
            // 
            // _cbImportRules
            // 
            this._cbImportRules.AutoSize = true;
            this._cbImportRules.Location = new System.Drawing.Point(96, 48);
            this._cbImportRules.Name = "_cbImportRules";
            this._cbImportRules.Size = new System.Drawing.Size(220, 17);
            this._cbImportRules.TabIndex = 8;
            this._cbImportRules.Text = "Importregeln für neue Termine anwenden";
            this._cbImportRules.UseVisualStyleBackColor = true;
            // 
            // _cbSyncImports
            // 
            this._cbSyncImports.AutoSize = true;
            this._cbSyncImports.Location = new System.Drawing.Point(96, 24);
            this._cbSyncImports.Name = "_cbSyncImports";
            this._cbSyncImports.Size = new System.Drawing.Size(481, 17);
            this._cbSyncImports.TabIndex = 7;
            this._cbSyncImports.Text = "Änderungen an bestehenden Daten abgleichen (der zuletzt geänderte Eintrag wird üb" +
    "ernommen)";
            this._cbSyncImports.UseVisualStyleBackColor = true;
            // 
            // _cbImportEvents
            // 
            this._cbImportEvents.AutoSize = true;
            this._cbImportEvents.Location = new System.Drawing.Point(16, 24);
            this._cbImportEvents.Name = "_cbImportEvents";
            this._cbImportEvents.Size = new System.Drawing.Size(64, 17);
            this._cbImportEvents.TabIndex = 0;
            this._cbImportEvents.Text = "Termine";
            this._cbImportEvents.UseVisualStyleBackColor = true;
            this._cbImportEvents.CheckedChanged += new System.EventHandler(this._cbImportEvents_CheckedChanged);
            // 
            // okCancelPanel1
            // 
            this.okCancelPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.okCancelPanel1.EnableOkBtn = true;
            this.okCancelPanel1.Location = new System.Drawing.Point(0, 452);
            this.okCancelPanel1.Name = "okCancelPanel1";
            this.okCancelPanel1.ShowHelpBtn = true;
            this.okCancelPanel1.ShowRunAsImageOkBtn = false;
            this.okCancelPanel1.Size = new System.Drawing.Size(706, 32);
            this.okCancelPanel1.TabIndex = 0;
            this.okCancelPanel1.HelpBtnClicked += new System.EventHandler(this.okCancelPanel1_HelpBtnClicked);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "loeschen1.bmp");
            this.imageList1.Images.SetKeyName(1, "plus.bmp");
            // 
            // _btnAdd
            // 
            this._btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnAdd.ImageIndex = 1;
            this._btnAdd.ImageList = this.imageList1;
            this._btnAdd.Location = new System.Drawing.Point(376, 72);
            this._btnAdd.Name = "_btnAdd";
            this._btnAdd.Size = new System.Drawing.Size(25, 24);
            this._btnAdd.TabIndex = 9;
            this._btnAdd.UseVisualStyleBackColor = true;
            this._btnAdd.Click += new System.EventHandler(this._btnAdd_Click);
            // 
            // _btnDelete
            // 
            this._btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnDelete.ImageIndex = 0;
            this._btnDelete.ImageList = this.imageList1;
            this._btnDelete.Location = new System.Drawing.Point(408, 72);
            this._btnDelete.Name = "_btnDelete";
            this._btnDelete.Size = new System.Drawing.Size(25, 24);
            this._btnDelete.TabIndex = 10;
            this._btnDelete.UseVisualStyleBackColor = true;
            this._btnDelete.Click += new System.EventHandler(this._btnDelete_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(456, 96);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(51, 13);
            this.label8.TabIndex = 11;
            this.label8.Text = "Zeitzone:";
            // 
            // _tbTimeZoneName
            // 
            this._tbTimeZoneName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tbTimeZoneName.Location = new System.Drawing.Point(520, 96);
            this._tbTimeZoneName.Name = "_tbTimeZoneName";
            this._tbTimeZoneName.Size = new System.Drawing.Size(168, 20);
            this._tbTimeZoneName.TabIndex = 12;
            // 
            // GoogleCalendarSyncDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(706, 484);
            this.Controls.Add(this._tbTimeZoneName);
            this.Controls.Add(this.label8);
            this.Controls.Add(this._btnDelete);
            this.Controls.Add(this._btnAdd);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this._cbReadonly);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.okCancelPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GoogleCalendarSyncDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Synchronisation mit Google Kalender";
            this.Load += new System.EventHandler(this.GoogleCalendarSyncDialog_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._upDownPastMonths)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._upDownComingMonths)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._upDownSyncHours)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
