/*
 * A modal dialog for creating or editing a location profile. It hosts an editor control above an
 * OK/Cancel panel. On load it hands the stored profile, which is null for a new one, to the
 * editor. On an OK close it validates the editor's data, takes the editor's profile, adds it to
 * the shared DataContainer list if absent and announces the change. Invalid data cancels the
 * close.
 */
using Zeitplaner.Business.SunMoonCalc;
using Zeitplaner.Data;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zeitplaner.WinApp
{
    public class LocationProfileDialog : Form
    {
        /// <summary>
        /// Stays null with the parameterless constructor; on a valid OK close it is replaced by the
        /// editor's profile, which the LocationProfile property then returns.
        /// </summary>
        private LocationProfile _locProfile = null;

        /// <summary>
        ///  Gets the new LocationProfile
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LocationProfile LocationProfile
        {
            get
            {
                return _locProfile;
            }
        }
        public LocationProfileDialog() : base()
        {
            InitializeComponent();
        }
        public LocationProfileDialog(LocationProfile locationProfile) : this()
        {
            _locProfile = locationProfile;
            // Runs after this() has called InitializeComponent, so it replaces the designer title
            // for the edit case.
            this.Text = "Standortprofil bearbeiten";
        }

        private void LocationProfileDialog_Load(object sender, EventArgs e)
        {
            okCancelPanel1.HelpBtnClicked += new EventHandler(okCancelPanel1_HelpBtnClicked);
            // A null profile here is passed on as is.
            optLocationProfile1.LocationProfile = _locProfile;
        }

        private void okCancelPanel1_HelpBtnClicked(object sender, EventArgs e)
        {
            Helper.ShowHelp(this, @"optionen/locationprofiledialog.html");
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                if (!optLocationProfile1.CheckData())
                {
                    // Keeps the dialog open so the user can correct the input.
                    e.Cancel = true;
                    return;
                }
                else
                {
                    _locProfile = optLocationProfile1.LocationProfile;
                    // The Contains check keeps an edited profile that is already listed from being
                    // added twice; the notification below runs for new and edited profiles alike.
                    if (!DataContainer.Instance.LocationProfiles.Contains(_locProfile) == true)
                        DataContainer.Instance.LocationProfiles.Add(_locProfile);
                    DataContainer.Instance.LocationProfiles.NotifyDataListChanged(_locProfile);
                }
            }

            // Skipped by the early return above, so base Closing handlers are not raised when
            // validation fails.
            base.OnClosing(e);
        }
        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Die aktuell verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.optLocationProfile1 = new Zeitplaner.WinApp.OptLocationProfile();
            this.okCancelPanel1 = new Zeitplaner.WinApp.OkCancelPanel();
            this.SuspendLayout();
            // 
            // optLocationProfile1
            // 
            this.optLocationProfile1.Location = new System.Drawing.Point(0, 0);
            this.optLocationProfile1.Name = "optLocationProfile1";
            this.optLocationProfile1.Size = new System.Drawing.Size(365, 226);
            this.optLocationProfile1.TabIndex = 0;
            // 
            // okCancelPanel1
            // 
            this.okCancelPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.okCancelPanel1.Location = new System.Drawing.Point(0, 232);
            this.okCancelPanel1.Name = "okCancelPanel1";
            this.okCancelPanel1.Size = new System.Drawing.Size(367, 37);
            this.okCancelPanel1.TabIndex = 1;
            // 
            // LocationProfileDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(367, 269);
            this.Controls.Add(this.okCancelPanel1);
            this.Controls.Add(this.optLocationProfile1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LocationProfileDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Neues Standortprofil anlegen";
            this.Load += new System.EventHandler(this.LocationProfileDialog_Load);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion

        private OptLocationProfile optLocationProfile1;
        private OkCancelPanel okCancelPanel1;
    }
}
