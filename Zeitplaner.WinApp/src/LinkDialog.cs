/*
 * A dialog that adds a link target text box and a file browse button to the shared fields of
 * VerknuepfungsDialog. Closing with OK is refused while the target is empty. Speichern creates a
 * new link at that point, or updates the existing one, then adds new links to DataContainer and
 * notifies about the change.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Zeitplaner.Business;
using Zeitplaner.Data;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Legt einen Link an oder bearbeitet ihn: Name, Beschreibung, Ziel (Datei, Programm oder
    /// Internetadresse), Gültigkeit
    /// </summary>
    public class LinkDialog : VerknuepfungsDialog
    {
        /// <summary>
        /// null für einen neuen Link, der erst beim Speichern angelegt wird
        /// </summary>
        private Link _link;

        private Label _lblLinkValue;
        private TextBox _tbLinkValue;
        private Button _btnBrowse;

        public LinkDialog()
            : base(true, 32)
        {
            InitializeComponent();
            Text = "Neuen Link anlegen";
            // This empty link only fills the shared controls. _link stays null until Speichern.
            VerknuepfungAnzeigen(new Link(string.Empty, string.Empty));
        }

        public LinkDialog(Link link)
            : base(false, 32)
        {
            InitializeComponent();
            Text = "Link bearbeiten";
            _link = link;
            VerknuepfungAnzeigen(link);
            // The target text is loaded only when editing. A new link starts with an empty box.
            _tbLinkValue.Text = link.LinkValue;
        }

        protected override bool NameExistiert(string name)
        {
            // Passes the link being edited, or null for a new one, to the container's name check.
            return DataContainer.Instance.Links.CheckForExistingName(name, _link);
        }

        /// <summary>
        /// ein Link ohne Ziel wird wie einer ohne Namen abgelehnt; die Datei liest ihn nicht wieder ein
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Only an OK close is checked, so Cancel always closes. With an empty target, the base
            // class's OnClosing is not reached for this attempt.
            if (DialogResult == DialogResult.OK && string.IsNullOrEmpty(_tbLinkValue.Text))
            {
                MessageDialog.ShowErrorText(this, "Bitte geben Sie ein Linkziel ein.");
                // Setting Cancel keeps the dialog open with the entered values, and focus moves to
                // the empty target box.
                e.Cancel = true;
                _tbLinkValue.Focus();
                return;
            }
            base.OnClosing(e);
        }

        protected override void Speichern()
        {
            if (_link == null)
            {
                // A new link is created with the entered name and target, so cancelling leaves the
                // container untouched.
                _link = new Link(EingegebenerName, _tbLinkValue.Text);
            }
            VerknuepfungUebernehmen(_link);
            // The target is written again so that an edited link also receives the changed text.
            _link.LinkValue = _tbLinkValue.Text;

            // Only new links are added. Both new and edited ones are reported through
            // NotifyDataListChanged.
            if (Neu)
            {
                DataContainer.Instance.Links.Add(_link);
            }
            DataContainer.Instance.Links.NotifyDataListChanged(_link);
        }

        /// <summary>
        /// übernimmt eine gewählte Datei als Linkziel
        /// </summary>
        private void _btnBrowse_Click(object sender, EventArgs e)
        {
            // With the all-files filter any file can be chosen. Its full path replaces the box
            // text, and cancelling leaves the box unchanged.
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Alle Dateien (*.*)|*.*";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    _tbLinkValue.Text = dlg.FileName;
                }
            }
        }

        private void InitializeComponent()
        {
            _lblLinkValue = new Label();
            _tbLinkValue = new TextBox();
            _btnBrowse = new Button();
            DatenPanel.SuspendLayout();
            SuspendLayout();
            //
            // _lblLinkValue
            //
            _lblLinkValue.Name = "_lblLinkValue";
            _lblLinkValue.AutoSize = true;
            _lblLinkValue.Location = new System.Drawing.Point(12, 7);
            _lblLinkValue.Text = "Link";
            //
            // _tbLinkValue
            //
            _tbLinkValue.Name = "_tbLinkValue";
            _tbLinkValue.Location = new System.Drawing.Point(100, 4);
            _tbLinkValue.Size = new System.Drawing.Size(214, 20);
            _tbLinkValue.TabIndex = 0;
            //
            // _btnBrowse
            //
            _btnBrowse.Name = "_btnBrowse";
            _btnBrowse.Location = new System.Drawing.Point(320, 3);
            _btnBrowse.Size = new System.Drawing.Size(28, 22);
            _btnBrowse.TabIndex = 1;
            _btnBrowse.Text = "...";
            _btnBrowse.UseVisualStyleBackColor = true;
            _btnBrowse.Click += _btnBrowse_Click;
            //
            // DatenPanel
            //
            DatenPanel.Controls.Add(_lblLinkValue);
            DatenPanel.Controls.Add(_tbLinkValue);
            DatenPanel.Controls.Add(_btnBrowse);
            //
            // LinkDialog
            //
            Name = "LinkDialog";
            DatenPanel.ResumeLayout(false);
            DatenPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
