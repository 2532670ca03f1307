/*
 * Modal dialog with a label, a year spinner and an OK/Cancel panel. The caller passes a suggested
 * year, shows the dialog and reads Jahr afterwards.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Fragt das Jahr ab, zu dem eine Ansicht springen soll (1583 bis 9998, wie die Jahresansicht)
    /// </summary>
    public class GeheZuJahrFenster : Form
    {
        private const int __minJahr = 1583;
        private const int __maxJahr = 9998;

        private Label _lblText;
        private NumericUpDown _upDownJahr;
        private OkCancelPanel _okCancelPanel;

        /// <param name="jahr">vorgeschlagenes Jahr</param>
        /// <param name="text">Text über der Eingabe; null für den Standardtext</param>
        public GeheZuJahrFenster(int jahr, string text)
        {
            InitializeComponent();
            if (text != null)
            {
                _lblText.Text = text;
            }
            // The year is clamped first because NumericUpDown.Value throws outside
            // Minimum..Maximum; for example 1200 becomes 1583 and 10000 becomes 9998.
            _upDownJahr.Value = Math.Min(Math.Max(jahr, __minJahr), __maxJahr);
        }

        /// <summary>
        /// das gewählte Jahr
        /// </summary>
        public int Jahr
        {
            // The cast drops the fraction of the decimal Value; the range always fits in int.
            get { return (int)_upDownJahr.Value; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // With the whole text selected, typing a new year replaces the suggestion at once.
            _upDownJahr.Select(0, _upDownJahr.Text.Length);
        }

        private void InitializeComponent()
        {
            _lblText = new Label();
            _upDownJahr = new NumericUpDown();
            _okCancelPanel = new OkCancelPanel();
            ((ISupportInitialize)_upDownJahr).BeginInit();
            SuspendLayout();
            //
            // _lblText
            //
            _lblText.Name = "_lblText";
            _lblText.AutoSize = true;
            _lblText.Location = new System.Drawing.Point(12, 14);
            _lblText.Text = "Zu welchem Jahr möchten Sie wechseln?";
            //
            // _upDownJahr
            //
            _upDownJahr.Name = "_upDownJahr";
            _upDownJahr.Location = new System.Drawing.Point(12, 36);
            _upDownJahr.Maximum = __maxJahr;
            _upDownJahr.Minimum = __minJahr;
            _upDownJahr.Size = new System.Drawing.Size(80, 20);
            _upDownJahr.TabIndex = 0;
            _upDownJahr.Value = __minJahr;
            //
            // _okCancelPanel
            //
            _okCancelPanel.Name = "_okCancelPanel";
            _okCancelPanel.Dock = DockStyle.Bottom;
            _okCancelPanel.ShowHelpBtn = false;
            _okCancelPanel.Size = new System.Drawing.Size(280, 37);
            _okCancelPanel.TabIndex = 1;
            //
            // GeheZuJahrFenster
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(280, 106);
            Controls.Add(_lblText);
            Controls.Add(_upDownJahr);
            Controls.Add(_okCancelPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "GeheZuJahrFenster";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Gehe zu Jahr";
            ((ISupportInitialize)_upDownJahr).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
