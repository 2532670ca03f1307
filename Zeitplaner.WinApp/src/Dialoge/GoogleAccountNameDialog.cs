/*
 * Asks for the name of a new account and refuses to close with OK until the text is non-empty and
 * made only of ASCII letters and digits. Each refusal shows a message, keeps the dialog open and
 * puts focus back on the text box.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Zeitplaner.WinApp.Dialoge
{
    /// <summary>
    /// Fragt den Namen eines neuen Google-Kontos ab. Erlaubt sind nur Buchstaben und Ziffern,
    /// wie GoogleCalendarSyncDialog es beim Speichern verlangt.
    /// </summary>
    public class GoogleAccountNameDialog : Form
    {
        /// <summary>
        /// Anchored at both ends and needing at least one character, so umlauts, spaces or an empty
        /// text fail.
        /// </summary>
        private static readonly Regex __erlaubt = new Regex("^[a-zA-Z0-9]+$");

        private Label _lblText;
        private TextBox _tbName;
        private OkCancelPanel _okCancelPanel;

        public GoogleAccountNameDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// der eingegebene Kontoname
        /// </summary>
        public string Value
        {
            // Returns the raw text whatever the dialog result was.
            get { return _tbName.Text; }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // Checked first so an empty name gets its own message instead of the character
                // error.
                if (string.IsNullOrEmpty(_tbName.Text))
                {
                    MessageDialog.ShowMissingGoogleAccountError(this);
                    e.Cancel = true;
                    _tbName.Focus();
                    return;
                }
                if (!__erlaubt.IsMatch(_tbName.Text))
                {
                    MessageDialog.ShowErrorNotAllowedChars(this);
                    e.Cancel = true;
                    _tbName.Focus();
                    return;
                }
            }
            base.OnClosing(e);
        }

        private void InitializeComponent()
        {
            _lblText = new Label();
            _tbName = new TextBox();
            _okCancelPanel = new OkCancelPanel();
            SuspendLayout();
            //
            // _lblText
            //
            _lblText.AutoSize = true;
            _lblText.Location = new System.Drawing.Point(12, 14);
            _lblText.Name = "_lblText";
            _lblText.Text = "Name des Kontos (nur Buchstaben und Ziffern):";
            //
            // _tbName
            //
            _tbName.Location = new System.Drawing.Point(12, 34);
            _tbName.Name = "_tbName";
            _tbName.Size = new System.Drawing.Size(276, 20);
            _tbName.TabIndex = 0;
            //
            // _okCancelPanel
            //
            _okCancelPanel.Dock = DockStyle.Bottom;
            _okCancelPanel.Name = "_okCancelPanel";
            _okCancelPanel.ShowHelpBtn = false;
            _okCancelPanel.Size = new System.Drawing.Size(300, 37);
            _okCancelPanel.TabIndex = 1;
            //
            // GoogleAccountNameDialog
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(300, 104);
            Controls.Add(_lblText);
            Controls.Add(_tbName);
            Controls.Add(_okCancelPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "GoogleAccountNameDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Neues Google-Konto";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
