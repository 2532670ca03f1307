/*
 * Lets the user pick the parent of an entry's Fortschreibung from
 * DataContainer.Instance.Fortschreibungen and writes the choice back only when the dialog closes
 * with OK. The constructor adds a placeholder string first, then every Fortschreibung that is
 * neither the entry's own nor below it. IstUntergeordnet decides "below" by walking the ParentId
 * chain upward. OnClosing compares the selected item's ID with the current ParentId and, only if
 * they differ, sets it, marks the object changed and notifies the container.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Zeitplaner.Business;
using Zeitplaner.Data;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Legt fest, unter welcher Fortschreibung die Fortschreibung eines Eintrags hängt
    /// (Fortschreibung.ParentId). Geändert wird beim Schließen mit OK.
    /// </summary>
    public class ParentFortDialog : Form
    {
        /// <summary>
        /// Placeholder kept at index 0; because it is a string and not a Fortschreibung, choosing
        /// it makes OnClosing store a null ParentId.
        /// </summary>
        private const string __keine = "keine übergeordnete Fortschreibung";

        /// <summary>
        /// die Fortschreibung des Eintrags; null, solange der Eintrag noch keine hat
        /// </summary>
        private readonly Fortschreibung _fortschreibung;

        private Label _lblText;
        private ListBox _lbFortschreibungen;
        private OkCancelPanel _okCancelPanel;

        /// <param name="zeitEintrag">der Eintrag, dessen Fortschreibung zugeordnet wird (kann null sein)</param>
        public ParentFortDialog(ZeitEintrag zeitEintrag)
        {
            InitializeComponent();
            _fortschreibung = zeitEintrag != null ? zeitEintrag.Fortschreibung : null;

            if (_fortschreibung == null)
            {
                // A new series gets its object only when its entry is saved, so there is nothing
                // to attach yet.
                _lblText.Text = "Die übergeordnete Fortschreibung kann erst festgelegt werden, wenn die Fortschreibung gespeichert ist.";
                _lbFortschreibungen.Enabled = false;
                _okCancelPanel.EnableOkBtn = false;
                return;
            }

            _lbFortschreibungen.Items.Add(__keine);
            // Preselects the placeholder; the loop below moves the selection to the item whose ID
            // equals the current ParentId, if one is listed.
            _lbFortschreibungen.SelectedIndex = 0;
            foreach (Fortschreibung f in DataContainer.Instance.Fortschreibungen)
            {
                // The own series and those below it would make a circle.
                if (f == _fortschreibung || IstUntergeordnet(f))
                    continue;
                _lbFortschreibungen.Items.Add(f);
                if (f.ID == _fortschreibung.ParentId)
                    _lbFortschreibungen.SelectedItem = f;
            }
        }

        /// <summary>
        /// true, wenn f (direkt oder tiefer) unter der Fortschreibung des Eintrags hängt
        /// </summary>
        private bool IstUntergeordnet(Fortschreibung f)
        {
            // Counts steps up the chain and stops after as many steps as there are
            // Fortschreibungen, so a ParentId chain that loops back on itself still ends. Example:
            // for A with parent B and B with parent own, A's ParentId is not own's ID, f becomes
            // B, and B's ParentId matches, so the result is true.
            int tiefe = 0;
            while (f != null && !string.IsNullOrEmpty(f.ParentId) && tiefe < DataContainer.Instance.Fortschreibungen.Count)
            {
                if (f.ParentId == _fortschreibung.ID)
                    return true;
                // If the lookup yields null, the loop condition ends the walk with false.
                f = DataContainer.Instance.Fortschreibungen.GetItemById(f.ParentId);
                tiefe++;
            }
            return false;
        }

        private void _lbFortschreibungen_Format(object sender, ListControlConvertEventArgs e)
        {
            Fortschreibung f = e.ListItem as Fortschreibung;
            if (f != null)
            {
                // A Fortschreibung without ZeitEintraege shows an empty name before the colon;
                // otherwise the first entry's name is used.
                string name = f.ZeitEintraege.Count > 0 ? f.ZeitEintraege[0].Name : string.Empty;
                e.Value = string.Format(CultureInfo.CurrentCulture, "{0}: {1} (ab {2})",
                    name, f, f.Start.ToShortDateString());
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Cancel, or an entry without a Fortschreibung, leaves the data untouched.
            if (DialogResult == DialogResult.OK && _fortschreibung != null)
            {
                Fortschreibung parent = _lbFortschreibungen.SelectedItem as Fortschreibung;
                string parentId = parent != null ? parent.ID : null;
                // Only a real change marks the data as changed, so OK without a new selection
                // raises no NotifyDataChanged.
                if (parentId != _fortschreibung.ParentId)
                {
                    _fortschreibung.ParentId = parentId;
                    _fortschreibung.SetChanged();
                    DataContainer.Instance.NotifyDataChanged();
                }
            }
            base.OnClosing(e);
        }

        private void InitializeComponent()
        {
            _lblText = new Label();
            _lbFortschreibungen = new ListBox();
            _okCancelPanel = new OkCancelPanel();
            SuspendLayout();
            //
            // _lblText
            //
            _lblText.Location = new System.Drawing.Point(12, 10);
            _lblText.Name = "_lblText";
            _lblText.Size = new System.Drawing.Size(396, 30);
            _lblText.Text = "Wählen Sie die Fortschreibung, unter der diese Fortschreibung geführt wird:";
            //
            // _lbFortschreibungen
            //
            _lbFortschreibungen.FormattingEnabled = true;
            _lbFortschreibungen.IntegralHeight = false;
            _lbFortschreibungen.Location = new System.Drawing.Point(12, 44);
            _lbFortschreibungen.Name = "_lbFortschreibungen";
            _lbFortschreibungen.Size = new System.Drawing.Size(396, 180);
            _lbFortschreibungen.TabIndex = 0;
            _lbFortschreibungen.Format += _lbFortschreibungen_Format;
            //
            // _okCancelPanel
            //
            _okCancelPanel.Dock = DockStyle.Bottom;
            _okCancelPanel.Name = "_okCancelPanel";
            _okCancelPanel.ShowHelpBtn = false;
            _okCancelPanel.Size = new System.Drawing.Size(420, 37);
            _okCancelPanel.TabIndex = 1;
            //
            // ParentFortDialog
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(420, 270);
            Controls.Add(_lblText);
            Controls.Add(_lbFortschreibungen);
            Controls.Add(_okCancelPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ParentFortDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Übergeordnete Fortschreibung";
            ResumeLayout(false);
        }
    }
}
