namespace Zeitplaner.WinApp
{
    partial class ListBar
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ToolStrip toolStrip5;
        private System.Windows.Forms.ToolStripButton _toolStripBtnView;
        private System.Windows.Forms.ToolStrip toolStrip4;
        private System.Windows.Forms.ToolStripButton _toolStripBtnData;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton _toolStripBtnAdr;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton _toolStripBtnEmail;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton _toolStripBtnOther;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ToolStrip toolStrip6;
        private System.Windows.Forms.ToolStripButton _toolStripBtnWartung;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListBar));
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.toolStrip5 = new System.Windows.Forms.ToolStrip();
            this._toolStripBtnView = new System.Windows.Forms.ToolStripButton();
            this.toolStrip4 = new System.Windows.Forms.ToolStrip();
            this._toolStripBtnData = new System.Windows.Forms.ToolStripButton();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this._toolStripBtnAdr = new System.Windows.Forms.ToolStripButton();
            this.toolStrip6 = new System.Windows.Forms.ToolStrip();
            this._toolStripBtnWartung = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this._toolStripBtnEmail = new System.Windows.Forms.ToolStripButton();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this._toolStripBtnOther = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.toolStrip5.SuspendLayout();
            this.toolStrip4.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.toolStrip6.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 144);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(177, 219);
            this.panel2.TabIndex = 10;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(177, 3);
            this.panel4.TabIndex = 5;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.SystemColors.Control;
            this.panel3.Controls.Add(this.toolStrip5);
            this.panel3.Controls.Add(this.toolStrip4);
            this.panel3.Controls.Add(this.toolStrip3);
            this.panel3.Controls.Add(this.toolStrip6);
            this.panel3.Controls.Add(this.toolStrip1);
            this.panel3.Controls.Add(this.toolStrip2);
            this.panel3.Location = new System.Drawing.Point(-4, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(204, 219);
            this.panel3.TabIndex = 0;
            // 
            // toolStrip5
            // 
            this.toolStrip5.AutoSize = false;
            this.toolStrip5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip5.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip5.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._toolStripBtnView});
            this.toolStrip5.Location = new System.Drawing.Point(0, 9);
            this.toolStrip5.Name = "toolStrip5";
            this.toolStrip5.Size = new System.Drawing.Size(204, 35);
            this.toolStrip5.TabIndex = 0;
            this.toolStrip5.Text = "toolStrip5";
            // 
            // _toolStripBtnView
            // 
            this._toolStripBtnView.AutoSize = false;
            this._toolStripBtnView.CheckOnClick = true;
            this._toolStripBtnView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._toolStripBtnView.Image = ((System.Drawing.Image)(resources.GetObject("_toolStripBtnView.Image")));
            this._toolStripBtnView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._toolStripBtnView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._toolStripBtnView.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this._toolStripBtnView.Name = "_toolStripBtnView";
            this._toolStripBtnView.Size = new System.Drawing.Size(176, 33);
            this._toolStripBtnView.Text = "Ansichten";
            this._toolStripBtnView.Click += new System.EventHandler(this._toolStripBtnView_Click);
            // 
            // toolStrip4
            // 
            this.toolStrip4.AutoSize = false;
            this.toolStrip4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip4.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._toolStripBtnData});
            this.toolStrip4.Location = new System.Drawing.Point(0, 44);
            this.toolStrip4.Name = "toolStrip4";
            this.toolStrip4.Size = new System.Drawing.Size(204, 35);
            this.toolStrip4.TabIndex = 1;
            this.toolStrip4.Text = "toolStrip4";
            // 
            // _toolStripBtnData
            // 
            this._toolStripBtnData.AutoSize = false;
            this._toolStripBtnData.CheckOnClick = true;
            this._toolStripBtnData.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._toolStripBtnData.Image = ((System.Drawing.Image)(resources.GetObject("_toolStripBtnData.Image")));
            this._toolStripBtnData.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._toolStripBtnData.ImageTransparentColor = System.Drawing.Color.White;
            this._toolStripBtnData.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this._toolStripBtnData.Name = "_toolStripBtnData";
            this._toolStripBtnData.Size = new System.Drawing.Size(176, 33);
            this._toolStripBtnData.Text = "Daten";
            this._toolStripBtnData.Click += new System.EventHandler(this._toolStripBtnData_Click);
            // 
            // toolStrip3
            // 
            this.toolStrip3.AutoSize = false;
            this.toolStrip3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._toolStripBtnAdr});
            this.toolStrip3.Location = new System.Drawing.Point(0, 79);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(204, 35);
            this.toolStrip3.TabIndex = 2;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // _toolStripBtnAdr
            // 
            this._toolStripBtnAdr.AutoSize = false;
            this._toolStripBtnAdr.CheckOnClick = true;
            this._toolStripBtnAdr.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._toolStripBtnAdr.Image = ((System.Drawing.Image)(resources.GetObject("_toolStripBtnAdr.Image")));
            this._toolStripBtnAdr.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._toolStripBtnAdr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._toolStripBtnAdr.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this._toolStripBtnAdr.Name = "_toolStripBtnAdr";
            this._toolStripBtnAdr.Size = new System.Drawing.Size(176, 33);
            this._toolStripBtnAdr.Text = "Adressbuch";
            this._toolStripBtnAdr.Click += new System.EventHandler(this._toolStripBtnAdr_Click);
            // 
            // toolStrip6
            // 
            this.toolStrip6.AutoSize = false;
            this.toolStrip6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip6.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip6.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._toolStripBtnWartung});
            this.toolStrip6.Location = new System.Drawing.Point(0, 114);
            this.toolStrip6.Name = "toolStrip6";
            this.toolStrip6.Size = new System.Drawing.Size(204, 35);
            this.toolStrip6.TabIndex = 5;
            this.toolStrip6.Text = "Objekte";
            // 
            // _toolStripBtnWartung
            // 
            this._toolStripBtnWartung.AutoSize = false;
            this._toolStripBtnWartung.CheckOnClick = true;
            this._toolStripBtnWartung.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._toolStripBtnWartung.Image = ((System.Drawing.Image)(resources.GetObject("_toolStripBtnWartung.Image")));
            this._toolStripBtnWartung.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._toolStripBtnWartung.ImageTransparentColor = System.Drawing.Color.White;
            this._toolStripBtnWartung.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this._toolStripBtnWartung.Name = "_toolStripBtnWartung";
            this._toolStripBtnWartung.Size = new System.Drawing.Size(176, 33);
            this._toolStripBtnWartung.Text = "Wartungsplaner";
            this._toolStripBtnWartung.Click += new System.EventHandler(this._toolStripBtnWartung_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._toolStripBtnEmail});
            this.toolStrip1.Location = new System.Drawing.Point(0, 149);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(204, 35);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // _toolStripBtnEmail
            // 
            this._toolStripBtnEmail.AutoSize = false;
            this._toolStripBtnEmail.CheckOnClick = true;
            this._toolStripBtnEmail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._toolStripBtnEmail.Image = ((System.Drawing.Image)(resources.GetObject("_toolStripBtnEmail.Image")));
            this._toolStripBtnEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._toolStripBtnEmail.ImageTransparentColor = System.Drawing.Color.White;
            this._toolStripBtnEmail.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this._toolStripBtnEmail.Name = "_toolStripBtnEmail";
            this._toolStripBtnEmail.Size = new System.Drawing.Size(176, 33);
            this._toolStripBtnEmail.Text = "Emails";
            this._toolStripBtnEmail.Visible = false;
            this._toolStripBtnEmail.Click += new System.EventHandler(this._toolStripBtnEmail_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.AutoSize = false;
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._toolStripBtnOther});
            this.toolStrip2.Location = new System.Drawing.Point(0, 184);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(204, 35);
            this.toolStrip2.TabIndex = 4;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // _toolStripBtnOther
            // 
            this._toolStripBtnOther.AutoSize = false;
            this._toolStripBtnOther.CheckOnClick = true;
            this._toolStripBtnOther.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._toolStripBtnOther.Image = ((System.Drawing.Image)(resources.GetObject("_toolStripBtnOther.Image")));
            this._toolStripBtnOther.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._toolStripBtnOther.ImageTransparentColor = System.Drawing.Color.White;
            this._toolStripBtnOther.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this._toolStripBtnOther.Name = "_toolStripBtnOther";
            this._toolStripBtnOther.Size = new System.Drawing.Size(176, 33);
            this._toolStripBtnOther.Text = "Sonstiges";
            this._toolStripBtnOther.Visible = false;
            this._toolStripBtnOther.Click += new System.EventHandler(this._toolStripBtnOther_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(177, 144);
            this.panel1.TabIndex = 0;
            this.panel1.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.panel1_ControlRemoved);
            // 
            // ListBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Name = "ListBar";
            this.Size = new System.Drawing.Size(177, 363);
            this.Load += new System.EventHandler(this.ListBar_Load);
            this.Resize += new System.EventHandler(this.ListBar_Resize);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.toolStrip5.ResumeLayout(false);
            this.toolStrip5.PerformLayout();
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.toolStrip6.ResumeLayout(false);
            this.toolStrip6.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
