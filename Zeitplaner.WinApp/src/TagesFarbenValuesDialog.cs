/*
 * Edits the groups of day-colour values in DataContainer.Instance.TagesfarbenValueGroups, and the
 * values inside each group, writing every change straight into the shared data. Selecting a group
 * copies its name into the text box and refills the value list through WerteAnzeigen. The New,
 * Change and Delete buttons alter the data and call Benachrichtigen. They then rebuild the lists
 * with the affected item selected again. EnableDisableControls runs after every refill, so the
 * buttons match the current selection.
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
    /// Verwaltet die Tagesfarbwerte (Gruppen mit benannten Werten und Zeichenarten), die beim
    /// Eintragen von Tagesfarben gewählt werden können. Jede Änderung wirkt sofort.
    /// </summary>
    public class TagesFarbenValuesDialog : Form
    {
        private GroupBox _gbGroups;
        private ListBox _lbGroups;
        private Label _lblGroupName;
        private TextBox _tbGroupName;
        private Button _btnGroupNew;
        private Button _btnGroupChange;
        private Button _btnGroupDelete;
        private GroupBox _gbValues;
        private ListBox _lbValues;
        private Label _lblValueName;
        private TextBox _tbValueName;
        private Label _lblValue;
        private NumericUpDown _upDownValue;
        private Label _lblDrawingType;
        private ComboBox _ddlDrawingType;
        private Button _btnValueNew;
        private Button _btnValueChange;
        private Button _btnValueDelete;
        private OkCancelPanel _okCancelPanel;

        public TagesFarbenValuesDialog()
        {
            InitializeComponent();
            // The combo box is filled before any value is shown, because selecting a value sets
            // SelectedItem to an item of this same list.
            foreach (TagesFarbenDrawingTypeItem item in TagesFarbenDrawingTypeItem.Alle)
            {
                _ddlDrawingType.Items.Add(item);
            }
            // Gives WertUebernehmen a drawing type to copy for a new value entered before any
            // existing value was selected.
            _ddlDrawingType.SelectedIndex = 0;
            GruppenAnzeigen(null);
        }

        private TagesfarbenValueGroup SelectedGroup
        {
            get { return _lbGroups.SelectedItem as TagesfarbenValueGroup; }
        }

        private TagesfarbenValue SelectedValue
        {
            get { return _lbValues.SelectedItem as TagesfarbenValue; }
        }

        private void GruppenAnzeigen(TagesfarbenValueGroup auswahl)
        {
            // The list is rebuilt from the container after each change, so it follows the
            // container's order. Setting SelectedItem afterwards selects the given group again, or
            // selects none for null.
            _lbGroups.Items.Clear();
            foreach (TagesfarbenValueGroup group in DataContainer.Instance.TagesfarbenValueGroups)
            {
                _lbGroups.Items.Add(group);
            }
            _lbGroups.SelectedItem = auswahl;
            // Refills the values for whichever group is now selected, so the right list never
            // shows values of a group that is no longer selected.
            WerteAnzeigen(null);
        }

        private void WerteAnzeigen(TagesfarbenValue auswahl)
        {
            TagesfarbenValueGroup group = SelectedGroup;
            _lbValues.Items.Clear();
            if (group != null)
            {
                foreach (TagesfarbenValue value in group.TagesfarbenValues)
                {
                    _lbValues.Items.Add(value);
                }
                // null leaves no value selected, so Change and Delete stay disabled until the user
                // picks one.
                _lbValues.SelectedItem = auswahl;
            }
            EnableDisableControls();
        }

        private void EnableDisableControls()
        {
            // Disabling _gbValues disables every value control inside it, so values can only be
            // added to a selected group.
            bool groupSelected = SelectedGroup != null;
            _btnGroupChange.Enabled = groupSelected;
            _btnGroupDelete.Enabled = groupSelected;
            _gbValues.Enabled = groupSelected;
            _btnValueChange.Enabled = SelectedValue != null;
            _btnValueDelete.Enabled = SelectedValue != null;
        }

        /// <summary>
        /// meldet die geänderte Gruppe (null: Gruppe entfernt) und markiert die Daten als geändert
        /// </summary>
        private static void Benachrichtigen(TagesfarbenValueGroup group)
        {
            // The group, or null after a removal, goes to the list's own notification first; then
            // the whole container is flagged as changed.
            DataContainer.Instance.TagesfarbenValueGroups.NotifyDataListChanged(group);
            DataContainer.Instance.NotifyDataChanged();
        }

        private bool CheckName(TextBox textBox)
        {
            // Only an empty text is rejected; a name made of blanks passes.
            if (string.IsNullOrEmpty(textBox.Text))
            {
                MessageDialog.ShowMissingNameError(this);
                textBox.Focus();
                return false;
            }
            return true;
        }

        #region Gruppen

        private void _lbGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            TagesfarbenValueGroup group = SelectedGroup;
            // Copies the name so Change can edit it; with no group selected the box is cleared.
            _tbGroupName.Text = group != null ? group.GroupName : string.Empty;
            WerteAnzeigen(null);
        }

        private void _btnGroupNew_Click(object sender, EventArgs e)
        {
            if (!CheckName(_tbGroupName))
                return;
            TagesfarbenValueGroup group = new TagesfarbenValueGroup();
            group.GroupName = _tbGroupName.Text;
            DataContainer.Instance.TagesfarbenValueGroups.Add(group);
            Benachrichtigen(group);
            GruppenAnzeigen(group);
        }

        private void _btnGroupChange_Click(object sender, EventArgs e)
        {
            TagesfarbenValueGroup group = SelectedGroup;
            // The null check comes first, so nothing is reported when no group is selected.
            if (group == null || !CheckName(_tbGroupName))
                return;
            group.GroupName = _tbGroupName.Text;
            Benachrichtigen(group);
            GruppenAnzeigen(group);
        }

        private void _btnGroupDelete_Click(object sender, EventArgs e)
        {
            TagesfarbenValueGroup group = SelectedGroup;
            if (group == null)
                return;
            DataContainer.Instance.TagesfarbenValueGroups.Remove(group);
            Benachrichtigen(null);
            GruppenAnzeigen(null);
        }

        #endregion

        #region Werte

        private void _lbValues_Format(object sender, ListControlConvertEventArgs e)
        {
            TagesfarbenValue value = e.ListItem as TagesfarbenValue;
            if (value != null)
            {
                // Example: name Urlaub, value 0.5 and HalfBar give "Urlaub (0,5, Halber Balken)"
                // under a German culture.
                e.Value = string.Format(CultureInfo.CurrentCulture, "{0} ({1}, {2})",
                    value.Name, value.Value, TagesFarbenDrawingTypeItem.Finde(value.DrawingType));
            }
        }

        private void _lbGroups_Format(object sender, ListControlConvertEventArgs e)
        {
            TagesfarbenValueGroup group = e.ListItem as TagesfarbenValueGroup;
            if (group != null)
            {
                e.Value = group.GroupName;
            }
        }

        private void _lbValues_SelectedIndexChanged(object sender, EventArgs e)
        {
            TagesfarbenValue value = SelectedValue;
            // With no value selected, the input fields keep their last content and can seed the
            // next new value.
            if (value != null)
            {
                _tbValueName.Text = value.Name;
                // The stored double must lie within the control's range of 0 to 1000, or the Value
                // setter throws.
                _upDownValue.Value = (decimal)value.Value;
                // Finde returns the instance that is already in the combo box, so the selection
                // matches it.
                _ddlDrawingType.SelectedItem = TagesFarbenDrawingTypeItem.Finde(value.DrawingType);
            }
            EnableDisableControls();
        }

        private void WertUebernehmen(TagesfarbenValue value)
        {
            value.Name = _tbValueName.Text;
            value.Value = (double)_upDownValue.Value;
            // The cast relies on an item being selected in the combo box.
            value.DrawingType = ((TagesFarbenDrawingTypeItem)_ddlDrawingType.SelectedItem).DrawingType;
        }

        private void _btnValueNew_Click(object sender, EventArgs e)
        {
            TagesfarbenValueGroup group = SelectedGroup;
            if (group == null || !CheckName(_tbValueName))
                return;
            TagesfarbenValue value = new TagesfarbenValue();
            WertUebernehmen(value);
            group.TagesfarbenValues.Add(value);
            Benachrichtigen(group);
            WerteAnzeigen(value);
        }

        private void _btnValueChange_Click(object sender, EventArgs e)
        {
            TagesfarbenValue value = SelectedValue;
            if (value == null || !CheckName(_tbValueName))
                return;
            WertUebernehmen(value);
            // SelectedGroup is still the value's group, because the value list only ever shows the
            // selected group.
            Benachrichtigen(SelectedGroup);
            WerteAnzeigen(value);
        }

        private void _btnValueDelete_Click(object sender, EventArgs e)
        {
            TagesfarbenValue value = SelectedValue;
            if (value == null)
                return;
            // The value list holds only this group's values, so the value is removed from the
            // group it belongs to.
            SelectedGroup.TagesfarbenValues.Remove(value);
            Benachrichtigen(SelectedGroup);
            WerteAnzeigen(null);
        }

        #endregion

        /// <summary>
        /// All buttons share a size of 60 by 23. The group and value buttons reuse the same
        /// coordinates because each set sits inside its own GroupBox.
        /// </summary>
        private static Button NeuerButton(string name, string text, int x, int y, int tabIndex, EventHandler click)
        {
            Button button = new Button();
            button.Name = name;
            button.Location = new System.Drawing.Point(x, y);
            button.Size = new System.Drawing.Size(60, 23);
            button.TabIndex = tabIndex;
            button.Text = text;
            button.UseVisualStyleBackColor = true;
            button.Click += click;
            return button;
        }

        private void InitializeComponent()
        {
            _gbGroups = new GroupBox();
            _lbGroups = new ListBox();
            _lblGroupName = new Label();
            _tbGroupName = new TextBox();
            _btnGroupNew = NeuerButton("_btnGroupNew", "Neu", 8, 222, 2, _btnGroupNew_Click);
            _btnGroupChange = NeuerButton("_btnGroupChange", "Ändern", 70, 222, 3, _btnGroupChange_Click);
            _btnGroupDelete = NeuerButton("_btnGroupDelete", "Löschen", 132, 222, 4, _btnGroupDelete_Click);
            _gbValues = new GroupBox();
            _lbValues = new ListBox();
            _lblValueName = new Label();
            _tbValueName = new TextBox();
            _lblValue = new Label();
            _upDownValue = new NumericUpDown();
            _lblDrawingType = new Label();
            _ddlDrawingType = new ComboBox();
            _btnValueNew = NeuerButton("_btnValueNew", "Neu", 8, 222, 4, _btnValueNew_Click);
            _btnValueChange = NeuerButton("_btnValueChange", "Ändern", 70, 222, 5, _btnValueChange_Click);
            _btnValueDelete = NeuerButton("_btnValueDelete", "Löschen", 132, 222, 6, _btnValueDelete_Click);
            _okCancelPanel = new OkCancelPanel();
            _gbGroups.SuspendLayout();
            _gbValues.SuspendLayout();
            ((ISupportInitialize)_upDownValue).BeginInit();
            SuspendLayout();
            //
            // _gbGroups
            //
            _gbGroups.Name = "_gbGroups";
            _gbGroups.Controls.Add(_lbGroups);
            _gbGroups.Controls.Add(_lblGroupName);
            _gbGroups.Controls.Add(_tbGroupName);
            _gbGroups.Controls.Add(_btnGroupNew);
            _gbGroups.Controls.Add(_btnGroupChange);
            _gbGroups.Controls.Add(_btnGroupDelete);
            _gbGroups.Location = new System.Drawing.Point(8, 8);
            _gbGroups.Size = new System.Drawing.Size(200, 254);
            _gbGroups.TabIndex = 0;
            _gbGroups.TabStop = false;
            _gbGroups.Text = "Gruppen";
            //
            // _lbGroups
            //
            _lbGroups.Name = "_lbGroups";
            _lbGroups.FormattingEnabled = true;
            _lbGroups.IntegralHeight = false;
            _lbGroups.Location = new System.Drawing.Point(8, 20);
            _lbGroups.Size = new System.Drawing.Size(184, 150);
            _lbGroups.TabIndex = 0;
            _lbGroups.Format += _lbGroups_Format;
            _lbGroups.SelectedIndexChanged += _lbGroups_SelectedIndexChanged;
            //
            // _lblGroupName
            //
            _lblGroupName.Name = "_lblGroupName";
            _lblGroupName.AutoSize = true;
            _lblGroupName.Location = new System.Drawing.Point(8, 178);
            _lblGroupName.Text = "Name der Gruppe";
            //
            // _tbGroupName
            //
            _tbGroupName.Name = "_tbGroupName";
            _tbGroupName.Location = new System.Drawing.Point(8, 194);
            _tbGroupName.Size = new System.Drawing.Size(184, 20);
            _tbGroupName.TabIndex = 1;
            //
            // _gbValues
            //
            _gbValues.Name = "_gbValues";
            _gbValues.Controls.Add(_lbValues);
            _gbValues.Controls.Add(_lblValueName);
            _gbValues.Controls.Add(_tbValueName);
            _gbValues.Controls.Add(_lblValue);
            _gbValues.Controls.Add(_upDownValue);
            _gbValues.Controls.Add(_lblDrawingType);
            _gbValues.Controls.Add(_ddlDrawingType);
            _gbValues.Controls.Add(_btnValueNew);
            _gbValues.Controls.Add(_btnValueChange);
            _gbValues.Controls.Add(_btnValueDelete);
            _gbValues.Location = new System.Drawing.Point(216, 8);
            _gbValues.Size = new System.Drawing.Size(296, 254);
            _gbValues.TabIndex = 1;
            _gbValues.TabStop = false;
            _gbValues.Text = "Tagesfarbwerte der Gruppe";
            //
            // _lbValues
            //
            _lbValues.Name = "_lbValues";
            _lbValues.FormattingEnabled = true;
            _lbValues.IntegralHeight = false;
            _lbValues.Location = new System.Drawing.Point(8, 20);
            _lbValues.Size = new System.Drawing.Size(280, 110);
            _lbValues.TabIndex = 0;
            _lbValues.Format += _lbValues_Format;
            _lbValues.SelectedIndexChanged += _lbValues_SelectedIndexChanged;
            //
            // _lblValueName
            //
            _lblValueName.Name = "_lblValueName";
            _lblValueName.AutoSize = true;
            _lblValueName.Location = new System.Drawing.Point(8, 141);
            _lblValueName.Text = "Name";
            //
            // _tbValueName
            //
            _tbValueName.Name = "_tbValueName";
            _tbValueName.Location = new System.Drawing.Point(96, 138);
            _tbValueName.Size = new System.Drawing.Size(192, 20);
            _tbValueName.TabIndex = 1;
            //
            // _lblValue
            //
            _lblValue.Name = "_lblValue";
            _lblValue.AutoSize = true;
            _lblValue.Location = new System.Drawing.Point(8, 167);
            _lblValue.Text = "Wert";
            //
            // _upDownValue
            //
            _upDownValue.Name = "_upDownValue";
            _upDownValue.DecimalPlaces = 2;
            _upDownValue.Increment = 0.25m;
            _upDownValue.Location = new System.Drawing.Point(96, 164);
            _upDownValue.Maximum = 1000m;
            _upDownValue.Size = new System.Drawing.Size(80, 20);
            _upDownValue.TabIndex = 2;
            _upDownValue.Value = 1m;
            //
            // _lblDrawingType
            //
            _lblDrawingType.Name = "_lblDrawingType";
            _lblDrawingType.AutoSize = true;
            _lblDrawingType.Location = new System.Drawing.Point(8, 193);
            _lblDrawingType.Text = "Darstellung";
            //
            // _ddlDrawingType
            //
            _ddlDrawingType.Name = "_ddlDrawingType";
            _ddlDrawingType.DropDownStyle = ComboBoxStyle.DropDownList;
            _ddlDrawingType.Location = new System.Drawing.Point(96, 190);
            _ddlDrawingType.Size = new System.Drawing.Size(192, 21);
            _ddlDrawingType.TabIndex = 3;
            //
            // _okCancelPanel
            //
            _okCancelPanel.Name = "_okCancelPanel";
            _okCancelPanel.Dock = DockStyle.Bottom;
            _okCancelPanel.ShowHelpBtn = false;
            _okCancelPanel.Size = new System.Drawing.Size(520, 37);
            _okCancelPanel.TabIndex = 2;
            _okCancelPanel.UsePanelAsCloseOnlyPanel = true;
            //
            // TagesFarbenValuesDialog
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(520, 307);
            Controls.Add(_gbGroups);
            Controls.Add(_gbValues);
            Controls.Add(_okCancelPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TagesFarbenValuesDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Tagesfarbwerte definieren";
            _gbGroups.ResumeLayout(false);
            _gbGroups.PerformLayout();
            _gbValues.ResumeLayout(false);
            _gbValues.PerformLayout();
            ((ISupportInitialize)_upDownValue).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
