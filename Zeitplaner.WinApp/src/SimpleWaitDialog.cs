using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Modaler Hinweis "Bitte warten", solange eine Hintergrundarbeit läuft. Nur
    /// CloseWaitDialog schließt ihn; der Benutzer kann ihn nicht vorher schließen.
    /// </summary>
    public class SimpleWaitDialog : Form
    {
        private bool _closeAllowed;

        private Label _lblText;
        private ProgressBar _progressBar;

        public SimpleWaitDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// schließt den Dialog, wenn die Arbeit fertig ist
        /// </summary>
        public void CloseWaitDialog()
        {
            _closeAllowed = true;
            Close();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Closing early would let the caller go on while the work is still running.
            if (!_closeAllowed)
            {
                e.Cancel = true;
                return;
            }
            base.OnClosing(e);
        }

        private void InitializeComponent()
        {
            _lblText = new Label();
            _progressBar = new ProgressBar();
            SuspendLayout();
            //
            // _lblText
            //
            _lblText.Name = "_lblText";
            _lblText.AutoSize = true;
            _lblText.Location = new System.Drawing.Point(16, 16);
            _lblText.Text = "Bitte warten Sie, die Daten werden verarbeitet ...";
            //
            // _progressBar
            //
            _progressBar.Name = "_progressBar";
            _progressBar.Location = new System.Drawing.Point(16, 40);
            _progressBar.MarqueeAnimationSpeed = 50;
            _progressBar.Size = new System.Drawing.Size(288, 18);
            _progressBar.Style = ProgressBarStyle.Marquee;
            //
            // SimpleWaitDialog
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(320, 76);
            ControlBox = false;
            Controls.Add(_lblText);
            Controls.Add(_progressBar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SimpleWaitDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Bitte warten";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
