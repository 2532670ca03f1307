namespace Zeitplaner.WinApp
{
    partial class ListBarAdrContainer
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this._addressGroupHierarchy = new Zeitplaner.WinApp.AddressGroupHierarchy();
            this.SuspendLayout();
            // 
            // _addressGroupHierarchy
            // 
            this._addressGroupHierarchy.Dock = System.Windows.Forms.DockStyle.Fill;
            this._addressGroupHierarchy.Location = new System.Drawing.Point(0, 0);
            this._addressGroupHierarchy.Name = "_addressGroupHierarchy";
            this._addressGroupHierarchy.SelectedAddressGroup = null;
            this._addressGroupHierarchy.Size = new System.Drawing.Size(150, 228);
            this._addressGroupHierarchy.TabIndex = 0;
            // 
            // ListBarAdrContainer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this._addressGroupHierarchy);
            this.Name = "ListBarAdrContainer";
            this.Size = new System.Drawing.Size(150, 228);
            this.Load += new System.EventHandler(this.ListBarAdrContainer_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private Zeitplaner.WinApp.AddressGroupHierarchy _addressGroupHierarchy;
    }
}
