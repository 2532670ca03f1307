/*
 * A side bar of clickable labels, each bound to one calendar or overview mode (Ansicht), grouped
 * under two header panels, "Kalender" and "Aktuelles". A click on an entry raises ChangeAnsicht
 * with the matching mode and marks that label as active with a gold background and a 3D border.
 * SelectView sets the same mark from outside without raising the event. Hover outlines are kept in
 * _entered so that stale outlines are cleared when the pointer enters another label. UpdateLicence
 * hides entries and moves the rest up according to the RegistrationInfo flags, and records the
 * height it removed in _viewPanelMinus, which the Kalender header click passes on to
 * ListBar.ShowMoveProgress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zeitplaner.WinApp
{
    public class ListBarAnsichtContainer : UserControl, IListBarContainer
    {
        /// <summary>
        /// The entry that currently carries the active look; it is null until the first selection,
        /// which is why ResetActiveLabel checks for null.
        /// </summary>
        private Label _activeLabel;
        private ImageList imageList1;
        private Panel panel2;
        private Label _lblDay;
        private Label _lblStunden;
        private Label _lblZwowo;
        private Label _lblWeek;
        private Label _lblMowo;
        private Label _lblMonth;
        private Label _lblYear;
        private Panel panel1;
        private Label label1;
        private Panel panel3;
        private Label label4;
        private Label label2;
        private Panel panel4;
        private Label label3;
        private Label _lblWandKal;
        private Label _lblWorkWeek;
        private Label _lblYearWand;
        private Label _lblTerminliste;
        private Label _lblPlanning;
        private Label _lblWeather;
        private Label _lblTodos;
        /// <summary>
        /// Owns imageList1 and is disposed in Dispose.
        /// </summary>
        private IContainer components = null;

        public ListBarAnsichtContainer()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because UpdateLicence moves and hides labels
            // that only exist after that call.
            UpdateLicence();
        }

        #region Events

        public event EventHandler<AnsichtEventArgs> ChangeAnsicht;

        private void NotifyChangeAnsicht(Ansicht ansicht)
        {
            // The event is raised only when it has subscribers; the arguments carry the chosen
            // mode.
            if (ChangeAnsicht != null)
                ChangeAnsicht(this, new AnsichtEventArgs(ansicht));
        }

        #endregion

        /// <summary>
        /// This restores the default look of the old active label but leaves _activeLabel pointing
        /// at it.
        /// </summary>
        private void ResetActiveLabel()
        {
            if (_activeLabel != null)
            {
                _activeLabel.BorderStyle = BorderStyle.None;
                _activeLabel.BackColor = Color.LightGray;
            }
        }

        private void ChangeActiveLabel(Label newLabel)
        {
            ResetActiveLabel();

            _activeLabel = newLabel;
            _activeLabel.BorderStyle = BorderStyle.Fixed3D;
            _activeLabel.BackColor = Color.Gold;

            // The label is taken out of _entered so that a later MouseEnter on another label does
            // not reset its Fixed3D border to None.
            _entered.Remove(_activeLabel);
        }
        #region Events

        /// <summary>
        /// Each click handler pairs one Ansicht with one label and raises the event before it moves
        /// the highlight; SelectView repeats the same pairs, so a new mode needs an entry in both
        /// places.
        /// </summary>
        private void _lblYear_LinkClicked(object sender, EventArgs e)
        {
            NotifyChangeAnsicht(Ansicht.JahresAnsicht);
            ChangeActiveLabel(_lblYear);
        }

        private void _lblYearWand_Click(object sender, EventArgs e)
        {
            NotifyChangeAnsicht(Ansicht.JahresWandKalender);
            ChangeActiveLabel(_lblYearWand);
        }

        private void _lblMonth_LinkClicked(object sender, EventArgs e)
        {
            NotifyChangeAnsicht(Ansicht.MonatsAnsicht);
            ChangeActiveLabel(_lblMonth);
        }

        private void _lblMowo_LinkClicked(object sender, EventArgs e)
        {
            NotifyChangeAnsicht(Ansicht.MowoAnsicht);
            ChangeActiveLabel(_lblMowo);
        }

        private void _lblWandKal_Click(object sender, EventArgs e)
        {
            NotifyChangeAnsicht(Ansicht.WandKalender);
            ChangeActiveLabel(_lblWandKal);
        }

        private void _lblWeek_LinkClicked(object sender, EventArgs e)
        {
            NotifyChangeAnsicht(Ansicht.WochenAnsicht);
            ChangeActiveLabel(_lblWeek);
        }

        private void _lblWorkWeek_Click(object sender, EventArgs e)
        {
            NotifyChangeAnsicht(Ansicht.Arbeitswoche);
            ChangeActiveLabel(_lblWorkWeek);
        }

        private void _lblZwowo_LinkClicked(object sender, EventArgs e)
        {
            NotifyChangeAnsicht(Ansicht.ZwowoAnsicht);
            ChangeActiveLabel(_lblZwowo);
        }

        private void _lblStdplan_LinkClicked(object sender, EventArgs e)
        {
            NotifyChangeAnsicht(Ansicht.Stundenplan);
            ChangeActiveLabel(_lblStunden);
        }

        private void _lblDay_LinkClicked(object sender, EventArgs e)
        {
            NotifyChangeAnsicht(Ansicht.TagesAnsicht);
            ChangeActiveLabel(_lblDay);
        }

        private void label2_Click(object sender, EventArgs e)
        {
            NotifyChangeAnsicht(Ansicht.DataOverview);
            ChangeActiveLabel(label2);
        }

        private void label4_Click(object sender, EventArgs e)
        {
            NotifyChangeAnsicht(Ansicht.NotizBrett);
            ChangeActiveLabel(label4);
        }

        /// <summary>
        /// The handlers label5_Click to label8_Click are wired to _lblTerminliste, _lblPlanning,
        /// _lblWeather and _lblTodos in InitializeComponent.
        /// </summary>
        private void label5_Click(object sender, EventArgs e)
        {
            NotifyChangeAnsicht(Ansicht.Terminauflistung);
            ChangeActiveLabel(_lblTerminliste);
        }

        private void label6_Click(object sender, EventArgs e)
        {
            NotifyChangeAnsicht(Ansicht.PlanungsOverview);
            ChangeActiveLabel(_lblPlanning);
        }

        private void label7_Click(object sender, EventArgs e)
        {
            NotifyChangeAnsicht(Ansicht.WeatherInfo);
            ChangeActiveLabel(_lblWeather);
        }

        private void label8_Click(object sender, EventArgs e)
        {
            NotifyChangeAnsicht(Ansicht.TodoOverview);
            ChangeActiveLabel(_lblTodos);
        }
        #endregion

        /// <summary>
        /// This only changes the highlight and raises no event. Ansicht.None clears the look, and
        /// any value not listed here leaves the current highlight unchanged.
        /// </summary>
        public void SelectView(Ansicht ansicht)
        {
            if (ansicht == Ansicht.JahresAnsicht)
                ChangeActiveLabel(_lblYear);
            else if (ansicht == Ansicht.MonatsAnsicht)
                ChangeActiveLabel(_lblMonth);
            else if (ansicht == Ansicht.MowoAnsicht)
                ChangeActiveLabel(_lblMowo);
            else if (ansicht == Ansicht.JahresWandKalender)
                ChangeActiveLabel(_lblYearWand);
            else if (ansicht == Ansicht.WandKalender)
                ChangeActiveLabel(_lblWandKal);
            else if (ansicht == Ansicht.Stundenplan)
                ChangeActiveLabel(_lblStunden);
            else if (ansicht == Ansicht.TagesAnsicht)
                ChangeActiveLabel(_lblDay);
            else if (ansicht == Ansicht.WochenAnsicht)
                ChangeActiveLabel(_lblWeek);
            else if (ansicht == Ansicht.Arbeitswoche)
                ChangeActiveLabel(_lblWorkWeek);
            else if (ansicht == Ansicht.ZwowoAnsicht)
                ChangeActiveLabel(_lblZwowo);
            else if (ansicht == Ansicht.DataOverview)
                ChangeActiveLabel(label2);
            else if (ansicht == Ansicht.NotizBrett)
                ChangeActiveLabel(label4);
            else if (ansicht == Ansicht.Terminauflistung)
                ChangeActiveLabel(_lblTerminliste);
            else if (ansicht == Ansicht.PlanungsOverview)
                ChangeActiveLabel(_lblPlanning);
            else if (ansicht == Ansicht.WeatherInfo)
                ChangeActiveLabel(_lblWeather);
            else if (ansicht == Ansicht.TodoOverview)
                ChangeActiveLabel(_lblTodos);
            else if (ansicht == Ansicht.None)
                ResetActiveLabel();
        }

        private void label1_Click(object sender, EventArgs e)
        {
            // This passes the header height, a target height and panel2. In the full edition with
            // a 24 px header the target is 431 - 0 - 24 = 407; without the extra edition it is 431
            // - 96 - 24 = 311.
            ListBar.ShowMoveProgress(panel1.Height, 431 - _viewPanelMinus - panel1.Height, panel2);
        }

        private void label3_Click(object sender, EventArgs e)
        {
            // This handler has no licence adjustment: with the 24 px header it passes 192 - 24 =
            // 168, where 192 is the height panel3 is given in InitializeComponent.
            ListBar.ShowMoveProgress(panel4.Height, 192 - panel4.Height, panel3);

        }

        private void ListBarAnsichtContainer_SizeChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Labels that currently show a FixedSingle hover outline and must be cleared when the
        /// pointer enters another label.
        /// </summary>
        private List<Label> _entered = new List<Label>();

        /// <summary>
        /// Every entry label shares this handler through SetupEntryLabel. It clears the other
        /// outlines first and then outlines the sender unless it is the active label, which keeps
        /// its 3D border.
        /// </summary>
        private void _lblDay_MouseEnter(object sender, EventArgs e)
        {
            foreach (Label l in _entered)
            {
                // The entered label keeps its border: under Mono each border change recreates its
                // window, which raises Leave and Enter again.
                if (l != sender) l.BorderStyle = BorderStyle.None;
            }
            _entered.Clear();

            Label lb = sender as Label;
            if (lb != null)
            {
                if (lb.BorderStyle != BorderStyle.Fixed3D)
                {
                    lb.BorderStyle = BorderStyle.FixedSingle;
                    _entered.Add(lb);
                }
            }
        }

        private void _lblDay_MouseLeave(object sender, EventArgs e)
        {
            Label lb = sender as Label;
            // A Leave while the pointer is still inside comes from the window being recreated.
            if (lb != null && !lb.Bounds.Contains(lb.Parent.PointToClient(Control.MousePosition)))
            {
                // The active label's Fixed3D border survives the pointer leaving.
                if (lb.BorderStyle != BorderStyle.Fixed3D)
                {
                    lb.BorderStyle = BorderStyle.None;
                }
                
            }
        }

        /// <summary>
        /// When the pointer moves over a label whose border is None, for example the former active
        /// label after ResetActiveLabel, this restores the hover outline and records the label once
        /// in _entered.
        /// </summary>
        private void _lblDay_MouseMove(object sender, MouseEventArgs e)
        {
            Label lb = sender as Label;
            if (lb != null)
            {
                if (lb.BorderStyle == BorderStyle.None)
                {
                    lb.BorderStyle = BorderStyle.FixedSingle;
                    if (!_entered.Contains(lb))
                        _entered.Add(lb);
                }   
            }
        }

        /// <summary>
        /// The full layout is restored first, so each call starts from the same positions no matter
        /// which edition an earlier call applied.
        /// </summary>
        internal void UpdateLicence()
        {
            _lblWorkWeek.Visible = true;
            _lblPlanning.Visible = true;
            _lblTerminliste.Visible = true;
            _lblTodos.Visible = true;
            _lblWeather.Visible = true;

            _lblStunden.Top = 312;
            _lblDay.Top = 344;
            _lblTerminliste.Top = 376;
            panel2.Height = 408;
            _viewPanelMinus = 0;

            if (!RegistrationInfo.IsExtraVersion)
            {
                _lblWorkWeek.Visible = false;
                _lblPlanning.Visible = false;
                _lblTerminliste.Visible = false;
                _lblTodos.Visible = false;
                _lblWeather.Visible = false;

                _lblStunden.Top -= 64;
                _lblDay.Top -= 64;
                panel2.Height -= 96;
                _viewPanelMinus = 96;
            }

            // Only with the extra edition: without it the block above has already moved up for
            // planning. With the extra edition but not business extra, Stunden is at 280, Day at
            // 344 - 32 = 312, Terminliste at 344, panel2 is 376 high, and _viewPanelMinus is 32.
            if (RegistrationInfo.IsExtraVersion && !RegistrationInfo.IsBusinessExtraVersion)
            {
                // Only Planung is hidden here, so the three lower entries move up by one 32 px
                // row.
                _lblPlanning.Visible = false;

                _lblStunden.Top -= 32;
                _lblDay.Top -= 32;
                _lblTerminliste.Top -= 32;
                panel2.Height -= 32;
                _viewPanelMinus += 32;
            }
        }

        /// <summary>
        /// The height taken from panel2 by UpdateLicence: 0, 32 or 96.
        /// </summary>
        private int _viewPanelMinus = 0;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Entries are 31 px high and placed 32 px apart, which leaves a 1 px gap between rows.
        /// Each call adds the click and hover handlers once more, so it must run only once per
        /// label.
        /// </summary>
        private void SetupEntryLabel(Label label, string name, string text, int top, int tabIndex, EventHandler click)
        {
            label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label.BackColor = Color.LightGray;
            label.Cursor = Cursors.Hand;
            label.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            label.ForeColor = SystemColors.ControlText;
            label.Location = new Point(0, top);
            label.Name = name;
            label.Size = new Size(154, 31);
            label.TabIndex = tabIndex;
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.Click += click;
            label.MouseEnter += _lblDay_MouseEnter;
            label.MouseLeave += _lblDay_MouseLeave;
            label.MouseMove += _lblDay_MouseMove;
        }

        /// <summary>
        /// The header panel is docked to the top at 24 px and shows the header image, and the label
        /// fills it so a click anywhere on the header reaches the handler.
        /// </summary>
        private void SetupHeader(Panel panel, Label label, string panelName, string labelName, string text, int panelTabIndex, EventHandler click)
        {
            panel.BackgroundImage = Properties.Resources.header;
            panel.BorderStyle = BorderStyle.FixedSingle;
            panel.Controls.Add(label);
            panel.Dock = DockStyle.Top;
            panel.Location = new Point(0, 0);
            panel.Name = panelName;
            panel.Size = new Size(154, 24);
            panel.TabIndex = panelTabIndex;

            label.BackColor = Color.Transparent;
            label.Cursor = Cursors.Hand;
            label.Dock = DockStyle.Fill;
            label.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label.ForeColor = SystemColors.HighlightText;
            label.Location = new Point(0, 0);
            label.Name = labelName;
            label.Size = new Size(152, 22);
            label.TabIndex = 0;
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Click += click;
        }

        /// <summary>
        /// panel2 is added after panel3; with both docked to the top, this puts panel2 above
        /// panel3. The same applies to panel1, which is added last inside panel2. _lblPlanning and
        /// _lblTerminliste are set up together with the panel3 entries, but they belong to panel2,
        /// and their tops of 280 and 376 lie inside it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            imageList1 = new ImageList(components);
            panel2 = new Panel();
            _lblYearWand = new Label();
            _lblWorkWeek = new Label();
            _lblWandKal = new Label();
            _lblDay = new Label();
            _lblStunden = new Label();
            _lblZwowo = new Label();
            _lblWeek = new Label();
            _lblMowo = new Label();
            _lblMonth = new Label();
            _lblYear = new Label();
            panel1 = new Panel();
            label1 = new Label();
            panel3 = new Panel();
            _lblTodos = new Label();
            _lblWeather = new Label();
            _lblPlanning = new Label();
            _lblTerminliste = new Label();
            label4 = new Label();
            label2 = new Label();
            panel4 = new Panel();
            label3 = new Label();
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            panel3.SuspendLayout();
            panel4.SuspendLayout();
            SuspendLayout();

            imageList1.ColorDepth = ColorDepth.Depth8Bit;
            imageList1.ImageSize = new Size(16, 16);
            imageList1.TransparentColor = Color.Transparent;

            panel2.Controls.Add(_lblYearWand);
            panel2.Controls.Add(_lblWorkWeek);
            panel2.Controls.Add(_lblTerminliste);
            panel2.Controls.Add(_lblPlanning);
            panel2.Controls.Add(_lblWandKal);
            panel2.Controls.Add(_lblDay);
            panel2.Controls.Add(_lblStunden);
            panel2.Controls.Add(_lblZwowo);
            panel2.Controls.Add(_lblWeek);
            panel2.Controls.Add(_lblMowo);
            panel2.Controls.Add(_lblMonth);
            panel2.Controls.Add(_lblYear);
            panel2.Controls.Add(panel1);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new Size(154, 408);
            panel2.TabIndex = 0;

            SetupEntryLabel(_lblYearWand, "_lblYearWand", "Jahreswandkalender", 56, 33, _lblYearWand_Click);
            SetupEntryLabel(_lblWorkWeek, "_lblWorkWeek", "Arbeitswoche", 248, 32, _lblWorkWeek_Click);
            SetupEntryLabel(_lblWandKal, "_lblWandKal", "Monatswandkalender", 152, 31, _lblWandKal_Click);
            SetupEntryLabel(_lblDay, "_lblDay", "Tagesansicht", 344, 6, _lblDay_LinkClicked);
            SetupEntryLabel(_lblStunden, "_lblStunden", "Stundenplan", 312, 5, _lblStdplan_LinkClicked);
            SetupEntryLabel(_lblZwowo, "_lblZwowo", "Zweiwochenansicht", 184, 4, _lblZwowo_LinkClicked);
            SetupEntryLabel(_lblWeek, "_lblWeek", "Wochenansicht", 216, 3, _lblWeek_LinkClicked);
            SetupEntryLabel(_lblMowo, "_lblMowo", "Monatswochenansicht", 120, 2, _lblMowo_LinkClicked);
            SetupEntryLabel(_lblMonth, "_lblMonth", "Monatsansicht", 88, 1, _lblMonth_LinkClicked);
            SetupEntryLabel(_lblYear, "_lblYear", "Jahresansicht", 24, 0, _lblYear_LinkClicked);

            SetupHeader(panel1, label1, "panel1", "label1", "Kalender", 30, label1_Click);

            panel3.Controls.Add(_lblTodos);
            panel3.Controls.Add(_lblWeather);
            panel3.Controls.Add(label4);
            panel3.Controls.Add(label2);
            panel3.Controls.Add(panel4);
            panel3.Dock = DockStyle.Top;
            panel3.Location = new Point(0, 408);
            panel3.Name = "panel3";
            panel3.Size = new Size(154, 192);
            panel3.TabIndex = 1;

            SetupEntryLabel(_lblTodos, "_lblTodos", "Meine Todos", 88, 35, label8_Click);
            SetupEntryLabel(_lblWeather, "_lblWeather", "Aktuelles Wetter", 120, 34, label7_Click);
            SetupEntryLabel(_lblPlanning, "_lblPlanning", "Planungsübersicht", 280, 33, label6_Click);
            SetupEntryLabel(_lblTerminliste, "_lblTerminliste", "Terminauflistung", 376, 32, label5_Click);
            SetupEntryLabel(label4, "label4", "Notizbrett", 56, 1, label4_Click);
            SetupEntryLabel(label2, "label2", "Terminübersicht", 24, 0, label2_Click);

            SetupHeader(panel4, label3, "panel4", "label3", "Aktuelles", 31, label3_Click);

            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            Controls.Add(panel3);
            Controls.Add(panel2);
            Name = "ListBarAnsichtContainer";
            Size = new Size(154, 628);
            SizeChanged += ListBarAnsichtContainer_SizeChanged;
            panel2.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel4.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
