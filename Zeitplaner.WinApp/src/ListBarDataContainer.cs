/*
 * Provides a sidebar where the user picks one of several data lists, and reports each pick to
 * listeners. InitializeComponent uses three setup helpers to build the entry labels and headers,
 * and groups them into four docked section panels. Clicking a header passes heights to
 * ListBar.ShowMoveProgress. Clicking an entry raises ChangeDataList with its DataListType and then
 * moves the gold highlight through ChangeActiveLabel. SelectDataList moves the highlight from
 * outside without raising the event. Three shared mouse handlers keep a single hover border, using
 * the _entered list and the active label's Fixed3D border to coordinate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Sidebar of four collapsible sections. Exactly one entry label is marked active (Fixed3D
    /// border, gold) and hovered entries get a FixedSingle border; the hover handlers use Fixed3D
    /// to recognise the active label.
    /// </summary>
    public class ListBarDataContainer : UserControl, IListBarContainer
    {
        /// <summary>
        /// Null only until the constructor's first ChangeActiveLabel call. After
        /// SelectDataList(None) it still points at the last active label.
        /// </summary>
        Label _activeLabel;
        /// <summary>
        /// The sections are _panel1 to _panel4. Each holds one header panel (panel1, panel2, panel3
        /// and panel5 in that order), and that header's label click calls ListBar.ShowMoveProgress
        /// for the section.
        /// </summary>
        Panel _panel1;
        Label _lblLinks;
        Label _lblKategorien;
        Label _lblFarben;
        Panel panel1;
        Label label1;
        Panel _panel2;
        Label _lblTodos;
        Label _lblNotizen;
        Label _lblAufgaben;
        Label _lblTermine;
        Panel panel2;
        Label label2;
        Panel _panel3;
        Label _lblNamedaysYearlist;
        Label _lblSpecialDays;
        Label _lblFerien;
        Label _lblHolidays;
        Panel panel3;
        Label label3;
        /// <summary>
        /// Sits in _panel1 at top 120, just below that panel's 120 height, and is created hidden.
        /// Its click handler and SelectDataList still map it to MusicFileList.
        /// </summary>
        Label label4;
        Panel _panel4;
        Label _lblStatCross;
        Label _lblStatKat;
        Label _lblStatFarb;
        Panel panel5;
        Label label9;
        Label _lblSearchData;
        /// <summary>
        /// This label and _lblStatKatYears are the two bottom rows of _panel4 that UpdateLicence
        /// hides.
        /// </summary>
        Label _lblStatFarbYears;
        Label _lblStatKatYears;


        /// <summary>
        /// Labels that currently carry the hover border, so MouseEnter can reset all of them and
        /// only one hover border remains. The active label must never stay in here, or the next
        /// MouseEnter would set its border to None.
        /// </summary>
        List<Label> _entered = new List<Label>();

        private IContainer components = null;

        public ListBarDataContainer()
        {
            this.InitializeComponent();
            // Marks Termine as the initial entry without raising ChangeDataList. It must follow
            // InitializeComponent, which creates the labels.
            this.ChangeActiveLabel(this._lblTermine);
            // Must run after InitializeComponent, which sets _panel4 to its 184 height.
            this.UpdateLicence();
        }


        /// <summary>
        /// Raised only by the entry click handlers. Neither the constructor nor SelectDataList
        /// raises it.
        /// </summary>
        public event EventHandler<DataListTypeEventArgs> ChangeDataList;
        void NotifyChangeDataList(DataListType dataListType)
        {
            // With no subscribers a click only moves the highlight. Subscribers run synchronously,
            // so an exception thrown by one leaves the calling click handler before
            // ChangeActiveLabel runs.
            if (this.ChangeDataList != null)
                this.ChangeDataList(this, new DataListTypeEventArgs(dataListType));
        }

        void ResetActiveLabel()
        {
            if (this._activeLabel != null)
            {
                // None matches the border an entry has when it is neither active nor hovered.
                this._activeLabel.BorderStyle = BorderStyle.None;
                // LightGray is the back colour SetupEntryLabel gives every entry, so a reset label
                // looks like any inactive one.
                this._activeLabel.BackColor = Color.LightGray;
            }
        }

        void ChangeActiveLabel(Label newLabel)
        {
            // Restores the previous active label first; otherwise two labels would look active.
            this.ResetActiveLabel();

            // newLabel must not be null, because it is dereferenced right away. Every caller
            // passes one of the entry fields.
            this._activeLabel = newLabel;
            this._activeLabel.BorderStyle = BorderStyle.Fixed3D;
            this._activeLabel.BackColor = Color.Gold;

            // The label may have been added here by hovering just before the click; removing it
            // keeps the next MouseEnter from clearing its active border.
            _entered.Remove(this._activeLabel);
        }

        /// <summary>
        /// Subscribers are notified before the highlight moves, so during the event the previous
        /// label still looks active.
        /// </summary>
        private void _lblFarben_LinkClicked(object sender, EventArgs e)
        {
            // For example, with Termine active, clicking Farben raises ChangeDataList(Farbliste).
            // ChangeActiveLabel then turns Termine back to None and LightGray, and turns Farben to
            // Fixed3D and Gold.
            this.NotifyChangeDataList(DataListType.Farbliste);
            this.ChangeActiveLabel(this._lblFarben);
        }
        /// <summary>
        /// Handles the hidden label4 in the same way as the visible entries.
        /// </summary>
        private void label4_Click(object sender, EventArgs e)
        {
            this.NotifyChangeDataList(DataListType.MusicFileList);
            this.ChangeActiveLabel(this.label4);
        }
        
        private void _lblKategorien_LinkClicked(object sender, EventArgs e)
        {
            this.NotifyChangeDataList(DataListType.Kategorieliste);
            this.ChangeActiveLabel(this._lblKategorien);
        }

        private void _lblLinks_LinkClicked(object sender, EventArgs e)
        {
            this.NotifyChangeDataList(DataListType.Linkliste);
            this.ChangeActiveLabel(this._lblLinks);
        }

        private void _lblTermine_LinkClicked(object sender, EventArgs e)
        {
            this.NotifyChangeDataList(DataListType.Terminliste);
            this.ChangeActiveLabel(this._lblTermine);
        }

        private void _lblAufgaben_LinkClicked(object sender, EventArgs e)
        {
            this.NotifyChangeDataList(DataListType.Aufgabenliste);
            this.ChangeActiveLabel(this._lblAufgaben);
        }

        private void _lblNotizen_LinkClicked(object sender, EventArgs e)
        {
            this.NotifyChangeDataList(DataListType.Notizliste);
            this.ChangeActiveLabel(this._lblNotizen);
        }

        private void _lblTodos_LinkClicked(object sender, EventArgs e)
        {
            this.NotifyChangeDataList(DataListType.Todoliste);
            this.ChangeActiveLabel(this._lblTodos);
        }

        private void _lblHolidays_Click(object sender, EventArgs e)
        {
            this.NotifyChangeDataList(DataListType.Feiertagsliste);
            this.ChangeActiveLabel(this._lblHolidays);
        }
        private void _lblFerien_Click(object sender, EventArgs e)
        {
            this.NotifyChangeDataList(DataListType.Ferienliste);
            this.ChangeActiveLabel(this._lblFerien);
        }
        private void _lblSpecialDays_Click(object sender, EventArgs e)
        {
            this.NotifyChangeDataList(DataListType.SpecialDayList);
            this.ChangeActiveLabel(this._lblSpecialDays);
        }
        private void _lblNamedaysYearlist_Click(object sender, EventArgs e)
        {
            this.NotifyChangeDataList(DataListType.NamedayYearList);
            this.ChangeActiveLabel(this._lblNamedaysYearlist);
        }

        private void _lblStatFarb_Click(object sender, EventArgs e)
        {
            this.NotifyChangeDataList(DataListType.StatFarb);
            this.ChangeActiveLabel(this._lblStatFarb);
        }

        private void _lblStatKat_Click(object sender, EventArgs e)
        {
            this.NotifyChangeDataList(DataListType.StatKat);
            this.ChangeActiveLabel(this._lblStatKat);
        }

        private void _lblStatCross_Click(object sender, EventArgs e)
        {
            this.NotifyChangeDataList(DataListType.StatCross);
            this.ChangeActiveLabel(this._lblStatCross);
        }
        private void _lblStatFarbYears_Click(object sender, EventArgs e)
        {
            this.NotifyChangeDataList(DataListType.StatFarbYears);
            this.ChangeActiveLabel(this._lblStatFarbYears);
        }

        private void _lblStatKatYears_Click(object sender, EventArgs e)
        {
            this.NotifyChangeDataList(DataListType.StatKatYears);
            this.ChangeActiveLabel(this._lblStatKatYears);
        }

        private void _lblSearchData_Click(object sender, EventArgs e)
        {
            this.NotifyChangeDataList(DataListType.SearchData);
            this.ChangeActiveLabel(this._lblSearchData);
        }

        /// <summary>
        /// Moves only the highlight and never raises ChangeDataList. None clears the highlight but
        /// keeps _activeLabel, and values not listed leave the highlight unchanged.
        /// </summary>
        public void SelectDataList(DataListType listType)
        {
            // Each branch repeats one click handler's type-to-label mapping; for example,
            // Linkliste gives _lblLinks. A new list type needs a label, a click handler and a
            // branch here.
            if (listType == DataListType.Farbliste)
                this.ChangeActiveLabel(this._lblFarben);
            else if (listType == DataListType.Kategorieliste)
                this.ChangeActiveLabel(this._lblKategorien);
            else if (listType == DataListType.Linkliste)
                this.ChangeActiveLabel(this._lblLinks);
            else if (listType == DataListType.MusicFileList)
                this.ChangeActiveLabel(this.label4);
            else if (listType == DataListType.Terminliste)
                this.ChangeActiveLabel(this._lblTermine);
            else if (listType == DataListType.Aufgabenliste)
                this.ChangeActiveLabel(this._lblAufgaben);
            else if (listType == DataListType.Todoliste)
                this.ChangeActiveLabel(this._lblTodos);
            else if (listType == DataListType.Notizliste)
                this.ChangeActiveLabel(this._lblNotizen);

            else if (listType == DataListType.Feiertagsliste)
                this.ChangeActiveLabel(this._lblHolidays);

            else if (listType == DataListType.Ferienliste)
                this.ChangeActiveLabel(this._lblFerien);

            else if (listType == DataListType.SpecialDayList)
                this.ChangeActiveLabel(this._lblSpecialDays);

            else if (listType == DataListType.NamedayYearList)
                this.ChangeActiveLabel(this._lblNamedaysYearlist);

            else if (listType == DataListType.StatFarb)
                this.ChangeActiveLabel(this._lblStatFarb);
            else if (listType == DataListType.StatKat)
                this.ChangeActiveLabel(this._lblStatKat);
            else if (listType == DataListType.StatCross)
                this.ChangeActiveLabel(this._lblStatCross);
            else if (listType == DataListType.StatFarbYears)
                this.ChangeActiveLabel(this._lblStatFarbYears);
            else if (listType == DataListType.StatKatYears)
                this.ChangeActiveLabel(this._lblStatKatYears);

            else if (listType == DataListType.SearchData)
                this.ChangeActiveLabel(this._lblSearchData);

            else if (listType == DataListType.None)
                this.ResetActiveLabel();
        }

        private void label1_Click(object sender, EventArgs e)
        {
            // Header panels are 24 high, so 144 − 24 = 120, the designed height of _panel1.
            ListBar.ShowMoveProgress(this.panel2.Height, 144 - panel2.Height, this._panel1);
        }

        private void label2_Click(object sender, EventArgs e)
        {
            // 208 − 24 = 184, the designed height of _panel2.
            ListBar.ShowMoveProgress(this.panel1.Height, 208 - panel1.Height, this._panel2);
        }

        private void label3_Click(object sender, EventArgs e)
        {
            // 176 − 24 = 152, the designed height of _panel3.
            ListBar.ShowMoveProgress(this.panel3.Height, 176 - panel3.Height, this._panel3);
        }
        private void label9_Click(object sender, EventArgs e)
        {
            // 208 − 24 = 184, the designed height of _panel4 before UpdateLicence.
            ListBar.ShowMoveProgress(this.panel5.Height, 208 - panel5.Height, this._panel4);
        }

        /// <summary>
        /// Wired to every entry label, not only Farben. For example, moving from Farben to
        /// Kategorien removes the hover border from Farben, empties the list, then gives Kategorien
        /// FixedSingle and adds it.
        /// </summary>
        private void _lblFarben_MouseEnter(object sender, EventArgs e)
        {
            foreach (Label l in this._entered)
            {
                // The entered label keeps its border: under Mono each border change recreates its
                // window, which raises Leave and Enter again.
                if (l != sender) l.BorderStyle = BorderStyle.None;
            }
            // Emptied before the entered label is considered, so after each Enter the list holds
            // at most that one label.
            this._entered.Clear();

            Label lbl = sender as Label;
            if (lbl != null)
            {
                // The Fixed3D check leaves the active label's border alone and keeps it out of
                // _entered.
                if (lbl.BorderStyle != BorderStyle.Fixed3D)
                {
                    // Only a label whose border is not Fixed3D gets here, so the gold active label
                    // never takes the hover border.
                    lbl.BorderStyle = BorderStyle.FixedSingle;
                    this._entered.Add(lbl);
                }
            }
        }

        /// <summary>
        /// The label stays in _entered until the next MouseEnter clears the list.
        /// </summary>
        private void _lblFarben_MouseLeave(object sender, EventArgs e)
        {
            // Bounds is in the parent's coordinates, so the screen position from
            // Control.MousePosition is converted with the parent's PointToClient. Every entry sits
            // inside a section panel, so Parent is set.
            Label lbl = sender as Label;
            // A Leave while the pointer is still inside comes from the window being recreated.
            if (lbl != null && !lbl.Bounds.Contains(lbl.Parent.PointToClient(Control.MousePosition)))
            {
                // The active label keeps its Fixed3D border when the pointer leaves it.
                if (lbl.BorderStyle != BorderStyle.Fixed3D)
                {
                    lbl.BorderStyle = BorderStyle.None;
                }
            }
        }

        /// <summary>
        /// Puts the hover border back whenever the pointer moves over a label whose border is None.
        /// An example is a label reset by SelectDataList(None) while it is under the pointer.
        /// </summary>
        private void _lblFarben_MouseMove(object sender, MouseEventArgs e)
        {
            Label lbl = sender as Label;
            if (lbl != null)
            {
                // Only a None border is replaced, so the active Fixed3D border is kept. The
                // Contains check keeps each label in the list once.
                if (lbl.BorderStyle == BorderStyle.None)
                {
                    lbl.BorderStyle = BorderStyle.FixedSingle;
                    if (!this._entered.Contains(lbl))
                        this._entered.Add(lbl);
                }
            }
        }

        /// <summary>
        /// Runs once from the constructor. Any later call with the licence absent subtracts another
        /// 64 from _panel4.
        /// </summary>
        internal void UpdateLicence()
        {
            // With the licence present, nothing here changes the visibility of the two labels or
            // the section height.
            if (!RegistrationInfo.IsBusinessStandardVersion)
            {
                // The remaining rows at tops 24, 56 and 88 end at 88 + 31 = 119, which fits inside
                // the reduced height of 120.
                this._lblStatFarbYears.Visible = false;
                this._lblStatKatYears.Visible = false;
                // The two hidden labels are the bottom rows (tops 120 and 152, rows 32 apart), so
                // 2 × 32 = 64 and 184 − 64 = 120. This is not guarded, so each call without the
                // licence takes off another 64.
                this._panel4.Height -= 64;
            }

        }

        /// <summary>
        /// base.Dispose must run on both paths, because the Control base disposes the child panels
        /// and labels added to Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Entry rows are 31 high and placed 32 apart, starting at 24, just below the 24-high
        /// header panel. Every entry shares the same three hover handlers.
        /// </summary>
        private void SetupEntryLabel(Label lbl, string name, int top, int tabIndex, string text, EventHandler clickHandler)
        {
            // Left and Right anchors keep each entry as wide as its 154-wide section.
            lbl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lbl.BackColor = Color.LightGray;
            lbl.Cursor = Cursors.Hand;
            // Each label gets its own Font instance, so changing one label's font does not affect
            // the others.
            lbl.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lbl.ForeColor = SystemColors.ControlText;
            lbl.Location = new Point(0, top);
            lbl.Name = name;
            // 31 high on a 32 step leaves a one-pixel gap between rows, so the FixedSingle and
            // Fixed3D borders of neighbours do not touch.
            lbl.Size = new Size(154, 31);
            lbl.TabIndex = tabIndex;
            lbl.Text = text;
            lbl.TextAlign = ContentAlignment.MiddleLeft;
            // Only the click handler differs between entries. The three hover handlers below are
            // the same for all of them.
            lbl.Click += clickHandler;
            lbl.MouseEnter += new EventHandler(this._lblFarben_MouseEnter);
            lbl.MouseLeave += new EventHandler(this._lblFarben_MouseLeave);
            lbl.MouseMove += new MouseEventHandler(this._lblFarben_MouseMove);
        }

        /// <summary>
        /// Header text fills its panel through Dock Fill, so Location and Size here are overridden
        /// by the docking.
        /// </summary>
        private void SetupHeaderLabel(Label lbl, string name, string text, EventHandler clickHandler)
        {
            lbl.BackColor = Color.Transparent;
            lbl.Cursor = Cursors.Hand;
            // Dock Fill makes the label cover the whole header panel, so a click anywhere on the
            // header reaches the label's click handler.
            lbl.Dock = DockStyle.Fill;
            lbl.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // Text in HighlightText is drawn over the header background image set in
            // SetupHeaderPanel, since the label's back colour is Transparent.
            lbl.ForeColor = SystemColors.HighlightText;
            lbl.Location = new Point(0, 0);
            lbl.Name = name;
            // 152 × 22 is the 154 × 24 header panel minus its one-pixel FixedSingle border on each
            // side.
            lbl.Size = new Size(152, 22);
            // Every header label gets the same TabIndex of 8.
            lbl.TabIndex = 8;
            lbl.Text = text;
            lbl.TextAlign = ContentAlignment.MiddleCenter;
            lbl.Click += clickHandler;
        }

        private void SetupHeaderPanel(Panel pnl, string name, Label header, int tabIndex)
        {
            // The image comes from the project resources as Properties.Resources.header.
            pnl.BackgroundImage = global::Zeitplaner.WinApp.Properties.Resources.header;
            pnl.BorderStyle = BorderStyle.FixedSingle;
            // Adding the label here makes it a child of the header panel, so its Dock Fill is
            // measured against this panel.
            pnl.Controls.Add(header);
            pnl.Location = new Point(0, 0);
            pnl.Name = name;
            // 24 is the header height that the header click handlers subtract from each section's
            // designed height.
            pnl.Size = new Size(154, 24);
            pnl.TabIndex = tabIndex;
        }

        /// <summary>
        /// With Dock Top, the control added last is docked topmost, so the adds at the end stack
        /// the sections as _panel2, _panel1, _panel3, _panel4. This matches the Locations 0, 184,
        /// 304 and 456.
        /// </summary>
        private void InitializeComponent()
        {
            this._panel1 = new Panel();
            this.label4 = new Label();
            this._lblLinks = new Label();
            this._lblKategorien = new Label();
            this._lblFarben = new Label();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this._panel2 = new Panel();
            this._lblSearchData = new Label();
            this._lblTodos = new Label();
            this._lblNotizen = new Label();
            this._lblAufgaben = new Label();
            this._lblTermine = new Label();
            this.panel2 = new Panel();
            this.label2 = new Label();
            this._panel3 = new Panel();
            this._lblNamedaysYearlist = new Label();
            this._lblSpecialDays = new Label();
            this._lblFerien = new Label();
            this._lblHolidays = new Label();
            this.panel3 = new Panel();
            this.label3 = new Label();
            this._panel4 = new Panel();
            this._lblStatFarbYears = new Label();
            this._lblStatCross = new Label();
            this._lblStatKat = new Label();
            this._lblStatFarb = new Label();
            this.panel5 = new Panel();
            this.label9 = new Label();
            this._lblStatKatYears = new Label();
            this._panel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this._panel2.SuspendLayout();
            this.panel2.SuspendLayout();
            this._panel3.SuspendLayout();
            this.panel3.SuspendLayout();
            this._panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panel1
            // 
            this._panel1.BackColor = Color.White;
            this._panel1.Controls.Add(this.label4);
            this._panel1.Controls.Add(this._lblLinks);
            this._panel1.Controls.Add(this._lblKategorien);
            this._panel1.Controls.Add(this._lblFarben);
            this._panel1.Controls.Add(this.panel1);
            this._panel1.Dock = DockStyle.Top;
            this._panel1.Location = new Point(0, 184);
            this._panel1.Name = "_panel1";
            this._panel1.Size = new Size(154, 120);
            this._panel1.TabIndex = 26;
            // 
            // label4
            // 
            this.SetupEntryLabel(this.label4, "label4", 120, 22, "Musikdateien", new EventHandler(this.label4_Click));
            this.label4.Visible = false;
            // 
            // _lblLinks
            // 
            this.SetupEntryLabel(this._lblLinks, "_lblLinks", 88, 21, "Links", new EventHandler(this._lblLinks_LinkClicked));
            // 
            // _lblKategorien
            // 
            this.SetupEntryLabel(this._lblKategorien, "_lblKategorien", 56, 20, "Kategorien", new EventHandler(this._lblKategorien_LinkClicked));
            // 
            // _lblFarben
            // 
            this.SetupEntryLabel(this._lblFarben, "_lblFarben", 24, 19, "Farben", new EventHandler(this._lblFarben_LinkClicked));
            this._lblFarben.FlatStyle = FlatStyle.Popup;
            // 
            // panel1
            // 
            this.SetupHeaderPanel(this.panel1, "panel1", this.label1, 18);
            this.panel1.Dock = DockStyle.Top;
            // 
            // label1
            // 
            this.SetupHeaderLabel(this.label1, "label1", "Verknüpfungen", new EventHandler(this.label1_Click));
            // 
            // _panel2
            // 
            this._panel2.Controls.Add(this._lblSearchData);
            this._panel2.Controls.Add(this._lblTodos);
            this._panel2.Controls.Add(this._lblNotizen);
            this._panel2.Controls.Add(this._lblAufgaben);
            this._panel2.Controls.Add(this._lblTermine);
            this._panel2.Controls.Add(this.panel2);
            this._panel2.Dock = DockStyle.Top;
            this._panel2.Location = new Point(0, 0);
            this._panel2.Name = "_panel2";
            this._panel2.Size = new Size(154, 184);
            this._panel2.TabIndex = 28;
            // 
            // _lblSearchData
            // 
            this.SetupEntryLabel(this._lblSearchData, "_lblSearchData", 152, 27, "In allen Einträgen suchen", new EventHandler(this._lblSearchData_Click));
            // 
            // _lblTodos
            // 
            this.SetupEntryLabel(this._lblTodos, "_lblTodos", 120, 26, "Todos", new EventHandler(this._lblTodos_LinkClicked));
            // 
            // _lblNotizen
            // 
            this.SetupEntryLabel(this._lblNotizen, "_lblNotizen", 88, 25, "Notizen", new EventHandler(this._lblNotizen_LinkClicked));
            // 
            // _lblAufgaben
            // 
            this.SetupEntryLabel(this._lblAufgaben, "_lblAufgaben", 56, 24, "Aufgaben", new EventHandler(this._lblAufgaben_LinkClicked));
            // 
            // _lblTermine
            // 
            this.SetupEntryLabel(this._lblTermine, "_lblTermine", 24, 23, "Termine", new EventHandler(this._lblTermine_LinkClicked));
            // 
            // panel2
            // 
            this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.SetupHeaderPanel(this.panel2, "panel2", this.label2, 22);
            // 
            // label2
            // 
            this.SetupHeaderLabel(this.label2, "label2", "Termine, ...", new EventHandler(this.label2_Click));
            // 
            // _panel3
            // 
            this._panel3.Controls.Add(this._lblNamedaysYearlist);
            this._panel3.Controls.Add(this._lblSpecialDays);
            this._panel3.Controls.Add(this._lblFerien);
            this._panel3.Controls.Add(this._lblHolidays);
            this._panel3.Controls.Add(this.panel3);
            this._panel3.Dock = DockStyle.Top;
            this._panel3.Location = new Point(0, 304);
            this._panel3.Name = "_panel3";
            this._panel3.Size = new Size(154, 152);
            this._panel3.TabIndex = 29;
            // 
            // _lblNamedaysYearlist
            // 
            this.SetupEntryLabel(this._lblNamedaysYearlist, "_lblNamedaysYearlist", 120, 30, "Namenstage", new EventHandler(this._lblNamedaysYearlist_Click));
            // 
            // _lblSpecialDays
            // 
            this.SetupEntryLabel(this._lblSpecialDays, "_lblSpecialDays", 88, 29, "Besondere Tage", new EventHandler(this._lblSpecialDays_Click));
            // 
            // _lblFerien
            // 
            this.SetupEntryLabel(this._lblFerien, "_lblFerien", 56, 28, "Ferien", new EventHandler(this._lblFerien_Click));
            // 
            // _lblHolidays
            // 
            this.SetupEntryLabel(this._lblHolidays, "_lblHolidays", 24, 27, "Feiertage", new EventHandler(this._lblHolidays_Click));
            // 
            // panel3
            // 
            this.panel3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.SetupHeaderPanel(this.panel3, "panel3", this.label3, 26);
            // 
            // label3
            // 
            this.SetupHeaderLabel(this.label3, "label3", "sonstige Daten", new EventHandler(this.label3_Click));
            // 
            // _panel4
            // 
            this._panel4.Controls.Add(this._lblStatKatYears);
            this._panel4.Controls.Add(this._lblStatFarbYears);
            this._panel4.Controls.Add(this._lblStatCross);
            this._panel4.Controls.Add(this._lblStatKat);
            this._panel4.Controls.Add(this._lblStatFarb);
            this._panel4.Controls.Add(this.panel5);
            this._panel4.Dock = DockStyle.Top;
            this._panel4.Location = new Point(0, 456);
            this._panel4.Name = "_panel4";
            this._panel4.Size = new Size(154, 184);
            this._panel4.TabIndex = 30;
            // 
            // _lblStatFarbYears
            // 
            this.SetupEntryLabel(this._lblStatFarbYears, "_lblStatFarbYears", 120, 30, "Farben über Jahre", new EventHandler(this._lblStatFarbYears_Click));
            // 
            // _lblStatCross
            // 
            this.SetupEntryLabel(this._lblStatCross, "_lblStatCross", 88, 29, "Kreuztabellen", new EventHandler(this._lblStatCross_Click));
            // 
            // _lblStatKat
            // 
            this.SetupEntryLabel(this._lblStatKat, "_lblStatKat", 56, 28, "Kategorien", new EventHandler(this._lblStatKat_Click));
            // 
            // _lblStatFarb
            // 
            this.SetupEntryLabel(this._lblStatFarb, "_lblStatFarb", 24, 27, "Farben", new EventHandler(this._lblStatFarb_Click));
            // 
            // panel5
            // 
            this.panel5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.SetupHeaderPanel(this.panel5, "panel5", this.label9, 26);
            // 
            // label9
            // 
            this.SetupHeaderLabel(this.label9, "label9", "Statistiken", new EventHandler(this.label9_Click));
            // 
            // _lblStatKatYears
            // 
            this.SetupEntryLabel(this._lblStatKatYears, "_lblStatKatYears", 152, 31, "Kategorien über Jahre", new EventHandler(this._lblStatKatYears_Click));
            // 
            // ListBarDataContainer
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this._panel4);
            this.Controls.Add(this._panel3);
            this.Controls.Add(this._panel1);
            this.Controls.Add(this._panel2);
            this.Name = "ListBarDataContainer";
            this.Size = new Size(154, 676);
            this._panel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this._panel2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this._panel3.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this._panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
