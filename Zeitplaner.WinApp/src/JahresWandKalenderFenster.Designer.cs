using System.Windows.Forms;
namespace Zeitplaner.WinApp
{
    partial class JahresWandKalenderFenster
    {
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
            this.jahresWandKalender1 = new Zeitplaner.WinApp.JahresWandKalender();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.anToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.blätternToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einJahrZurückToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einenMonatZurückToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aktuellerMonatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einenMonatVorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einJahrVorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.geheZuMonatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.angezeigteDatenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tagesinfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.termineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aufgabenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ereignisseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einstellungsdatenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.namenstagskalenderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // jahresWandKalender1
            // 
            this.jahresWandKalender1.BackColor = System.Drawing.Color.White;
            this.jahresWandKalender1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jahresWandKalender1.Location = new System.Drawing.Point(0, 0);
            this.jahresWandKalender1.Name = "jahresWandKalender1";
            this.jahresWandKalender1.Size = new System.Drawing.Size(592, 313);
            this.jahresWandKalender1.TabIndex = 0;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.anToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(284, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // anToolStripMenuItem
            // 
            this.anToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.blätternToolStripMenuItem,
            this.geheZuMonatToolStripMenuItem,
            this.toolStripMenuItem2,
            this.angezeigteDatenToolStripMenuItem});
            this.anToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.anToolStripMenuItem.Name = "anToolStripMenuItem";
            this.anToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.anToolStripMenuItem.Text = "&Ansicht";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(193, 6);
            // 
            // blätternToolStripMenuItem
            // 
            this.blätternToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.einJahrZurückToolStripMenuItem,
            this.einenMonatZurückToolStripMenuItem,
            this.aktuellerMonatToolStripMenuItem,
            this.einenMonatVorToolStripMenuItem,
            this.einJahrVorToolStripMenuItem});
            this.blätternToolStripMenuItem.Name = "blätternToolStripMenuItem";
            this.blätternToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.blätternToolStripMenuItem.Text = "Blättern";
            // 
            // einJahrZurückToolStripMenuItem
            // 
            this.einJahrZurückToolStripMenuItem.Name = "einJahrZurückToolStripMenuItem";
            this.einJahrZurückToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.einJahrZurückToolStripMenuItem.Text = "Ein Jahr zurück";
            this.einJahrZurückToolStripMenuItem.Click += new System.EventHandler(this.einJahrZurückToolStripMenuItem_Click);
            // 
            // einenMonatZurückToolStripMenuItem
            // 
            this.einenMonatZurückToolStripMenuItem.Name = "einenMonatZurückToolStripMenuItem";
            this.einenMonatZurückToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.einenMonatZurückToolStripMenuItem.Text = "Einen Monat zurück";
            this.einenMonatZurückToolStripMenuItem.Click += new System.EventHandler(this.einenMonatZurückToolStripMenuItem_Click);
            // 
            // aktuellerMonatToolStripMenuItem
            // 
            this.aktuellerMonatToolStripMenuItem.Name = "aktuellerMonatToolStripMenuItem";
            this.aktuellerMonatToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.aktuellerMonatToolStripMenuItem.Text = "Aktueller Monat";
            this.aktuellerMonatToolStripMenuItem.Click += new System.EventHandler(this.aktuellerMonatToolStripMenuItem_Click);
            // 
            // einenMonatVorToolStripMenuItem
            // 
            this.einenMonatVorToolStripMenuItem.Name = "einenMonatVorToolStripMenuItem";
            this.einenMonatVorToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.einenMonatVorToolStripMenuItem.Text = "Einen Monat vor";
            this.einenMonatVorToolStripMenuItem.Click += new System.EventHandler(this.einenMonatVorToolStripMenuItem_Click);
            // 
            // einJahrVorToolStripMenuItem
            // 
            this.einJahrVorToolStripMenuItem.Name = "einJahrVorToolStripMenuItem";
            this.einJahrVorToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.einJahrVorToolStripMenuItem.Text = "Ein Jahr vor";
            this.einJahrVorToolStripMenuItem.Click += new System.EventHandler(this.einJahrVorToolStripMenuItem_Click);
            // 
            // geheZuMonatToolStripMenuItem
            // 
            this.geheZuMonatToolStripMenuItem.Name = "geheZuMonatToolStripMenuItem";
            this.geheZuMonatToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.geheZuMonatToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.geheZuMonatToolStripMenuItem.Text = "Gehe zu Monat";
            this.geheZuMonatToolStripMenuItem.Click += new System.EventHandler(this.geheZuMonatToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(193, 6);
            // 
            // angezeigteDatenToolStripMenuItem
            // 
            this.angezeigteDatenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tagesinfoToolStripMenuItem,
            this.termineToolStripMenuItem,
            this.aufgabenToolStripMenuItem,
            this.ereignisseToolStripMenuItem,
            this.einstellungsdatenToolStripMenuItem,
            this.toolStripMenuItem3,
            this.namenstagskalenderToolStripMenuItem});
            this.angezeigteDatenToolStripMenuItem.Name = "angezeigteDatenToolStripMenuItem";
            this.angezeigteDatenToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.angezeigteDatenToolStripMenuItem.Text = "Angezeigte Daten";
            // 
            // tagesinfoToolStripMenuItem
            // 
            this.tagesinfoToolStripMenuItem.Name = "tagesinfoToolStripMenuItem";
            this.tagesinfoToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.tagesinfoToolStripMenuItem.Text = "Tagesinfo";
            this.tagesinfoToolStripMenuItem.Click += new System.EventHandler(this.tagesinfoToolStripMenuItem_Click);
            // 
            // termineToolStripMenuItem
            // 
            this.termineToolStripMenuItem.Name = "termineToolStripMenuItem";
            this.termineToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.termineToolStripMenuItem.Text = "Termine";
            this.termineToolStripMenuItem.Click += new System.EventHandler(this.termineToolStripMenuItem_Click);
            // 
            // aufgabenToolStripMenuItem
            // 
            this.aufgabenToolStripMenuItem.Name = "aufgabenToolStripMenuItem";
            this.aufgabenToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.aufgabenToolStripMenuItem.Text = "Aufgaben";
            this.aufgabenToolStripMenuItem.Click += new System.EventHandler(this.aufgabenToolStripMenuItem_Click);
            // 
            // ereignisseToolStripMenuItem
            // 
            this.ereignisseToolStripMenuItem.Name = "ereignisseToolStripMenuItem";
            this.ereignisseToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.ereignisseToolStripMenuItem.Text = "Ereignisse";
            this.ereignisseToolStripMenuItem.Click += new System.EventHandler(this.ereignisseToolStripMenuItem_Click);
            // 
            // einstellungsdatenToolStripMenuItem
            // 
            this.einstellungsdatenToolStripMenuItem.Name = "einstellungsdatenToolStripMenuItem";
            this.einstellungsdatenToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.einstellungsdatenToolStripMenuItem.Text = "Einstellungsdaten";
            this.einstellungsdatenToolStripMenuItem.Click += new System.EventHandler(this.einstellungsdatenToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(182, 6);
            // 
            // namenstagskalenderToolStripMenuItem
            // 
            this.namenstagskalenderToolStripMenuItem.Name = "namenstagskalenderToolStripMenuItem";
            this.namenstagskalenderToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.namenstagskalenderToolStripMenuItem.Text = "Namenstagskalender";
            this.namenstagskalenderToolStripMenuItem.Click += new System.EventHandler(this.namenstagskalenderToolStripMenuItem_Click);
            // 
            // JahresWandKalenderFenster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 313);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.jahresWandKalender1);
            this.KeyPreview = true;
            this.Name = "JahresWandKalenderFenster";
            this.Text = "Jahreswandkalender";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WandKalenderFenster_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
