/*
 * Creates or edits a Farbe in the shared form of VerknuepfungsDialog, adding a group for plain
 * colour or hatch pattern plus the legend and choice flags. Each constructor fills the controls
 * through FarbeAnzeigen, and NameExistiert and Speichern override hooks of the base class. For a
 * new colour _farbe stays null until Speichern builds it from the entered name and adds it to the
 * colour list. An edited colour is changed in place. In both cases the colour list raises a change
 * notification.
 */
using System;
using System.Windows.Forms;
using Zeitplaner.Business;
using Zeitplaner.Data;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Legt eine Farbe an oder bearbeitet sie: Name, Beschreibung, Farbe oder Muster, Anzeige in
    /// Legende und Auswahl, Gültigkeit
    /// </summary>
    public class FarbDialog : VerknuepfungsDialog
    {
        /// <summary>
        /// null für eine neue Farbe, die erst beim Speichern angelegt wird
        /// </summary>
        private Farbe _farbe;

        private GroupBox _gbPresentation;
        private RadioButton _rdColor;
        private ColorChooser _colorChooser;
        private RadioButton _rdHatch;
        private HatchChooser _hatchChooser;
        private CheckBox _cbShowInLegend;
        private CheckBox _cbShowAsChoice;

        public FarbDialog()
            : base(true, 132)
        {
            InitializeComponent();
            Text = "Neue Farbe anlegen";
            // Eine neue Farbe zeigt die Vorgaben, mit denen Farbe sie anlegt.
            FarbeAnzeigen(new Farbe(string.Empty));
        }

        public FarbDialog(Farbe farbe)
            : base(false, 132)
        {
            InitializeComponent();
            Text = "Farbe bearbeiten";
            _farbe = farbe;
            FarbeAnzeigen(farbe);
        }

        private void FarbeAnzeigen(Farbe f)
        {
            VerknuepfungAnzeigen(f);
            // The colour chooser gets only the background colour; the hatch chooser shows
            // background, foreground and pattern together.
            _colorChooser.Farbe = f.BackColor;
            _hatchChooser.BackColor = f.BackColor;
            _hatchChooser.ForeColor = f.ForeColor;
            _hatchChooser.HatchNumber = f.HatchNumber;
            _rdHatch.Checked = f.WithHatch;
            _rdColor.Checked = !f.WithHatch;
            _cbShowInLegend.Checked = f.ShowInLegend;
            _cbShowAsChoice.Checked = f.ShowAsChoice;
        }

        protected override bool NameExistiert(string name)
        {
            // Passes _farbe, which is null for a new colour, to the duplicate check along with the
            // name.
            return DataContainer.Instance.Farben.CheckForExistingName(name, _farbe);
        }

        protected override void Speichern()
        {
            if (_farbe == null)
            {
                // Built only at save time, so a new-colour dialog closed without saving creates no
                // Farbe.
                _farbe = new Farbe(EingegebenerName);
            }
            VerknuepfungUebernehmen(_farbe);
            _farbe.WithHatch = _rdHatch.Checked;
            // Die Hintergrundfarbe kommt vom gewählten Chooser, Vordergrund und Muster immer vom
            // Musterchooser (wie bei den Ferienterminen).
            _farbe.BackColor = _rdColor.Checked ? _colorChooser.BackColor : _hatchChooser.BackColor;
            _farbe.ForeColor = _hatchChooser.ForeColor;
            _farbe.HatchNumber = _hatchChooser.HatchNumber;
            _farbe.ShowInLegend = _cbShowInLegend.Checked;
            _farbe.ShowAsChoice = _cbShowAsChoice.Checked;

            // Only a new colour is added to the list; an edited colour is already in it, and both
            // cases raise the list change below.
            if (Neu)
            {
                DataContainer.Instance.Farben.Add(_farbe);
            }
            DataContainer.Instance.Farben.NotifyDataListChanged(_farbe);
        }

        /// <summary>
        /// Wer eine Farbe oder ein Muster wählt, will es auch verwenden.
        /// </summary>
        private void _colorChooser_ColorChangedByUser(object sender, ColorEventArgs e)
        {
            // Picking a colour or pattern switches the matching radio button, so Speichern takes
            // the background from the chooser the user last touched.
            _rdColor.Checked = true;
        }

        private void _hatchChooser_HatchStyleChangedByUser(object sender, HatchEventArgs e)
        {
            _rdHatch.Checked = true;
        }

        private void InitializeComponent()
        {
            _gbPresentation = new GroupBox();
            _rdColor = new RadioButton();
            _colorChooser = new ColorChooser();
            _rdHatch = new RadioButton();
            _hatchChooser = new HatchChooser();
            _cbShowInLegend = new CheckBox();
            _cbShowAsChoice = new CheckBox();
            _gbPresentation.SuspendLayout();
            DatenPanel.SuspendLayout();
            SuspendLayout();
            //
            // _gbPresentation
            //
            _gbPresentation.Name = "_gbPresentation";
            // Die Chooser liegen vor den Optionsfeldern, die unter Mono nicht schrumpfen (104×24).
            _gbPresentation.Controls.Add(_colorChooser);
            _gbPresentation.Controls.Add(_rdColor);
            _gbPresentation.Controls.Add(_hatchChooser);
            _gbPresentation.Controls.Add(_rdHatch);
            _gbPresentation.Controls.Add(_cbShowInLegend);
            _gbPresentation.Controls.Add(_cbShowAsChoice);
            _gbPresentation.Location = new System.Drawing.Point(12, 4);
            _gbPresentation.Size = new System.Drawing.Size(336, 124);
            _gbPresentation.TabIndex = 0;
            _gbPresentation.TabStop = false;
            _gbPresentation.Text = "Darstellung";
            //
            // _rdColor
            //
            _rdColor.Name = "_rdColor";
            _rdColor.AutoSize = true;
            _rdColor.Location = new System.Drawing.Point(12, 28);
            _rdColor.TabIndex = 0;
            _rdColor.Text = "Farbe";
            //
            // _colorChooser
            //
            _colorChooser.Name = "_colorChooser";
            _colorChooser.Cursor = Cursors.Hand;
            _colorChooser.Location = new System.Drawing.Point(72, 20);
            _colorChooser.Size = new System.Drawing.Size(48, 32);
            _colorChooser.TabIndex = 1;
            _colorChooser.ColorChangedByUser += _colorChooser_ColorChangedByUser;
            //
            // _rdHatch
            //
            _rdHatch.Name = "_rdHatch";
            _rdHatch.AutoSize = true;
            _rdHatch.Location = new System.Drawing.Point(152, 28);
            _rdHatch.TabIndex = 2;
            _rdHatch.Text = "Muster";
            //
            // _hatchChooser
            //
            _hatchChooser.Name = "_hatchChooser";
            _hatchChooser.Cursor = Cursors.Hand;
            _hatchChooser.Location = new System.Drawing.Point(216, 20);
            _hatchChooser.Size = new System.Drawing.Size(48, 32);
            _hatchChooser.TabIndex = 3;
            _hatchChooser.HatchStyleChangedByUser += _hatchChooser_HatchStyleChangedByUser;
            //
            // _cbShowInLegend
            //
            _cbShowInLegend.Name = "_cbShowInLegend";
            _cbShowInLegend.AutoSize = true;
            _cbShowInLegend.Location = new System.Drawing.Point(12, 68);
            _cbShowInLegend.TabIndex = 4;
            _cbShowInLegend.Text = "In der Farblegende anzeigen";
            //
            // _cbShowAsChoice
            //
            _cbShowAsChoice.Name = "_cbShowAsChoice";
            _cbShowAsChoice.AutoSize = true;
            _cbShowAsChoice.Location = new System.Drawing.Point(12, 94);
            _cbShowAsChoice.TabIndex = 5;
            _cbShowAsChoice.Text = "Zur Auswahl anbieten";
            //
            // DatenPanel
            //
            DatenPanel.Controls.Add(_gbPresentation);
            //
            // FarbDialog
            //
            Name = "FarbDialog";
            _gbPresentation.ResumeLayout(false);
            _gbPresentation.PerformLayout();
            DatenPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
