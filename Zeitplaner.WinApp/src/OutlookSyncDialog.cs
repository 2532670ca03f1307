/*
 * Dialog that edits the Outlook sync options held in Settings.Default.OutlookLastSyncData. On load
 * it makes sure that object exists, copies each flag into its check box, and fills the period
 * control and the address group list. OnClosing copies the values back only for DialogResult.OK,
 * which OkCancelPanel sets. One period control feeds the start, end and all-time values of import
 * and export for appointments and tasks alike. A selection with nothing to sync cancels the close
 * and keeps the dialog open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Zeitplaner.Business.Adressen;
using Zeitplaner.WinApp.Properties;

namespace Zeitplaner.WinApp {
    /// <summary>
    /// Optionen der Outlook-Synchronisierung: gefüllt aus Settings.OutlookLastSyncData und bei OK
    /// dorthin zurückgeschrieben; Abbrechen ändert nichts.
    /// </summary>
    public class OutlookSyncDialog : System.Windows.Forms.Form {
        #region Instance Variables (19) 
        private OkCancelPanel okCancelPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox _cbImportTermine;
        private System.Windows.Forms.CheckBox _cbImportAllDayTermine;
        private System.Windows.Forms.CheckBox _cbImportAufgaben;
        private System.Windows.Forms.CheckBox _cbImportNotes;
        private System.Windows.Forms.CheckBox _cbImportContacts;
        /// <summary>
        /// Holds AddressGroup objects and shows their Name; as a DropDownList it takes no free
        /// text, so the selection is either a group or nothing.
        /// </summary>
        private System.Windows.Forms.ComboBox _ddlAddressGroup;
        private System.Windows.Forms.CheckBox _cbSyncImports;
        private System.Windows.Forms.CheckBox _cbImportRules;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox _cbExportTermine;
        private System.Windows.Forms.CheckBox _cbExportAllDayTermine;
        private System.Windows.Forms.CheckBox _cbExportAufgaben;
        private System.Windows.Forms.CheckBox _cbExportTodos;
        private System.Windows.Forms.CheckBox _cbExportNotes;
        private System.Windows.Forms.CheckBox _cbExportPersons;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// Its Start, End and AllTime are read for appointments and tasks, in both directions.
        /// </summary>
        private ImportExportTimeSpan _termineTimeSpan;
        #endregion Instance Variables 

        #region Constructors (1) 
        public OutlookSyncDialog() {
            InitializeComponent();
        }
        #endregion Constructors 

        #region Event-Handling (2) 
        private void OutlookSyncDialog_Load(object sender, System.EventArgs e) {
            // Created here so that OnClosing, which runs after Load, can use the settings object
            // without a null check.
            if (Settings.Default.OutlookLastSyncData == null) {
                Settings.Default.OutlookLastSyncData = new Zeitplaner.Data.OutlookSyncData();
            }
            // The object held by the settings, so the writes in OnClosing go straight into it.
            Zeitplaner.Data.OutlookSyncData data = Settings.Default.OutlookLastSyncData;
            _cbImportTermine.Checked = data.ImportTermine;
            _cbImportAllDayTermine.Checked = data.ImportAllDayTermine;
            _cbImportAufgaben.Checked = data.ImportAufgaben;
            _cbImportNotes.Checked = data.ImportNotes;
            _cbImportContacts.Checked = data.ImportContacts;
            _cbSyncImports.Checked = data.ImportSync;
            _cbImportRules.Checked = data.ExecImportRules;
            _cbExportTermine.Checked = data.ExportTermine;
            _cbExportAllDayTermine.Checked = data.ExportAllDayTermine;
            _cbExportAufgaben.Checked = data.ExportAufgaben;
            _cbExportTodos.Checked = data.ExportTodos;
            _cbExportNotes.Checked = data.ExportNotes;
            _cbExportPersons.Checked = data.ExportPersons;
            // Ohne gespeicherten Zeitraum gilt wie bei Google: drei Monate zurück bis ein Jahr voraus.
            _termineTimeSpan.Start = data.ImportTerminStart == DateTime.MinValue ? DateTime.Now.AddMonths(-3) : data.ImportTerminStart;
            _termineTimeSpan.End = data.ImportTerminEnd == DateTime.MinValue ? DateTime.Now.AddYears(1) : data.ImportTerminEnd;
            _termineTimeSpan.AllTime = data.ImportAllTermine;
            // The items are the group objects themselves, so SelectedItem below picks the stored
            // group by Equals.
            foreach (AddressGroup group in Zeitplaner.Data.DataContainer.Instance.AddressGroups) {
                _ddlAddressGroup.Items.Add(group);
            }
            _ddlAddressGroup.SelectedItem = data.AddressGroup;
            // If the stored group is unset or not in the list, the first group is chosen; with no
            // groups at all the index stays -1 and the saved id becomes null.
            if (_ddlAddressGroup.SelectedIndex < 0 && _ddlAddressGroup.Items.Count > 0) {
                _ddlAddressGroup.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Bei OK werden die Optionen in Settings.OutlookLastSyncData übernommen; ein Zeitraum gilt
        /// für Import und Export von Terminen und Aufgaben.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e) {
            // Any other result, such as Cancel from the panel or the close box, leaves the
            // settings untouched.
            if (this.DialogResult == DialogResult.OK) {
                Zeitplaner.Data.OutlookSyncData data = Settings.Default.OutlookLastSyncData;
                data.ImportTermine = _cbImportTermine.Checked;
                data.ImportAllDayTermine = _cbImportAllDayTermine.Checked;
                data.ImportAufgaben = _cbImportAufgaben.Checked;
                data.ImportNotes = _cbImportNotes.Checked;
                data.ImportContacts = _cbImportContacts.Checked;
                // No selection stores a null group id.
                AddressGroup group = _ddlAddressGroup.SelectedItem as AddressGroup;
                data.AdrGroupId = group == null ? null : group.ID;
                data.ImportSync = _cbSyncImports.Checked;
                data.ExecImportRules = _cbImportRules.Checked;
                data.ExportTermine = _cbExportTermine.Checked;
                data.ExportAllDayTermine = _cbExportAllDayTermine.Checked;
                data.ExportAufgaben = _cbExportAufgaben.Checked;
                data.ExportTodos = _cbExportTodos.Checked;
                data.ExportNotes = _cbExportNotes.Checked;
                data.ExportPersons = _cbExportPersons.Checked;
                // Chained assignment gives all four targets the same value; e.g. AllTime true
                // marks import and export of both appointments and tasks as all time.
                data.ImportAllTermine = data.ImportAllAufgaben = data.ExportAllTermine = data.ExportAllAufgaben = _termineTimeSpan.AllTime;
                data.ImportTerminStart = data.ImportAufgabenStart = data.ExportTerminStart = data.ExportAufgabenStart = _termineTimeSpan.Start;
                data.ImportTerminEnd = data.ImportAufgabenEnd = data.ExportTerminEnd = data.ExportAufgabenEnd = _termineTimeSpan.End;
                // When IsEmptyData reports nothing to sync, the error is shown and e.Cancel keeps
                // the form open; returning here skips base.OnClosing, so Closing handlers do not
                // run for this attempt.
                if (data.IsEmptyData) {
                    MessageDialog.ShowErrorNothingSelectedToSync(this);
                    e.Cancel = true;
                    return;
                }
            }
            base.OnClosing(e);
        }
        #endregion Event-Handling 

        #region Windows Forms Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._cbImportTermine = new System.Windows.Forms.CheckBox();
            this._cbImportAllDayTermine = new System.Windows.Forms.CheckBox();
            this._cbImportAufgaben = new System.Windows.Forms.CheckBox();
            this._cbImportNotes = new System.Windows.Forms.CheckBox();
            this._cbImportContacts = new System.Windows.Forms.CheckBox();
            this._ddlAddressGroup = new System.Windows.Forms.ComboBox();
            this._cbSyncImports = new System.Windows.Forms.CheckBox();
            this._cbImportRules = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._cbExportTermine = new System.Windows.Forms.CheckBox();
            this._cbExportAllDayTermine = new System.Windows.Forms.CheckBox();
            this._cbExportAufgaben = new System.Windows.Forms.CheckBox();
            this._cbExportTodos = new System.Windows.Forms.CheckBox();
            this._cbExportNotes = new System.Windows.Forms.CheckBox();
            this._cbExportPersons = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this._termineTimeSpan = new Zeitplaner.WinApp.ImportExportTimeSpan();
            this.okCancelPanel1 = new OkCancelPanel();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._cbImportTermine);
            this.groupBox1.Controls.Add(this._cbImportAllDayTermine);
            this.groupBox1.Controls.Add(this._cbImportAufgaben);
            this.groupBox1.Controls.Add(this._cbImportNotes);
            this.groupBox1.Controls.Add(this._cbImportContacts);
            this.groupBox1.Controls.Add(this._ddlAddressGroup);
            this.groupBox1.Controls.Add(this._cbSyncImports);
            this.groupBox1.Controls.Add(this._cbImportRules);
            this.groupBox1.Location = new System.Drawing.Point(8, 80);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(520, 128);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Import aus Outlook";
            // 
            // _cbImportTermine
            // 
            this._cbImportTermine.AutoSize = true;
            this._cbImportTermine.Location = new System.Drawing.Point(16, 24);
            this._cbImportTermine.Name = "_cbImportTermine";
            this._cbImportTermine.TabIndex = 0;
            this._cbImportTermine.Text = "Termine";
            this._cbImportTermine.UseVisualStyleBackColor = true;
            // 
            // _cbImportAllDayTermine
            // 
            this._cbImportAllDayTermine.AutoSize = true;
            this._cbImportAllDayTermine.Location = new System.Drawing.Point(120, 24);
            this._cbImportAllDayTermine.Name = "_cbImportAllDayTermine";
            this._cbImportAllDayTermine.TabIndex = 1;
            this._cbImportAllDayTermine.Text = "Ganztägige Termine";
            this._cbImportAllDayTermine.UseVisualStyleBackColor = true;
            // 
            // _cbImportAufgaben
            // 
            this._cbImportAufgaben.AutoSize = true;
            this._cbImportAufgaben.Location = new System.Drawing.Point(16, 48);
            this._cbImportAufgaben.Name = "_cbImportAufgaben";
            this._cbImportAufgaben.TabIndex = 2;
            this._cbImportAufgaben.Text = "Aufgaben";
            this._cbImportAufgaben.UseVisualStyleBackColor = true;
            // 
            // _cbImportNotes
            // 
            this._cbImportNotes.AutoSize = true;
            this._cbImportNotes.Location = new System.Drawing.Point(120, 48);
            this._cbImportNotes.Name = "_cbImportNotes";
            this._cbImportNotes.TabIndex = 3;
            this._cbImportNotes.Text = "Notizen";
            this._cbImportNotes.UseVisualStyleBackColor = true;
            // 
            // _cbImportContacts
            // 
            this._cbImportContacts.AutoSize = true;
            this._cbImportContacts.Location = new System.Drawing.Point(240, 48);
            this._cbImportContacts.Name = "_cbImportContacts";
            this._cbImportContacts.TabIndex = 4;
            this._cbImportContacts.Text = "Kontakte in Gruppe";
            this._cbImportContacts.UseVisualStyleBackColor = true;
            // 
            // _ddlAddressGroup
            // 
            this._ddlAddressGroup.DisplayMember = "Name";
            this._ddlAddressGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ddlAddressGroup.Location = new System.Drawing.Point(368, 46);
            this._ddlAddressGroup.Name = "_ddlAddressGroup";
            this._ddlAddressGroup.Size = new System.Drawing.Size(144, 21);
            this._ddlAddressGroup.TabIndex = 5;
            // 
            // _cbSyncImports
            // 
            this._cbSyncImports.AutoSize = true;
            this._cbSyncImports.Location = new System.Drawing.Point(16, 72);
            this._cbSyncImports.Name = "_cbSyncImports";
            this._cbSyncImports.TabIndex = 6;
            this._cbSyncImports.Text = "Änderungen an bestehenden Daten abgleichen (der zuletzt geänderte Eintrag wird üb" +
    "ernommen)";
            this._cbSyncImports.UseVisualStyleBackColor = true;
            // 
            // _cbImportRules
            // 
            this._cbImportRules.AutoSize = true;
            this._cbImportRules.Location = new System.Drawing.Point(16, 96);
            this._cbImportRules.Name = "_cbImportRules";
            this._cbImportRules.TabIndex = 7;
            this._cbImportRules.Text = "Importregeln für neue Termine anwenden";
            this._cbImportRules.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._cbExportTermine);
            this.groupBox2.Controls.Add(this._cbExportAllDayTermine);
            this.groupBox2.Controls.Add(this._cbExportAufgaben);
            this.groupBox2.Controls.Add(this._cbExportTodos);
            this.groupBox2.Controls.Add(this._cbExportNotes);
            this.groupBox2.Controls.Add(this._cbExportPersons);
            this.groupBox2.Location = new System.Drawing.Point(8, 216);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(520, 80);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Export nach Outlook";
            // 
            // _cbExportTermine
            // 
            this._cbExportTermine.AutoSize = true;
            this._cbExportTermine.Location = new System.Drawing.Point(16, 24);
            this._cbExportTermine.Name = "_cbExportTermine";
            this._cbExportTermine.TabIndex = 0;
            this._cbExportTermine.Text = "Termine";
            this._cbExportTermine.UseVisualStyleBackColor = true;
            // 
            // _cbExportAllDayTermine
            // 
            this._cbExportAllDayTermine.AutoSize = true;
            this._cbExportAllDayTermine.Location = new System.Drawing.Point(120, 24);
            this._cbExportAllDayTermine.Name = "_cbExportAllDayTermine";
            this._cbExportAllDayTermine.TabIndex = 1;
            this._cbExportAllDayTermine.Text = "Ganztägige Termine";
            this._cbExportAllDayTermine.UseVisualStyleBackColor = true;
            // 
            // _cbExportAufgaben
            // 
            this._cbExportAufgaben.AutoSize = true;
            this._cbExportAufgaben.Location = new System.Drawing.Point(16, 48);
            this._cbExportAufgaben.Name = "_cbExportAufgaben";
            this._cbExportAufgaben.TabIndex = 2;
            this._cbExportAufgaben.Text = "Aufgaben";
            this._cbExportAufgaben.UseVisualStyleBackColor = true;
            // 
            // _cbExportTodos
            // 
            this._cbExportTodos.AutoSize = true;
            this._cbExportTodos.Location = new System.Drawing.Point(120, 48);
            this._cbExportTodos.Name = "_cbExportTodos";
            this._cbExportTodos.TabIndex = 3;
            this._cbExportTodos.Text = "Todos";
            this._cbExportTodos.UseVisualStyleBackColor = true;
            // 
            // _cbExportNotes
            // 
            this._cbExportNotes.AutoSize = true;
            this._cbExportNotes.Location = new System.Drawing.Point(240, 48);
            this._cbExportNotes.Name = "_cbExportNotes";
            this._cbExportNotes.TabIndex = 4;
            this._cbExportNotes.Text = "Notizen";
            this._cbExportNotes.UseVisualStyleBackColor = true;
            // 
            // _cbExportPersons
            // 
            this._cbExportPersons.AutoSize = true;
            this._cbExportPersons.Location = new System.Drawing.Point(368, 48);
            this._cbExportPersons.Name = "_cbExportPersons";
            this._cbExportPersons.TabIndex = 5;
            this._cbExportPersons.Text = "Kontakte";
            this._cbExportPersons.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this._termineTimeSpan);
            this.groupBox3.Location = new System.Drawing.Point(8, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(520, 64);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Zu synchronisierender Zeitraum";
            // 
            // _termineTimeSpan
            // 
            this._termineTimeSpan.Location = new System.Drawing.Point(24, 24);
            this._termineTimeSpan.Name = "_termineTimeSpan";
            this._termineTimeSpan.Size = new System.Drawing.Size(389, 25);
            this._termineTimeSpan.TabIndex = 0;
            // 
            // okCancelPanel1
            // 
            this.okCancelPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.okCancelPanel1.EnableOkBtn = true;
            this.okCancelPanel1.Location = new System.Drawing.Point(0, 304);
            this.okCancelPanel1.Name = "okCancelPanel1";
            this.okCancelPanel1.ShowHelpBtn = false;
            this.okCancelPanel1.Size = new System.Drawing.Size(536, 32);
            this.okCancelPanel1.TabIndex = 3;
            // 
            // OutlookSyncDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(536, 336);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.okCancelPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OutlookSyncDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Synchronisation mit Outlook";
            this.Load += new System.EventHandler(this.OutlookSyncDialog_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
