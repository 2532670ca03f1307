/*
 * Bottom button bar that closes its containing form with DialogResult.OK or Cancel and passes Help
 * clicks on as the HelpBtnClicked event. Each designer property keeps its value in a backing field
 * and applies it to the buttons at once. HideOkBtn and UsePanelAsCloseOnlyPanel both go through
 * UpdateButtons, which combines the two flags. The form is looked up at load and on each click,
 * and the form's own OnClosing decides whether the close goes through.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Leiste mit OK, Abbrechen und optional Hilfe am unteren Rand eines Dialogs. OK und Abbrechen
    /// setzen das DialogResult des Formulars und schließen es; der Dialog prüft in OnClosing auf
    /// DialogResult.OK.
    /// </summary>
    public class OkCancelPanel : UserControl
    {
        private Button _btnOk;
        private Button _btnCancel;
        private Button _btnHelp;

        /// <summary>
        /// Backing values for the designer properties; their initial values match the DefaultValue
        /// attributes, so the designer writes only settings that were changed.
        /// </summary>
        private bool _showHelpBtn;
        private bool _enableOkBtn = true;
        private bool _hideOkBtn;
        private bool _showRunAsImageOkBtn;
        private bool _usePanelAsCloseOnlyPanel;

        public event EventHandler HelpBtnClicked;

        public OkCancelPanel()
        {
            InitializeComponent();
        }

        [DefaultValue(false)]
        public bool ShowHelpBtn
        {
            get { return _showHelpBtn; }
            set
            {
                _showHelpBtn = value;
                _btnHelp.Visible = value;
            }
        }

        [DefaultValue(true)]
        public bool EnableOkBtn
        {
            get { return _enableOkBtn; }
            set
            {
                _enableOkBtn = value;
                _btnOk.Enabled = value;
            }
        }

        [DefaultValue(false)]
        public bool HideOkBtn
        {
            get { return _hideOkBtn; }
            set
            {
                _hideOkBtn = value;
                // Goes through UpdateButtons because the OK button's visibility also depends on
                // UsePanelAsCloseOnlyPanel.
                UpdateButtons();
            }
        }

        /// <summary>
        /// Zeigt das Schild-Symbol auf dem OK-Knopf: die Aktion braucht Administratorrechte.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowRunAsImageOkBtn
        {
            get { return _showRunAsImageOkBtn; }
            set
            {
                _showRunAsImageOkBtn = value;
                // InitializeComponent sets ImageBeforeText, so the shield appears left of the
                // caption; false removes the image again.
                _btnOk.Image = value ? SystemIcons.Shield.ToBitmap() : null;
            }
        }

        /// <summary>
        /// Nur ein Knopf "Schließen" (DialogResult.Cancel), kein OK.
        /// </summary>
        [DefaultValue(false)]
        public bool UsePanelAsCloseOnlyPanel
        {
            get { return _usePanelAsCloseOnlyPanel; }
            set
            {
                _usePanelAsCloseOnlyPanel = value;
                UpdateButtons();
            }
        }

        private void UpdateButtons()
        {
            // Either flag hides OK; e.g. close-only true with HideOkBtn false still hides it and
            // renames Cancel to "Schließen".
            _btnOk.Visible = !_hideOkBtn && !_usePanelAsCloseOnlyPanel;
            _btnCancel.Text = _usePanelAsCloseOnlyPanel ? "Schließen" : "Abbrechen";
        }

        protected override void OnLoad(EventArgs e)
        {
            // Done at load and not in the constructor, because the panel has a parent form only
            // after the form has added it; without a form nothing is set.
            base.OnLoad(e);
            // Escape schließt den Dialog wie Abbrechen.
            Form form = FindForm();
            if (form != null)
                form.CancelButton = _btnCancel;
        }

        private void CloseForm(DialogResult result)
        {
            Form form = FindForm();
            if (form == null)
                return;
            // Ein modaler Dialog schließt sich beim Setzen von DialogResult selbst; OnClosing kann
            // das Schließen abbrechen.
            form.DialogResult = result;
            // A modeless form does not close from DialogResult alone, so Close is called, which
            // also runs the form's OnClosing.
            if (!form.Modal)
                form.Close();
        }

        private void _btnOk_Click(object sender, EventArgs e)
        {
            CloseForm(DialogResult.OK);
        }

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            CloseForm(DialogResult.Cancel);
        }

        private void _btnHelp_Click(object sender, EventArgs e)
        {
            // With no subscribers the click does nothing.
            HelpBtnClicked?.Invoke(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            _btnOk = new Button();
            _btnCancel = new Button();
            _btnHelp = new Button();
            SuspendLayout();

            // _btnOk
            _btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _btnOk.Location = new Point(184, 7);
            _btnOk.Name = "_btnOk";
            _btnOk.Size = new Size(80, 23);
            _btnOk.TabIndex = 0;
            _btnOk.Text = "OK";
            _btnOk.TextImageRelation = TextImageRelation.ImageBeforeText;
            _btnOk.UseVisualStyleBackColor = true;
            _btnOk.Click += _btnOk_Click;

            // _btnCancel
            _btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _btnCancel.Location = new Point(270, 7);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new Size(80, 23);
            _btnCancel.TabIndex = 1;
            _btnCancel.Text = "Abbrechen";
            _btnCancel.UseVisualStyleBackColor = true;
            _btnCancel.Click += _btnCancel_Click;

            // _btnHelp
            _btnHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _btnHelp.Location = new Point(8, 7);
            _btnHelp.Name = "_btnHelp";
            _btnHelp.Size = new Size(80, 23);
            _btnHelp.TabIndex = 2;
            _btnHelp.Text = "Hilfe";
            _btnHelp.UseVisualStyleBackColor = true;
            _btnHelp.Visible = false;
            _btnHelp.Click += _btnHelp_Click;

            // OkCancelPanel
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_btnOk);
            Controls.Add(_btnCancel);
            Controls.Add(_btnHelp);
            Name = "OkCancelPanel";
            Size = new Size(358, 37);
            ResumeLayout(false);
        }
    }
}
