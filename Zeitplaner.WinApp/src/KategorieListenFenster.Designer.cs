using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zeitplaner.WinApp
{
	partial class KategorieListenFenster
	{
		private static readonly System.Globalization.CultureInfo _currentCult = System.Globalization.CultureInfo.CurrentCulture;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this._menuItemNewKategorie = new System.Windows.Forms.ToolStripMenuItem();
			this._menuItemEditKategorie = new System.Windows.Forms.ToolStripMenuItem();
			this._menuItemDeleteKategorie = new System.Windows.Forms.ToolStripMenuItem();
			this._panelTop = new System.Windows.Forms.Panel();
			this._kategorieListenSuche = new Zeitplaner.WinApp.KategorieListenSuche();
			this._dataListDateSpanChooser = new Zeitplaner.WinApp.DataListDateSpanChooser();
			this._panelCenter = new System.Windows.Forms.Panel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.kategorieHierarchie1 = new Zeitplaner.WinApp.KategorieHierarchie();
			this.dataGridView1 = new Zeitplaner.WinApp.NumberedDataGridView();
			this._verknuepfungUpDown = new Zeitplaner.WinApp.VerknuepfungUpDown();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.datenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.suchenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this._colNr = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._colInfinite = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._colStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._colEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._colFarbe = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contextMenuStrip1.SuspendLayout();
			this._panelTop.SuspendLayout();
			this._panelCenter.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemNewKategorie,
            this._menuItemEditKategorie,
            this._menuItemDeleteKategorie});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(184, 70);
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			// 
			// _menuItemNewKategorie
			// 
			this._menuItemNewKategorie.Name = "_menuItemNewKategorie";
			this._menuItemNewKategorie.Size = new System.Drawing.Size(183, 22);
			this._menuItemNewKategorie.Text = "Neue Kategorie";
			this._menuItemNewKategorie.Click += new System.EventHandler(this.neueKategorieToolStripMenuItem_Click);
			// 
			// _menuItemEditKategorie
			// 
			this._menuItemEditKategorie.Name = "_menuItemEditKategorie";
			this._menuItemEditKategorie.Size = new System.Drawing.Size(183, 22);
			this._menuItemEditKategorie.Text = "Kategorie bearbeiten";
			this._menuItemEditKategorie.Click += new System.EventHandler(this.kategorieBearbeitenToolStripMenuItem_Click);
			// 
			// _menuItemDeleteKategorie
			// 
			this._menuItemDeleteKategorie.Name = "_menuItemDeleteKategorie";
			this._menuItemDeleteKategorie.Size = new System.Drawing.Size(183, 22);
			this._menuItemDeleteKategorie.Text = "Kategorie löschen";
			this._menuItemDeleteKategorie.Click += new System.EventHandler(this.kategorieLöschenToolStripMenuItem_Click);
			// 
			// _panelTop
			// 
			this._panelTop.Controls.Add(this._kategorieListenSuche);
			this._panelTop.Controls.Add(this._dataListDateSpanChooser);
			this._panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this._panelTop.Location = new System.Drawing.Point(0, 0);
			this._panelTop.Name = "_panelTop";
			this._panelTop.Size = new System.Drawing.Size(481, 104);
			this._panelTop.TabIndex = 4;
			// 
			// _kategorieListenSuche
			// 
			this._kategorieListenSuche.BackColor = System.Drawing.Color.LightYellow;
			this._kategorieListenSuche.Dock = System.Windows.Forms.DockStyle.Fill;
			this._kategorieListenSuche.Location = new System.Drawing.Point(0, 51);
			this._kategorieListenSuche.Name = "_kategorieListenSuche";
			this._kategorieListenSuche.Size = new System.Drawing.Size(481, 53);
			this._kategorieListenSuche.TabIndex = 5;
			// 
			// _dataListDateSpanChooser
			// 
			this._dataListDateSpanChooser.BackColor = System.Drawing.Color.LightYellow;
			this._dataListDateSpanChooser.Dock = System.Windows.Forms.DockStyle.Top;
			this._dataListDateSpanChooser.Location = new System.Drawing.Point(0, 0);
			this._dataListDateSpanChooser.Name = "_dataListDateSpanChooser";
			this._dataListDateSpanChooser.Size = new System.Drawing.Size(481, 51);
			this._dataListDateSpanChooser.TabIndex = 4;
			// 
			// _panelCenter
			// 
			this._panelCenter.Controls.Add(this.splitContainer1);
			this._panelCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this._panelCenter.Location = new System.Drawing.Point(0, 104);
			this._panelCenter.Name = "_panelCenter";
			this._panelCenter.Size = new System.Drawing.Size(481, 301);
			this._panelCenter.TabIndex = 5;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.kategorieHierarchie1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
			this.splitContainer1.Panel2.Controls.Add(this._verknuepfungUpDown);
			this.splitContainer1.Size = new System.Drawing.Size(481, 301);
			this.splitContainer1.SplitterDistance = 160;
			this.splitContainer1.TabIndex = 2;
			// 
			// kategorieHierarchie1
			// 
			this.kategorieHierarchie1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.kategorieHierarchie1.Location = new System.Drawing.Point(0, 0);
			this.kategorieHierarchie1.Name = "kategorieHierarchie1";
			this.kategorieHierarchie1.Size = new System.Drawing.Size(160, 301);
			this.kategorieHierarchie1.TabIndex = 0;
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.Snow;
			this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._colNr,
            this._colName,
            this._colDescription,
            this._colInfinite,
            this._colStart,
            this._colEnd,
            this._colFarbe});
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
			this.dataGridView1.Location = new System.Drawing.Point(0, 0);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new System.Drawing.Size(264, 301);
			this.dataGridView1.TabIndex = 5;
			this.dataGridView1.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dataGridView1_SortCompare);
			this.dataGridView1.Sorted += new System.EventHandler(this.dataGridView1_Sorted);
			this.dataGridView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDoubleClick);
			// 
			// _verknuepfungUpDown
			// 
			this._verknuepfungUpDown.Dock = System.Windows.Forms.DockStyle.Right;
			this._verknuepfungUpDown.Location = new System.Drawing.Point(264, 0);
			this._verknuepfungUpDown.Name = "_verknuepfungUpDown";
			this._verknuepfungUpDown.Size = new System.Drawing.Size(53, 301);
			this._verknuepfungUpDown.TabIndex = 4;
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.datenToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 104);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(481, 24);
			this.menuStrip1.TabIndex = 6;
			this.menuStrip1.Text = "menuStrip1";
			this.menuStrip1.Visible = false;
			// 
			// datenToolStripMenuItem
			// 
			this.datenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.suchenToolStripMenuItem});
			this.datenToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
			this.datenToolStripMenuItem.Name = "datenToolStripMenuItem";
			this.datenToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
			this.datenToolStripMenuItem.Text = "Da&ten";
			// 
			// suchenToolStripMenuItem
			// 
			this.suchenToolStripMenuItem.Checked = true;
			this.suchenToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.suchenToolStripMenuItem.Name = "suchenToolStripMenuItem";
			this.suchenToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
			this.suchenToolStripMenuItem.Text = "Suchbereich anzeigen";
			this.suchenToolStripMenuItem.Click += new System.EventHandler(this.suchenToolStripMenuItem_Click);
			// 
			// _colNr
			// 
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this._colNr.DefaultCellStyle = dataGridViewCellStyle3;
			this._colNr.HeaderText = "Nr";
			this._colNr.Name = "_colNr";
			this._colNr.ReadOnly = true;
			this._colNr.Width = 50;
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
			// _colInfinite
			// 
			this._colInfinite.HeaderText = "Unbeschränkt gültig";
			this._colInfinite.Name = "_colInfinite";
			this._colInfinite.ReadOnly = true;
			this._colInfinite.Width = 80;
			// 
			// _colStart
			// 
			this._colStart.HeaderText = "Start";
			this._colStart.Name = "_colStart";
			this._colStart.ReadOnly = true;
			this._colStart.Width = 70;
			// 
			// _colEnd
			// 
			this._colEnd.HeaderText = "Ende";
			this._colEnd.Name = "_colEnd";
			this._colEnd.ReadOnly = true;
			this._colEnd.Width = 70;
			// 
			// _colFarbe
			// 
			this._colFarbe.HeaderText = "Farbe";
			this._colFarbe.Name = "_colFarbe";
			this._colFarbe.ReadOnly = true;
			this._colFarbe.Width = 50;
			// 
			// KategorieListenFenster
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(481, 405);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this._panelCenter);
			this.Controls.Add(this._panelTop);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "KategorieListenFenster";
			this.Text = "Kategorien";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.KategorieListenFenster_FormClosing);
			this.Load += new System.EventHandler(this.KategorieListenFenster_Load);
			this.contextMenuStrip1.ResumeLayout(false);
			this._panelTop.ResumeLayout(false);
			this._panelCenter.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem _menuItemNewKategorie;
		private ToolStripMenuItem _menuItemEditKategorie;
		private ToolStripMenuItem _menuItemDeleteKategorie;
		private Panel _panelTop;
		private KategorieListenSuche _kategorieListenSuche;
		private DataListDateSpanChooser _dataListDateSpanChooser;
		private Panel _panelCenter;
		private SplitContainer splitContainer1;
		private KategorieHierarchie kategorieHierarchie1;
		private VerknuepfungUpDown _verknuepfungUpDown;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem datenToolStripMenuItem;
		private ToolStripMenuItem suchenToolStripMenuItem;
		private NumberedDataGridView dataGridView1;
		private DataGridViewTextBoxColumn _colNr;
		private DataGridViewTextBoxColumn _colName;
		private DataGridViewTextBoxColumn _colDescription;
		private DataGridViewTextBoxColumn _colInfinite;
		private DataGridViewTextBoxColumn _colStart;
		private DataGridViewTextBoxColumn _colEnd;
		private DataGridViewTextBoxColumn _colFarbe;
	}
}
