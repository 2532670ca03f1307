/*
 * Removes day colours over a chosen date range from the shared day data, either every colour or
 * one picked colour, and only closing with OK runs the deletion. OnClosing passes the picked
 * dates, cut to whole days, and the picked item to FarbenLoeschen. FarbenLoeschen walks the range
 * one day at a time and then raises a single change notification for the days it altered. The two
 * ValueChanged handlers keep Von no later than Bis, so the range is not reversed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Zeitplaner.Business;
using Zeitplaner.Business.CalendarCalc;
using Zeitplaner.Data;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Löscht in einem Zeitraum alle Tagesfarben oder nur eine gewählte Farbe. Gelöscht wird beim
    /// Schließen mit OK.
    /// </summary>
    public class DeleteFarbenInJADialog : Form
    {
        private Label _lblVon;
        private DateTimePicker _dtpVon;
        private Label _lblBis;
        private DateTimePicker _dtpBis;
        private Label _lblFarbe;
        private ComboBox _ddlFarbe;
        private OkCancelPanel _okCancelPanel;

        public DeleteFarbenInJADialog()
        {
            InitializeComponent();
            // Index 0 is this plain string, not a Farbe, so the as-cast in OnClosing turns it into
            // null, which FarbenLoeschen reads as all colours.
            _ddlFarbe.Items.Add("alle Farben");
            foreach (Farbe farbe in DataContainer.Instance.Farben)
            {
                _ddlFarbe.Items.Add(farbe);
            }
            // Preselects all colours, so pressing OK without a choice clears every colour in the
            // range.
            _ddlFarbe.SelectedIndex = 0;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                FarbenLoeschen(_dtpVon.Value.Date, _dtpBis.Value.Date, _ddlFarbe.SelectedItem as Farbe);
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// löscht von start bis ende (beide eingeschlossen) die Farbe, ohne Farbe alle Farben;
        /// die geänderten Tage werden einmal am Ende gemeldet
        /// </summary>
        private static void FarbenLoeschen(DateTime start, DateTime ende, Farbe farbe)
        {
            List<DateTime> geaendert = new List<DateTime>();
            // Both ends are included: Von on the 1st and Bis on the 3rd of a month gives three
            // passes.
            for (DateTime tag = start; tag <= ende; tag = tag.AddDays(1))
            {
                int tagesNr = Kalender.KalenderTagesNr(tag);
                bool changed = farbe == null
                    ? DataContainer.Instance.Tage.AlleFarbenLoeschen(tagesNr, tag, false)
                    : DataContainer.Instance.Tage.DeleteFarbe(tagesNr, tag, farbe, false);
                if (changed)
                    geaendert.Add(tag);
            }
            // When no day changed, neither notification is raised.
            if (geaendert.Count > 0)
            {
                DataContainer.Instance.Tage.NotifyTagesDatenChanged(geaendert);
                DataContainer.Instance.NotifyDataChanged();
            }
        }

        /// <summary>
        /// hält Von &lt;= Bis: das jeweils andere Datum wird mitgezogen
        /// </summary>
        private void _dtpVon_ValueChanged(object sender, EventArgs e)
        {
            // Moving Bis here fires its own handler, which then finds the dates equal and does
            // nothing, so the two handlers do not loop.
            if (_dtpVon.Value.Date > _dtpBis.Value.Date)
                _dtpBis.Value = _dtpVon.Value;
        }

        private void _dtpBis_ValueChanged(object sender, EventArgs e)
        {
            if (_dtpBis.Value.Date < _dtpVon.Value.Date)
                _dtpVon.Value = _dtpBis.Value;
        }

        private void InitializeComponent()
        {
            _lblVon = new Label();
            _dtpVon = new DateTimePicker();
            _lblBis = new Label();
            _dtpBis = new DateTimePicker();
            _lblFarbe = new Label();
            _ddlFarbe = new ComboBox();
            _okCancelPanel = new OkCancelPanel();
            SuspendLayout();
            //
            // _lblVon
            //
            _lblVon.Name = "_lblVon";
            _lblVon.AutoSize = true;
            _lblVon.Location = new System.Drawing.Point(12, 15);
            _lblVon.Text = "Von";
            //
            // _dtpVon
            //
            _dtpVon.Name = "_dtpVon";
            _dtpVon.Format = DateTimePickerFormat.Short;
            _dtpVon.Location = new System.Drawing.Point(64, 12);
            _dtpVon.Size = new System.Drawing.Size(100, 20);
            _dtpVon.TabIndex = 0;
            _dtpVon.ValueChanged += _dtpVon_ValueChanged;
            //
            // _lblBis
            //
            _lblBis.Name = "_lblBis";
            _lblBis.AutoSize = true;
            _lblBis.Location = new System.Drawing.Point(180, 15);
            _lblBis.Text = "Bis";
            //
            // _dtpBis
            //
            _dtpBis.Name = "_dtpBis";
            _dtpBis.Format = DateTimePickerFormat.Short;
            _dtpBis.Location = new System.Drawing.Point(216, 12);
            _dtpBis.Size = new System.Drawing.Size(100, 20);
            _dtpBis.TabIndex = 1;
            _dtpBis.ValueChanged += _dtpBis_ValueChanged;
            //
            // _lblFarbe
            //
            _lblFarbe.Name = "_lblFarbe";
            _lblFarbe.AutoSize = true;
            _lblFarbe.Location = new System.Drawing.Point(12, 45);
            _lblFarbe.Text = "Farbe";
            //
            // _ddlFarbe
            //
            _ddlFarbe.Name = "_ddlFarbe";
            _ddlFarbe.DropDownStyle = ComboBoxStyle.DropDownList;
            _ddlFarbe.Location = new System.Drawing.Point(64, 42);
            _ddlFarbe.Size = new System.Drawing.Size(252, 21);
            _ddlFarbe.TabIndex = 2;
            //
            // _okCancelPanel
            //
            _okCancelPanel.Name = "_okCancelPanel";
            _okCancelPanel.Dock = DockStyle.Bottom;
            _okCancelPanel.ShowHelpBtn = false;
            _okCancelPanel.Size = new System.Drawing.Size(330, 37);
            _okCancelPanel.TabIndex = 3;
            //
            // DeleteFarbenInJADialog
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(330, 112);
            Controls.Add(_lblVon);
            Controls.Add(_dtpVon);
            Controls.Add(_lblBis);
            Controls.Add(_dtpBis);
            Controls.Add(_lblFarbe);
            Controls.Add(_ddlFarbe);
            Controls.Add(_okCancelPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DeleteFarbenInJADialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Farben im Zeitraum löschen";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
