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
            this._lblAddressBook = new System.Windows.Forms.Label();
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
            // _lblAddressBook
            // 
            this._lblAddressBook.BackColor = System.Drawing.Color.LightGray;
            this._lblAddressBook.Cursor = System.Windows.Forms.Cursors.Hand;
            this._lblAddressBook.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblAddressBook.Name = "_lblAddressBook";
            this._lblAddressBook.Size = new System.Drawing.Size(150, 31);
            this._lblAddressBook.TabIndex = 1;
            this._lblAddressBook.Text = "Adressbuch";
            this._lblAddressBook.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._lblAddressBook.Click += new System.EventHandler(this._lblAddressBook_Click);
            // 
            // ListBarAdrContainer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this._addressGroupHierarchy);
            this.Controls.Add(this._lblAddressBook);
            this.Name = "ListBarAdrContainer";
            this.Size = new System.Drawing.Size(150, 228);
            this.Load += new System.EventHandler(this.ListBarAdrContainer_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private Zeitplaner.WinApp.AddressGroupHierarchy _addressGroupHierarchy;
        private System.Windows.Forms.Label _lblAddressBook;
    }
}
