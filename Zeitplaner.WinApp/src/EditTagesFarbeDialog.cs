/*
 * Edits the value and drawing type of one colour on one day. The constructor shows the current
 * settings. On OK, OnClosing writes them straight into the passed ITagesFarbe, stamps the day's
 * colour change time if the day exists in the day data, and raises change notifications for that
 * one date. Cancel leaves the object untouched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Zeitplaner.Business;
using Zeitplaner.Business.CalendarCalc;
using Zeitplaner.Data;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Ändert Wert und Zeichenart einer Farbe an einem Tag. Geändert wird nur beim Schließen
    /// mit OK.
    /// </summary>
    public class EditTagesFarbeDialog : Form
    {
        private readonly ITagesFarbe _tagesFarbe;
        private readonly DateTime _datum;

        private Label _lblFarbe;
        private Label _lblValue;
        private NumericUpDown _upDownValue;
        private Label _lblDrawingType;
        private ComboBox _ddlDrawingType;
        private OkCancelPanel _okCancelPanel;

        public EditTagesFarbeDialog(ITagesFarbe tagesFarbe, DateTime datum)
        {
            InitializeComponent();
            _tagesFarbe = tagesFarbe;
            _datum = datum;

            _lblFarbe.Text = string.Format(CultureInfo.CurrentCulture, "Farbe \"{0}\" am {1}",
                tagesFarbe.Name, datum.ToShortDateString());
            // The up-down accepts 0 to 1000 in steps of 0.25; a stored value outside that range
            // makes this setter throw.
            _upDownValue.Value = (decimal)tagesFarbe.Value;
            foreach (TagesFarbenDrawingTypeItem item in TagesFarbenDrawingTypeItem.Alle)
            {
                _ddlDrawingType.Items.Add(item);
            }
            // If the item found is not in the list, nothing is selected, and OK then keeps the old
            // drawing type.
            _ddlDrawingType.SelectedItem = TagesFarbenDrawingTypeItem.Finde(tagesFarbe.DrawingType);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                _tagesFarbe.Value = (double)_upDownValue.Value;
                TagesFarbenDrawingTypeItem item = _ddlDrawingType.SelectedItem as TagesFarbenDrawingTypeItem;
                if (item != null)
                {
                    _tagesFarbe.DrawingType = item.DrawingType;
                }

                // Marks the day's colours as changed, as adding or removing a colour does.
                int tagesNr = Kalender.KalenderTagesNr(_datum);
                // A day missing from the collection gets no timestamp, but the notifications below
                // are still raised.
                if (DataContainer.Instance.Tage.ContainsKey(tagesNr))
                {
                    DataContainer.Instance.Tage[tagesNr].LastModifiedFarben = DateTime.Now;
                }
                // Only the date part of the day is passed, without its time.
                DataContainer.Instance.Tage.NotifyTagesDatenChanged(new List<DateTime> { _datum.Date });
                DataContainer.Instance.NotifyDataChanged();
            }
            base.OnClosing(e);
        }

        private void InitializeComponent()
        {
            _lblFarbe = new Label();
            _lblValue = new Label();
            _upDownValue = new NumericUpDown();
            _lblDrawingType = new Label();
            _ddlDrawingType = new ComboBox();
            _okCancelPanel = new OkCancelPanel();
            ((ISupportInitialize)_upDownValue).BeginInit();
            SuspendLayout();
            //
            // _lblFarbe
            //
            _lblFarbe.Name = "_lblFarbe";
            _lblFarbe.AutoEllipsis = true;
            _lblFarbe.Location = new System.Drawing.Point(12, 12);
            _lblFarbe.Size = new System.Drawing.Size(336, 20);
            //
            // _lblValue
            //
            _lblValue.Name = "_lblValue";
            _lblValue.AutoSize = true;
            _lblValue.Location = new System.Drawing.Point(12, 45);
            _lblValue.Text = "Wert (1 = ganzer Tag)";
            //
            // _upDownValue
            //
            _upDownValue.Name = "_upDownValue";
            _upDownValue.DecimalPlaces = 2;
            _upDownValue.Increment = 0.25m;
            _upDownValue.Location = new System.Drawing.Point(152, 42);
            _upDownValue.Maximum = 1000m;
            _upDownValue.Size = new System.Drawing.Size(80, 20);
            _upDownValue.TabIndex = 0;
            //
            // _lblDrawingType
            //
            _lblDrawingType.Name = "_lblDrawingType";
            _lblDrawingType.AutoSize = true;
            _lblDrawingType.Location = new System.Drawing.Point(12, 73);
            _lblDrawingType.Text = "Darstellung";
            //
            // _ddlDrawingType
            //
            _ddlDrawingType.Name = "_ddlDrawingType";
            _ddlDrawingType.DropDownStyle = ComboBoxStyle.DropDownList;
            _ddlDrawingType.Location = new System.Drawing.Point(152, 70);
            _ddlDrawingType.Size = new System.Drawing.Size(196, 21);
            _ddlDrawingType.TabIndex = 1;
            //
            // _okCancelPanel
            //
            _okCancelPanel.Name = "_okCancelPanel";
            _okCancelPanel.Dock = DockStyle.Bottom;
            _okCancelPanel.ShowHelpBtn = false;
            _okCancelPanel.Size = new System.Drawing.Size(360, 37);
            _okCancelPanel.TabIndex = 2;
            //
            // EditTagesFarbeDialog
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(360, 141);
            Controls.Add(_lblFarbe);
            Controls.Add(_lblValue);
            Controls.Add(_upDownValue);
            Controls.Add(_lblDrawingType);
            Controls.Add(_ddlDrawingType);
            Controls.Add(_okCancelPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EditTagesFarbeDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Tagesfarbe bearbeiten";
            ((ISupportInitialize)_upDownValue).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
