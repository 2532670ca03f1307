/*
 * Builds a fixed-size confirmation form whose question names one Wartungsobjekt or states how many
 * are selected. After the dialog ends with OK, the caller reads the two checkboxes through
 * DeleteTermine and DeleteAufgaben; the form itself deletes nothing.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Zeitplaner.Business.Wartung;

namespace Zeitplaner.WinApp.Wartung
{
    /// <summary>
    /// Fragt beim Löschen von Wartungsobjekten, ob ihre Termine und Aufgaben mitgelöscht werden.
    /// Gelöscht wird vom Aufrufer (DataHelper), wenn der Dialog mit OK endet.
    /// </summary>
    public class DeleteWartungsObjektDialog : Form
    {
        private Label _lblText;
        private CheckBox _cbTermine;
        private CheckBox _cbAufgaben;
        private Label _lblHinweis;
        private OkCancelPanel _okCancelPanel;

        /// <param name="wartungsObject">das zu löschende Objekt; null bei mehreren</param>
        /// <param name="count">Anzahl der zu löschenden Objekte, wenn wartungsObject null ist</param>
        public DeleteWartungsObjektDialog(WartungsObject wartungsObject, int count)
        {
            InitializeComponent();
            // A given object takes precedence and count is ignored; with null and a count of 3 the
            // label asks about the 3 selected objects.
            if (wartungsObject != null)
            {
                _lblText.Text = string.Format(CultureInfo.CurrentCulture,
                    "Möchten Sie das Wartungsobjekt \"{0}\" löschen?", wartungsObject.Name);
            }
            else
            {
                _lblText.Text = string.Format(CultureInfo.CurrentCulture,
                    "Möchten Sie die {0} ausgewählten Wartungsobjekte löschen?", count);
            }
        }

        /// <summary>
        /// die Wartungstermine der Objekte löschen; sonst bleiben sie als normale Termine erhalten
        /// </summary>
        public bool DeleteTermine
        {
            get { return _cbTermine.Checked; }
        }

        /// <summary>
        /// die Wartungsaufgaben der Objekte löschen; sonst bleiben sie als normale Aufgaben erhalten
        /// </summary>
        public bool DeleteAufgaben
        {
            get { return _cbAufgaben.Checked; }
        }

        /// <summary>
        /// Both checkboxes start checked, so closing with OK without changes deletes all
        /// appointments and tasks of the objects.
        /// </summary>
        private void InitializeComponent()
        {
            _lblText = new Label();
            _cbTermine = new CheckBox();
            _cbAufgaben = new CheckBox();
            _lblHinweis = new Label();
            _okCancelPanel = new OkCancelPanel();
            SuspendLayout();
            //
            // _lblText
            //
            _lblText.Location = new System.Drawing.Point(12, 10);
            _lblText.Name = "_lblText";
            _lblText.Size = new System.Drawing.Size(336, 32);
            //
            // _cbTermine
            //
            _cbTermine.AutoSize = true;
            _cbTermine.Checked = true;
            _cbTermine.Location = new System.Drawing.Point(12, 48);
            _cbTermine.Name = "_cbTermine";
            _cbTermine.TabIndex = 0;
            _cbTermine.Text = "Zugehörige Termine löschen";
            //
            // _cbAufgaben
            //
            _cbAufgaben.AutoSize = true;
            _cbAufgaben.Checked = true;
            _cbAufgaben.Location = new System.Drawing.Point(12, 74);
            _cbAufgaben.Name = "_cbAufgaben";
            _cbAufgaben.TabIndex = 1;
            _cbAufgaben.Text = "Zugehörige Aufgaben löschen";
            //
            // _lblHinweis
            //
            _lblHinweis.Location = new System.Drawing.Point(12, 102);
            _lblHinweis.Name = "_lblHinweis";
            _lblHinweis.Size = new System.Drawing.Size(336, 44);
            _lblHinweis.Text = "Nicht gelöschte Termine und Aufgaben bleiben als normale Einträge erhalten. Die Protokolle der Objekte werden immer gelöscht.";
            //
            // _okCancelPanel
            //
            _okCancelPanel.Dock = DockStyle.Bottom;
            _okCancelPanel.Name = "_okCancelPanel";
            _okCancelPanel.ShowHelpBtn = false;
            _okCancelPanel.Size = new System.Drawing.Size(360, 37);
            _okCancelPanel.TabIndex = 2;
            //
            // DeleteWartungsObjektDialog
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(360, 190);
            Controls.Add(_lblText);
            Controls.Add(_cbTermine);
            Controls.Add(_cbAufgaben);
            Controls.Add(_lblHinweis);
            Controls.Add(_okCancelPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DeleteWartungsObjektDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Wartungsobjekt löschen";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
