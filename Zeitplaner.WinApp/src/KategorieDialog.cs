/*
 * A dialog that adds category appearance (the font-colour check box and colour chooser) to the
 * shared name and validity fields of VerknuepfungsDialog. For a new category, the object is
 * created only when the dialog saves, and it is added to DataContainer then. Both paths end with a
 * change notification.
 */
using System;
using System.Windows.Forms;
using Zeitplaner.Business;
using Zeitplaner.Data;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Legt eine Kategorie an oder bearbeitet sie: Name, Beschreibung, Schriftfarbe, Gültigkeit
    /// </summary>
    public class KategorieDialog : VerknuepfungsDialog
    {
        /// <summary>
        /// null für eine neue Kategorie, die erst beim Speichern angelegt wird
        /// </summary>
        private Kategorie _kategorie;

        private GroupBox _gbPresentation;
        private CheckBox _cbWithColor;
        private ColorChooser _colorChooser;

        public KategorieDialog()
            : base(true, 72)
        {
            InitializeComponent();
            Text = "Neue Kategorie anlegen";
            // This throwaway empty category only fills the controls. _kategorie stays null until
            // Speichern.
            KategorieAnzeigen(new Kategorie(string.Empty));
        }

        public KategorieDialog(Kategorie kategorie)
            : base(false, 72)
        {
            InitializeComponent();
            Text = "Kategorie bearbeiten";
            _kategorie = kategorie;
            KategorieAnzeigen(kategorie);
        }

        private void KategorieAnzeigen(Kategorie k)
        {
            VerknuepfungAnzeigen(k);
            _cbWithColor.Checked = k.WithColor;
            _colorChooser.Farbe = k.ForeColor;
        }

        protected override bool NameExistiert(string name)
        {
            // Passes the category being edited, or null for a new one, so the container can tell
            // the category apart from others with the same name.
            return DataContainer.Instance.Kategorien.CheckForExistingName(name, _kategorie);
        }

        protected override void Speichern()
        {
            // A new category is created here with the name the user entered, so cancelling the
            // dialog leaves the container untouched.
            if (_kategorie == null)
            {
                _kategorie = new Kategorie(EingegebenerName);
            }
            VerknuepfungUebernehmen(_kategorie);
            _kategorie.WithColor = _cbWithColor.Checked;
            _kategorie.ForeColor = _colorChooser.BackColor;

            // Only new categories are added. Both new and edited ones are reported through
            // NotifyDataListChanged.
            if (Neu)
            {
                DataContainer.Instance.Kategorien.Add(_kategorie);
            }
            DataContainer.Instance.Kategorien.NotifyDataListChanged(_kategorie);
        }

        /// <summary>
        /// Wer eine Schriftfarbe wählt, will sie auch verwenden.
        /// </summary>
        private void _colorChooser_ColorChangedByUser(object sender, ColorEventArgs e)
        {
            // Picking a colour ticks the box automatically. Unticking it afterwards still works.
            _cbWithColor.Checked = true;
        }

        private void InitializeComponent()
        {
            _gbPresentation = new GroupBox();
            _cbWithColor = new CheckBox();
            _colorChooser = new ColorChooser();
            _gbPresentation.SuspendLayout();
            DatenPanel.SuspendLayout();
            SuspendLayout();
            //
            // _gbPresentation
            //
            _gbPresentation.Name = "_gbPresentation";
            _gbPresentation.Controls.Add(_cbWithColor);
            _gbPresentation.Controls.Add(_colorChooser);
            _gbPresentation.Location = new System.Drawing.Point(12, 4);
            _gbPresentation.Size = new System.Drawing.Size(336, 64);
            _gbPresentation.TabIndex = 0;
            _gbPresentation.TabStop = false;
            _gbPresentation.Text = "Darstellung";
            //
            // _cbWithColor
            //
            _cbWithColor.Name = "_cbWithColor";
            _cbWithColor.AutoSize = true;
            _cbWithColor.Location = new System.Drawing.Point(12, 28);
            _cbWithColor.TabIndex = 0;
            _cbWithColor.Text = "Einträge in dieser Schriftfarbe";
            //
            // _colorChooser
            //
            _colorChooser.Name = "_colorChooser";
            _colorChooser.Cursor = Cursors.Hand;
            _colorChooser.Location = new System.Drawing.Point(216, 20);
            _colorChooser.Size = new System.Drawing.Size(48, 32);
            _colorChooser.TabIndex = 1;
            _colorChooser.ColorChangedByUser += _colorChooser_ColorChangedByUser;
            //
            // DatenPanel
            //
            DatenPanel.Controls.Add(_gbPresentation);
            //
            // KategorieDialog
            //
            Name = "KategorieDialog";
            _gbPresentation.ResumeLayout(false);
            _gbPresentation.PerformLayout();
            DatenPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
