/*
 * Shows a Windows Forms dialog where the user picks an ICS file and a display style, either a
 * solid colour or a hatch pattern, and then imports the file's events as holiday dates. The
 * constructor applies the last-used style from the application settings. The Load handler then
 * wires the two choosers so that a user edit selects the matching mode, and the mode radio buttons
 * enable or disable the "no background" checkbox. All checks and the import run in OnClosing when
 * OK was pressed: the path is checked, a preview shows the dates found, and only a Yes answer
 * starts the real import. Each failed step shown there cancels the close so the user can correct
 * the input.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zeitplaner.Business;
using Zeitplaner.Data;
using System.IO;
using Zeitplaner.WinApp.Ics;

namespace Zeitplaner.WinApp
{
    public class ImportIcsFerienDialog : Form
    {
        private static readonly log4net.ILog __logger
             = log4net.LogManager.GetLogger(typeof(ImportIcsFerienDialog));

        private Button _btnSelectIcsFile;
        private TextBox _tbImportFileName;
        private Label label1;
        private OkCancelPanel okCancelPanel1;
        private GroupBox _gbPresentation;
        private CheckBox _cbNoBackColor;
        private HatchChooser _hatchChooser;
        private ColorChooser _colorChooser;
        /// <summary>
        /// Both radio buttons sit in the same group box, so checking one unchecks the other and
        /// raises CheckedChanged on both.
        /// </summary>
        private RadioButton _rdHatch;
        private RadioButton _rdColor;
        private IContainer components = null;
        public ImportIcsFerienDialog()
        {
            // Must run first: it creates the controls the following lines fill and attaches the
            // radio buttons' CheckedChanged handlers, so the check set below already updates the
            // checkbox state.
            InitializeComponent();

            _colorChooser.Farbe = Properties.Settings.Default.NewFerienFarbe;
            _hatchChooser.ForeColor = Properties.Settings.Default.NewFerienMusterVFarbe;
            _hatchChooser.BackColor = Properties.Settings.Default.NewFerienMusterHFarbe;
            _hatchChooser.HatchNumber = Properties.Settings.Default.NewFerienMusterMuster;
            // A stored choice of 0 means colour; any other value means pattern.
            if (Properties.Settings.Default.NewFerienChoice == 0)
                _rdColor.Checked = true;
            else
                _rdHatch.Checked = true;
        }

        private void ImportIcsFerienDialog_Load(object sender, EventArgs e)
        {
            ShowEmptyData();
            // Subscribed only after the constructor loaded the saved settings, so those
            // assignments cannot switch the radio buttons.
            _colorChooser.ColorChangedByUser += new EventHandler<ColorEventArgs>(_colorChooser_ColorChanged);
            _hatchChooser.HatchStyleChangedByUser += new EventHandler<HatchEventArgs>(_hatchChooser_HatchStyleChanged);
            // Sets the checkbox state again once the handlers are attached, so it matches
            // whichever radio button the constructor checked.
            EnableDisableControls();
        }

        /// <summary>
        /// Picking a pattern or colour selects the matching mode.
        /// </summary>
        private void _hatchChooser_HatchStyleChanged(object sender, HatchEventArgs e)
        {
            _rdHatch.Checked = true;
        }

        private void _colorChooser_ColorChanged(object sender, ColorEventArgs e)
        {
            _rdColor.Checked = true;
        }


        /// <summary>
        /// "No background colour" applies only to the pattern mode.
        /// </summary>
        private void EnableDisableControls()
        {
            _cbNoBackColor.Enabled = _rdHatch.Checked;
        }

        private void _rdColor_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableControls();
        }

        private void _rdHatch_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableControls();
        }

        private void _btnSelectIcsFile_Click(object sender, EventArgs e)
        {
            // The path can also be typed into the text box directly, so OnClosing validates it
            // again before importing.
            string fileName = Helper.ShowOpenIcsFileDialog(this);
            // An empty result keeps the previously entered path.
            if (!string.IsNullOrEmpty(fileName))
            {
                _tbImportFileName.Text = fileName;
            }
        }

        /// <summary>
        /// Unlike the other display choices, the no-background option is not restored from the
        /// settings and starts unchecked on every load.
        /// </summary>
        private void ShowEmptyData()
        {
            _cbNoBackColor.Checked = false;
        }

        /// <summary>
        /// Builds the display template for the imported dates. The dates are placeholders: today to
        /// today plus 11 days, e.g. 1st to 12th.
        /// </summary>
        private Ferientermin GetFerienTerminVorlage()
        {
            Ferientermin f = new Ferientermin
            {
                Name = "demo",
                Start = DateTime.Now.Date,
                Ende = DateTime.Now.Date.AddDays(11),
                WithHatch = _rdHatch.Checked
            };
            
            // Colour mode takes the colour chooser's back colour, pattern mode the hatch
            // chooser's. Fore colour and pattern number always come from the hatch chooser.
            if (_rdColor.Checked)
            {
                f.BackColor = _colorChooser.BackColor;
            }
            else
            {
                f.BackColor = _hatchChooser.BackColor;
            }
            f.ForeColor = _hatchChooser.ForeColor;
            f.HatchNumber = _hatchChooser.HatchNumber;
            // Passed in colour mode too: there the checkbox is disabled, but it keeps the checked
            // state it had before, so that value still reaches the template.
            f.NoBackColor = _cbNoBackColor.Checked;
            return f;
        }

        /// <summary>
        /// Runs only for OK; Cancel closes without checks. Each failed check sets e.Cancel so the
        /// dialog stays open for correction, and returns before base.OnClosing, so Closing event
        /// handlers are not raised in that case.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // An empty path gets its own message before the existence check.
                if (string.IsNullOrEmpty(_tbImportFileName.Text))
                {
                    MessageBox.Show("Bitte wählen Sie eine zu importierende Datei aus.");
                    e.Cancel = true;
                    return;
                }
                // File.Exists also returns false for a malformed or inaccessible path, so those
                // cases show the "does not exist" message as well.
                if (!File.Exists(_tbImportFileName.Text))
                {
                    MessageBox.Show("Die ausgewählte Datei existiert nicht. Bitte wählen Sie eine gültige Datei aus.");
                    e.Cancel = true;
                    return;
                }
                // ImportDemo only reads the file to preview the dates; ImportEventsAsFerien does
                // the real import only after the user says Yes.
                IcsImporter importer = new IcsImporter(_tbImportFileName.Text, GetFerienTerminVorlage());
                ImportIcsResult r = importer.ImportDemo();
                // The error text is taken after the preview run, so the "no dates" message shows
                // the preview's error data, even when that result comes from the real import.
                string s = importer.GetErrorData();
                if (r == ImportIcsResult.Success)
                {
                    string expl = importer.GetTerminData() + "\nSollen diese importiert werden?";
                    DialogResult answ = MessageBox.Show(this, expl, "Ausgelesene Ferientermine", MessageBoxButtons.YesNo);
                    // Answering No keeps the dialog open, so the user can change the file or the
                    // display and try again.
                    if (answ != DialogResult.Yes)
                    {
                        r = ImportIcsResult.None;
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        // The real import's result replaces the preview's, so the checks below
                        // report on what was actually written.
                        r = importer.ImportEventsAsFerien();
                    }
                }
                // Reached either with a failed preview result (the Yes/No question is skipped) or
                // with the real import's result. Success lets the dialog close. A result other
                // than the three handled here also closes the dialog, without a message.
                if (r == ImportIcsResult.Success)
                {
                    MessageBox.Show("Der Import wurde erfolgreich durchgeführt. Bitte prüfen Sie dennoch stichprobenartig Ihre importierten Daten.");
                }
                else if (r == ImportIcsResult.NoEvents)
                {
                    MessageBox.Show("In dieser Datei konnten keine Ferientermine gefunden werden. Bitte prüfen Sie, ob Sie eine korrekte Ics-Datei ausgewählt haben.\n" + s);
                    e.Cancel = true;
                    return;
                }
                else if (r == ImportIcsResult.Error)
                {
                    MessageBox.Show("Beim Import ist ein Fehler aufgetreten. Es wurden keine Ferientermine importiert. Bitte kontaktieren Sie uns zur genaueren Untersuchung des Fehlers.");
                    e.Cancel = true;
                    return;
                }
            }

            // Reached when all checks passed or DialogResult is not OK. It raises the Closing
            // event, and handlers there can still cancel the close.
            base.OnClosing(e);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here and the child
            // controls are released through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this._btnSelectIcsFile = new System.Windows.Forms.Button();
            this._tbImportFileName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.okCancelPanel1 = new OkCancelPanel();
            this._gbPresentation = new System.Windows.Forms.GroupBox();
            this._cbNoBackColor = new System.Windows.Forms.CheckBox();
            this._hatchChooser = new HatchChooser();
            this._colorChooser = new ColorChooser();
            this._rdHatch = new System.Windows.Forms.RadioButton();
            this._rdColor = new System.Windows.Forms.RadioButton();
            this._gbPresentation.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnSelectIcsFile
            // 
            this._btnSelectIcsFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSelectIcsFile.Location = new System.Drawing.Point(323, 24);
            this._btnSelectIcsFile.Name = "_btnSelectIcsFile";
            this._btnSelectIcsFile.Size = new System.Drawing.Size(24, 20);
            this._btnSelectIcsFile.TabIndex = 18;
            this._btnSelectIcsFile.Text = "...";
            this._btnSelectIcsFile.UseVisualStyleBackColor = true;
            this._btnSelectIcsFile.Click += new System.EventHandler(this._btnSelectIcsFile_Click);
            // 
            // _tbImportFileName
            // 
            this._tbImportFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tbImportFileName.Location = new System.Drawing.Point(8, 24);
            this._tbImportFileName.Name = "_tbImportFileName";
            this._tbImportFileName.Size = new System.Drawing.Size(307, 20);
            this._tbImportFileName.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(134, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Zu importierende Ics-Datei:";
            // 
            // okCancelPanel1
            // 
            this.okCancelPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.okCancelPanel1.EnableOkBtn = true;
            this.okCancelPanel1.Location = new System.Drawing.Point(0, 145);
            this.okCancelPanel1.Name = "okCancelPanel1";
            this.okCancelPanel1.ShowHelpBtn = true;
            this.okCancelPanel1.ShowRunAsImageOkBtn = false;
            this.okCancelPanel1.Size = new System.Drawing.Size(352, 37);
            this.okCancelPanel1.TabIndex = 19;
            // 
            // _gbPresentation
            // 
            this._gbPresentation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._gbPresentation.Controls.Add(this._cbNoBackColor);
            this._gbPresentation.Controls.Add(this._hatchChooser);
            this._gbPresentation.Controls.Add(this._colorChooser);
            this._gbPresentation.Controls.Add(this._rdHatch);
            this._gbPresentation.Controls.Add(this._rdColor);
            this._gbPresentation.Location = new System.Drawing.Point(8, 55);
            this._gbPresentation.Name = "_gbPresentation";
            this._gbPresentation.Size = new System.Drawing.Size(336, 72);
            this._gbPresentation.TabIndex = 22;
            this._gbPresentation.TabStop = false;
            this._gbPresentation.Text = "Darstellung";
            // 
            // _cbNoBackColor
            // 
            this._cbNoBackColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._cbNoBackColor.Location = new System.Drawing.Point(224, 16);
            this._cbNoBackColor.Name = "_cbNoBackColor";
            this._cbNoBackColor.Size = new System.Drawing.Size(110, 48);
            this._cbNoBackColor.TabIndex = 4;
            this._cbNoBackColor.Text = "ohne Hinter- grundfarbe";
            this._cbNoBackColor.UseVisualStyleBackColor = true;
            // 
            // _hatchChooser
            // 
            this._hatchChooser.Cursor = System.Windows.Forms.Cursors.Hand;
            this._hatchChooser.Location = new System.Drawing.Point(176, 24);
            this._hatchChooser.Name = "_hatchChooser";
            this._hatchChooser.Size = new System.Drawing.Size(40, 32);
            this._hatchChooser.TabIndex = 3;
            // 
            // _colorChooser
            // 
            this._colorChooser.BackColor = System.Drawing.Color.Red;
            this._colorChooser.Cursor = System.Windows.Forms.Cursors.Hand;
            this._colorChooser.Farbe = System.Drawing.Color.Red;
            this._colorChooser.Location = new System.Drawing.Point(64, 24);
            this._colorChooser.Name = "_colorChooser";
            this._colorChooser.Size = new System.Drawing.Size(40, 32);
            this._colorChooser.TabIndex = 1;
            // 
            // _rdHatch
            // 
            this._rdHatch.AutoSize = true;
            this._rdHatch.Location = new System.Drawing.Point(120, 32);
            this._rdHatch.Name = "_rdHatch";
            this._rdHatch.Size = new System.Drawing.Size(57, 17);
            this._rdHatch.TabIndex = 2;
            this._rdHatch.TabStop = true;
            this._rdHatch.Text = "Muster";
            this._rdHatch.UseVisualStyleBackColor = true;
            this._rdHatch.CheckedChanged += new System.EventHandler(this._rdHatch_CheckedChanged);
            // 
            // _rdColor
            // 
            this._rdColor.AutoSize = true;
            this._rdColor.Location = new System.Drawing.Point(16, 32);
            this._rdColor.Name = "_rdColor";
            this._rdColor.Size = new System.Drawing.Size(52, 17);
            this._rdColor.TabIndex = 0;
            this._rdColor.TabStop = true;
            this._rdColor.Text = "Farbe";
            this._rdColor.UseVisualStyleBackColor = true;
            this._rdColor.CheckedChanged += new System.EventHandler(this._rdColor_CheckedChanged);
            // 
            // ImportIcsFerienDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(352, 182);
            this.Controls.Add(this._gbPresentation);
            this.Controls.Add(this.okCancelPanel1);
            this.Controls.Add(this._btnSelectIcsFile);
            this.Controls.Add(this._tbImportFileName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportIcsFerienDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ferientermine aus Ics-Datei importieren";
            this.Load += new System.EventHandler(this.ImportIcsFerienDialog_Load);
            this._gbPresentation.ResumeLayout(false);
            this._gbPresentation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

    }
}
