/*
 * Lets the user pick a version 3 schedule file and an optional ini file, converts it with a native
 * import library into a temporary file on a background worker, and loads that file into the shared
 * DataContainer. When OK was pressed, OnClosing checks the inputs, copies the control values into
 * fields, starts the worker and then blocks on a modal wait dialog. The worker's completion
 * handler closes that dialog and maps each exception type to a log entry and a message. Only on
 * success, or a licence warning, does it clear the container's file name and report completion.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using log4net;
using Zeitplaner.Data;

namespace Zeitplaner.WinApp
{
	/// <summary>
	/// Summary description for Zpl3xImport.
	/// </summary>
	public class ImportZpl3xDialog : Form
	{
		private static readonly ILog __logger = LogManager.GetLogger(typeof(ImportZpl3xDialog));

		/// <summary>
		/// Copied from the controls in OnClosing before the worker starts, so
		/// backgroundWorker1_DoWork reads these fields and never touches controls from its own
		/// thread.
		/// </summary>
		private string _oldZplFileName;
		private string _tmpFileName;
		private string _iniFileName;
		private bool _importAddresses;
		private bool _compareBirthDays;

		/// <summary>
		/// Shown modally while the import runs and closed from
		/// backgroundWorker1_RunWorkerCompleted.
		/// </summary>
		private SimpleWaitDialog _simpleWaitDialog;

		public ImportZpl3xDialog()
		{
			InitializeComponent();
		}

		#region Member
		private OkCancelPanel okCancelPanel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox _tbOldZplFileName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox _tbTmpFileName;
		private System.Windows.Forms.TextBox _tbIniFileName;
		private System.Windows.Forms.Label label3;
		private Button _btnOldFileName;
		private Button button2;
		private Button _btnIniFile;
		private CheckBox _cbImportAddresses;
		private CheckBox _cbCompareBirthday;
		private BackgroundWorker backgroundWorker1;
		private System.ComponentModel.IContainer components = null;
		private Label label4;
		private Label label5;
		#endregion

		/// <summary>
		/// Strings are passed as ANSI and each bool as one byte. DoWork treats IntPtr.Zero as
		/// success and any other value as a failed conversion.
		/// </summary>
		[DllImport("Zeitplaner.Data.Import.dll", EntryPoint = "konvertieren", CharSet = CharSet.Ansi)]
		extern static IntPtr konvertieren(string oldZplFileName, string tmpFileName, string iniFileName, [MarshalAs(UnmanagedType.U1)] bool readAddresses, [MarshalAs(UnmanagedType.U1)] bool useManualStringConversionInsteadOfBase64Conversion, [MarshalAs(UnmanagedType.U1)] bool compareBirthDaysWithAddressBook);

		[DllImport("Kernel32")]
		private extern static Boolean CloseHandle(IntPtr handle);

		[DllImport("kernel32.dll")]
		private static extern bool FreeLibrary(IntPtr hModule);

		#region Eigenschaften
		/// <summary>
		/// Set by the caller before showing the dialog to prefill the file box in Load. After a
		/// validated OK it holds the chosen path.
		/// </summary>
		public string OldZplFileName
		{
			get { return _oldZplFileName; }
			set { _oldZplFileName = value; }
		}
		#endregion 

		private void ImportZpl3xDialog_Load(object sender, System.EventArgs e)
		{
			okCancelPanel1.HelpBtnClicked += new EventHandler(okCancelPanel1_HelpBtnClicked);

			// GetTempFileName creates an empty file and returns its path. The converter writes its
			// output there, and DoWork loads it.
			_tmpFileName = Path.GetTempFileName();

			_tbOldZplFileName.Text = _oldZplFileName;
			_tbTmpFileName.Text = _tmpFileName;

			// Brings the compare checkbox's enabled state in line with the initial state of the
			// address checkbox.
			ShowHideCompareBirthDayCheckBox();
		}

		private void okCancelPanel1_HelpBtnClicked(object sender, EventArgs e)
		{
			Helper.ShowHelp(this, "version3zu4.html");
		}

		/// <summary>
		/// Runs on every close, but validation and import happen only for OK. Each failed check
		/// sets Cancel and returns before the temp file is deleted, so the dialog stays open for
		/// correction.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			if (this.DialogResult == DialogResult.OK)
			{
				if (string.IsNullOrEmpty(_tbOldZplFileName.Text))
				{
					MessageDialog.ShowMissingOldZplFileNameError(this);
					e.Cancel = true;
					return;
				}

				if (string.IsNullOrEmpty(_tbTmpFileName.Text))
				{
					MessageDialog.ShowMissingTmpFileNameError(this);
					e.Cancel = true;
					return;
				}

				_oldZplFileName = _tbOldZplFileName.Text;
				_tmpFileName = _tbTmpFileName.Text;
				_iniFileName = _tbIniFileName.Text;
				_importAddresses = _cbImportAddresses.Checked;
				// Comparison counts only with addresses imported: import off and compare on yields
				// false, matching the disabled checkbox.
				_compareBirthDays = _cbImportAddresses.Checked && _cbCompareBirthday.Checked;

				if (!File.Exists(_oldZplFileName))
				{
					MessageDialog.ShowFileNotFoundError(this, _oldZplFileName);
					e.Cancel = true;
					return;
				}

				// An empty ini path is allowed and passed on unchanged; only a non-empty one must
				// exist.
				if (!string.IsNullOrEmpty(_iniFileName))
				{
					if (!File.Exists(_iniFileName))
					{
						MessageDialog.ShowFileNotFoundError(this, _iniFileName);
						e.Cancel = true;
						return;
					}
				}

				// The worker starts first, then ShowDialog blocks until the completion handler
				// closes the wait dialog. This makes the deletion and base call below wait for the
				// import.
				backgroundWorker1.RunWorkerAsync();

				_simpleWaitDialog = new SimpleWaitDialog();
				_simpleWaitDialog.ShowDialog(this);
			}

			// Reached after an import, or on any non-OK close.
			File.Delete(_tmpFileName);

			base.OnClosing(e);
		}

		private void _cbImportAddresses_CheckedChanged(object sender, EventArgs e)
		{
			ShowHideCompareBirthDayCheckBox();
		}

		private void ShowHideCompareBirthDayCheckBox()
		{
			_cbCompareBirthday.Enabled = _cbImportAddresses.Checked;
		}

		private void _btnOldFileName_Click(object sender, EventArgs e)
		{
			string filename = Helper.ShowOpenZplFileDialog(this, "zpl", "Version 3", null);
			// Only a non-empty selection replaces the text, so cancelling the file dialog keeps
			// the previous path.
			if (!string.IsNullOrEmpty(filename))
			{
				_tbOldZplFileName.Text = filename;
			}
		}

		/// <summary>
		/// Chooses the temporary target path; this button and its text box are hidden in the
		/// designer.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			string filename = Helper.ShowOpenZplFileDialog(this);
			if (!string.IsNullOrEmpty(filename))
			{
				_tbTmpFileName.Text = filename;
			}
		}

		private void _btnIniFile_Click(object sender, EventArgs e)
		{
			string filename = Helper.ShowOpenIniFileDialog(this);
			if (!string.IsNullOrEmpty(filename))
			{
				_tbIniFileName.Text = filename;
			}
		}

		/// <summary>
		/// Runs on a worker thread, and any exception thrown here reaches RunWorkerCompleted as
		/// e.Error. After a successful conversion, a false result from LoadZplFile throws
		/// InvalidLicenceException only after RenewIds has run.
		/// </summary>
		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			IntPtr handle = konvertieren(_oldZplFileName, _tmpFileName, _iniFileName, _importAddresses, true, _compareBirthDays);
			if (IntPtr.Zero.Equals(handle))
			{
				bool formated = DataContainer.Instance.LoadZplFile(_tmpFileName, false, true);
				DataContainer.Instance.RenewIds();
				if (formated == false)
				{
					throw new InvalidLicenceException("File contains more information than readable by your licence. If you save this file, data will be lost!");
				}
			}
			else
			{
				//=> Fehlermeldung
				throw new Zpl3xImportException(string.Format(CultureInfo.CurrentCulture, "Fehler beim Konvertieren der Zeitplaner-Datei {0}.", _oldZplFileName));
			}
		}

		private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			Exception exception = e.Error;

			// Called before any outcome is checked, so it runs for failures too.
			DataContainer.Instance.ChangedAll();

			_simpleWaitDialog.Visible = false;
			// Closing the wait dialog releases the ShowDialog call in OnClosing.
			_simpleWaitDialog.CloseWaitDialog();

			// The first matching type wins. Every branch above the licence case returns early,
			// skipping the success block.
			if (exception is XmlFileReaderException)
			{
				__logger.Error("Fehler beim Lesen der Datei", exception);
				MessageDialog.ShowErrorLoadXmlFile(this);
				return;
			}
			else if (exception is InvalidZplImportVersionException)
			{
				__logger.Error("Es wird eine veraltete Importbibliothek verwendet.", exception);
				MessageDialog.ShowErrorInvalidImportVersion(this);
				return;
			}
			else if (exception is IOException)
			{
				__logger.Error("Fehler beim Lesen", exception);
				MessageDialog.ShowErrorText(this, exception.Message);
				return;
			}
			else if (exception is DllNotFoundException)
			{
				__logger.Error("Die Import-Dll existiert nicht.", exception);
				MessageDialog.ShowErrorImportDll(this);
				return;
			}
			else if (exception is SEHException)
			{
				__logger.Error("Unerwarteter Fehler beim Konvertieren", exception);
				MessageDialog.ShowErrorConvertOldZplFile(this);
				return;
			}
			else if (exception is Zpl3xImportException)
			{
				__logger.Error(string.Format(CultureInfo.CurrentCulture, "Fehler beim Konvertieren der Zeitplaner-Datei {0}.", _oldZplFileName));
				MessageDialog.ShowErrorConvertOldZplFile(this);
				return;
			}
			else if (exception is InvalidLicenceException)
			{
				// A licence shortfall is only a warning: clearing the exception lets the success
				// block below still run.
				exception = null;
				__logger.Warn("Diese Datei wurde mit einer höheren Lizenz erstellt. Evtl gehen beim Speichern Daten verloren!");
				MessageBox.Show("Diese Datei enthält Daten (z.B. mehr Farben), die mit Ihrer Lizenz nicht eingelesen werden können.\nWenn Sie diese Datei speichern, gehen Daten verloren.", "Warnung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else if (exception != null)
			{
				// Unknown errors are logged and shown but keep exception set, so no completion
				// message follows.
				__logger.Error("Unknow error reading zpl file", exception);
				MessageBox.Show("Beim Einlesen Ihrer alten Termindatei ist ein Fehler aufgetreten, Ihre alte Termindatei ist defekt. Bitte wenden Sie sich an unseren Support und schicken uns Ihre Termindatei. \nWir korrigieren Ihre Datei oder führen auf Wunsch den Import direkt durch.");
			}

			// Reached only for a clean import or one that ended with the licence warning.
			if (exception == null)
			{
				DataContainer.Instance.ZplFileName = "";
				DataContainer.Instance.NotifyDataChanged();
				MessageDialog.ShowImportComplete(this);
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this._tbOldZplFileName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this._tbTmpFileName = new System.Windows.Forms.TextBox();
			this._tbIniFileName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this._btnOldFileName = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this._btnIniFile = new System.Windows.Forms.Button();
			this._cbImportAddresses = new System.Windows.Forms.CheckBox();
			this._cbCompareBirthday = new System.Windows.Forms.CheckBox();
			this.okCancelPanel1 = new Zeitplaner.WinApp.OkCancelPanel();
			this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(348, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Zu importierende Zeitplaner Datei, die mit Version 3.1 - 3.9 erstellt wurde:";
			// 
			// _tbOldZplFileName
			// 
			this._tbOldZplFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._tbOldZplFileName.Location = new System.Drawing.Point(8, 24);
			this._tbOldZplFileName.Name = "_tbOldZplFileName";
			this._tbOldZplFileName.Size = new System.Drawing.Size(423, 20);
			this._tbOldZplFileName.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(86, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Temporäre Datei";
			this.label2.Visible = false;
			// 
			// _tbTmpFileName
			// 
			this._tbTmpFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._tbTmpFileName.Location = new System.Drawing.Point(8, 64);
			this._tbTmpFileName.Name = "_tbTmpFileName";
			this._tbTmpFileName.Size = new System.Drawing.Size(423, 20);
			this._tbTmpFileName.TabIndex = 4;
			this._tbTmpFileName.Visible = false;
			// 
			// _tbIniFileName
			// 
			this._tbIniFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._tbIniFileName.Location = new System.Drawing.Point(8, 104);
			this._tbIniFileName.Name = "_tbIniFileName";
			this._tbIniFileName.Size = new System.Drawing.Size(423, 20);
			this._tbIniFileName.TabIndex = 7;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(399, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Inidatei, wenn die Version 3 mit Inidatei verwendet wird (ansonsten bitte leer lass" +
    "en)";
			// 
			// _btnOldFileName
			// 
			this._btnOldFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btnOldFileName.Location = new System.Drawing.Point(432, 24);
			this._btnOldFileName.Name = "_btnOldFileName";
			this._btnOldFileName.Size = new System.Drawing.Size(24, 20);
			this._btnOldFileName.TabIndex = 2;
			this._btnOldFileName.Text = "...";
			this._btnOldFileName.UseVisualStyleBackColor = true;
			this._btnOldFileName.Click += new System.EventHandler(this._btnOldFileName_Click);
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button2.Location = new System.Drawing.Point(432, 64);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(24, 20);
			this.button2.TabIndex = 5;
			this.button2.Text = "...";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Visible = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// _btnIniFile
			// 
			this._btnIniFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btnIniFile.Location = new System.Drawing.Point(432, 104);
			this._btnIniFile.Name = "_btnIniFile";
			this._btnIniFile.Size = new System.Drawing.Size(24, 20);
			this._btnIniFile.TabIndex = 8;
			this._btnIniFile.Text = "...";
			this._btnIniFile.UseVisualStyleBackColor = true;
			this._btnIniFile.Click += new System.EventHandler(this._btnIniFile_Click);
			// 
			// _cbImportAddresses
			// 
			this._cbImportAddresses.AutoSize = true;
			this._cbImportAddresses.Checked = true;
			this._cbImportAddresses.CheckState = System.Windows.Forms.CheckState.Checked;
			this._cbImportAddresses.Location = new System.Drawing.Point(8, 136);
			this._cbImportAddresses.Name = "_cbImportAddresses";
			this._cbImportAddresses.Size = new System.Drawing.Size(136, 17);
			this._cbImportAddresses.TabIndex = 9;
			this._cbImportAddresses.Text = "Adressbuch importieren";
			this._cbImportAddresses.UseVisualStyleBackColor = true;
			this._cbImportAddresses.CheckedChanged += new System.EventHandler(this._cbImportAddresses_CheckedChanged);
			// 
			// _cbCompareBirthday
			// 
			this._cbCompareBirthday.Checked = true;
			this._cbCompareBirthday.CheckState = System.Windows.Forms.CheckState.Checked;
			this._cbCompareBirthday.Location = new System.Drawing.Point(24, 160);
			this._cbCompareBirthday.Name = "_cbCompareBirthday";
			this._cbCompareBirthday.Size = new System.Drawing.Size(360, 32);
			this._cbCompareBirthday.TabIndex = 10;
			this._cbCompareBirthday.Text = "Einträge der Geburtstagsliste mit den Einträgen des Adressbuchs auf Übereinstimmung prüfen und nur einen Eintrag übernehmen";
			this._cbCompareBirthday.UseVisualStyleBackColor = true;
			// 
			// okCancelPanel1
			// 
			this.okCancelPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.okCancelPanel1.EnableOkBtn = true;
			this.okCancelPanel1.HideOkBtn = false;
			this.okCancelPanel1.Location = new System.Drawing.Point(0, 300);
			this.okCancelPanel1.Name = "okCancelPanel1";
			this.okCancelPanel1.ShowHelpBtn = true;
			this.okCancelPanel1.ShowRunAsImageOkBtn = false;
			this.okCancelPanel1.Size = new System.Drawing.Size(472, 37);
			this.okCancelPanel1.TabIndex = 11;
			this.okCancelPanel1.UsePanelAsCloseOnlyPanel = false;
			// 
			// backgroundWorker1
			// 
			this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
			this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(8, 224);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(55, 13);
			this.label4.TabIndex = 12;
			this.label4.Text = "Hinweis:";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(8, 240);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(456, 48);
			this.label5.TabIndex = 13;
			this.label5.Text = "Sollte es beim Import zu einer Fehlermeldung kommen oder der Import länger als 1 Mi" +
    "nute dauern, kontaktieren Sie uns bitte, dann führen wir den Import für Sie durc" +
    "h.";
			// 
			// ImportZpl3xDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(472, 337);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this._cbCompareBirthday);
			this.Controls.Add(this._cbImportAddresses);
			this.Controls.Add(this._btnIniFile);
			this.Controls.Add(this.button2);
			this.Controls.Add(this._btnOldFileName);
			this.Controls.Add(this.label3);
			this.Controls.Add(this._tbIniFileName);
			this.Controls.Add(this._tbTmpFileName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this._tbOldZplFileName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.okCancelPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportZpl3xDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Daten aus Version 3 importieren";
			this.Load += new System.EventHandler(this.ImportZpl3xDialog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
