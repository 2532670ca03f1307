namespace Zeitplaner.WinApp
{
  partial class FerienListenFenster
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.ferienterminBearbeitenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ferienterminLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this._dataListDateSpanChooser = new Zeitplaner.WinApp.DataListDateSpanChooser();
      this.dataGridView1 = new Zeitplaner.WinApp.NumberedDataGridView();
      this._colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this._colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this._colStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this._colEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this._colFarbe = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this._colMuster = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this._colMusterFarbe = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.contextMenuStrip1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
      this.SuspendLayout();
      // 
      // contextMenuStrip1
      // 
      this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.ferienterminBearbeitenToolStripMenuItem,
            this.ferienterminLöschenToolStripMenuItem});
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      this.contextMenuStrip1.Size = new System.Drawing.Size(201, 70);
      this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(200, 22);
      this.toolStripMenuItem1.Text = "Neuer Ferientermin";
      this.toolStripMenuItem1.Click += new System.EventHandler(this.neuerFerienTerminToolStripMenuItem_Click);
      // 
      // ferienterminBearbeitenToolStripMenuItem
      // 
      this.ferienterminBearbeitenToolStripMenuItem.Name = "ferienterminBearbeitenToolStripMenuItem";
      this.ferienterminBearbeitenToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
      this.ferienterminBearbeitenToolStripMenuItem.Text = "Ferientermin bearbeiten";
      this.ferienterminBearbeitenToolStripMenuItem.Click += new System.EventHandler(this.ferienBearbeitenToolStripMenuItem_Click);
      // 
      // ferienterminLöschenToolStripMenuItem
      // 
      this.ferienterminLöschenToolStripMenuItem.Name = "ferienterminLöschenToolStripMenuItem";
      this.ferienterminLöschenToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
      this.ferienterminLöschenToolStripMenuItem.Text = "Ferientermin löschen";
      this.ferienterminLöschenToolStripMenuItem.Click += new System.EventHandler(this.FerienLöschenToolStripMenuItem_Click);
      // 
      // _dataListDateSpanChooser
      // 
      this._dataListDateSpanChooser.BackColor = System.Drawing.Color.LightYellow;
      this._dataListDateSpanChooser.Dock = System.Windows.Forms.DockStyle.Top;
      this._dataListDateSpanChooser.Location = new System.Drawing.Point(0, 0);
      this._dataListDateSpanChooser.Name = "_dataListDateSpanChooser";
      this._dataListDateSpanChooser.Size = new System.Drawing.Size(654, 56);
      this._dataListDateSpanChooser.TabIndex = 2;
      // 
      // dataGridView1
      // 
      this.dataGridView1.AllowUserToAddRows = false;
      this.dataGridView1.AllowUserToDeleteRows = false;
      dataGridViewCellStyle1.BackColor = System.Drawing.Color.Snow;
      this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
      this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._colName,
            this._colDescription,
            this._colStart,
            this._colEnd,
            this._colFarbe,
            this._colMuster,
            this._colMusterFarbe});
      this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
      this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dataGridView1.Location = new System.Drawing.Point(0, 56);
      this.dataGridView1.Name = "dataGridView1";
      this.dataGridView1.ReadOnly = true;
      this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridView1.Size = new System.Drawing.Size(654, 350);
      this.dataGridView1.TabIndex = 3;
      this.dataGridView1.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dataGridView1_SortCompare);
      this.dataGridView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDoubleClick);
      // 
      // _colName
      // 
      this._colName.HeaderText = "Name";
      this._colName.Name = "_colName";
      this._colName.ReadOnly = true;
      this._colName.Width = 150;
      // 
      // _colDescription
      // 
      this._colDescription.HeaderText = "Beschreibung";
      this._colDescription.Name = "_colDescription";
      this._colDescription.ReadOnly = true;
      this._colDescription.Width = 150;
      // 
      // _colStart
      // 
      this._colStart.HeaderText = "Start";
      this._colStart.Name = "_colStart";
      this._colStart.ReadOnly = true;
      this._colStart.Width = 80;
      // 
      // _colEnd
      // 
      this._colEnd.HeaderText = "Ende";
      this._colEnd.Name = "_colEnd";
      this._colEnd.ReadOnly = true;
      this._colEnd.Width = 80;
      // 
      // _colFarbe
      // 
      this._colFarbe.HeaderText = "Farbe";
      this._colFarbe.Name = "_colFarbe";
      this._colFarbe.ReadOnly = true;
      this._colFarbe.Width = 70;
      // 
      // _colMuster
      // 
      this._colMuster.HeaderText = "Muster";
      this._colMuster.Name = "_colMuster";
      this._colMuster.ReadOnly = true;
      this._colMuster.Width = 70;
      // 
      // _colMusterFarbe
      // 
      this._colMusterFarbe.HeaderText = "Musterfarbe";
      this._colMusterFarbe.Name = "_colMusterFarbe";
      this._colMusterFarbe.ReadOnly = true;
      this._colMusterFarbe.Width = 80;
      // 
      // FerienListenFenster
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(654, 406);
      this.Controls.Add(this.dataGridView1);
      this.Controls.Add(this._dataListDateSpanChooser);
      this.Name = "FerienListenFenster";
      this.Text = "Ferien";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FerienListenFenster_FormClosing);
      this.Load += new System.EventHandler(this.FerienListenFenster_Load);
      this.contextMenuStrip1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem ferienterminBearbeitenToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ferienterminLöschenToolStripMenuItem;
    private DataListDateSpanChooser _dataListDateSpanChooser;
    private NumberedDataGridView dataGridView1;
    private System.Windows.Forms.DataGridViewTextBoxColumn _colName;
    private System.Windows.Forms.DataGridViewTextBoxColumn _colDescription;
    private System.Windows.Forms.DataGridViewTextBoxColumn _colStart;
    private System.Windows.Forms.DataGridViewTextBoxColumn _colEnd;
    private System.Windows.Forms.DataGridViewTextBoxColumn _colFarbe;
    private System.Windows.Forms.DataGridViewTextBoxColumn _colMuster;
    private System.Windows.Forms.DataGridViewTextBoxColumn _colMusterFarbe;
  }
}
