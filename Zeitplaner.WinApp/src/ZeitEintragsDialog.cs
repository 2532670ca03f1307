/*
 * Runs the shared editor for a new Termin or Aufgabe. The constructor fills the lists valid on the
 * given day and sets the suggested times. The picker handlers keep Beginn, Ende and the remembered
 * duration consistent, and OnClosing validates and saves when the dialog ends with OK. Derived
 * classes supply the empty entry, its insertion into their own list and the list notification
 * through the three abstract methods. Without a recurrence the entry is inserted directly; with
 * one, FortData.CreateFortschreibung builds the whole series, and afterwards the day data and
 * DataContainer are notified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Zeitplaner.Business;
using Zeitplaner.Data;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Gemeinsame Basis von TerminDialog und AufgabenDialog: legt einen neuen Eintrag an einem
    /// Tag an, auf Wunsch mit Fortschreibung. Gespeichert wird nur beim Schließen mit OK.
    /// </summary>
    public abstract class ZeitEintragsDialog : Form
    {
        /// <summary>
        /// A list position is cast to Prioritaet and Business.Status in both directions, so the
        /// order of these texts must match the enum values.
        /// </summary>
        private static readonly string[] __prioritaeten = { "niedrigste", "niedrig", "mittel", "hoch", "höchste" };
        private static readonly string[] __status = { "offen", "in Bearbeitung", "erledigt" };

        /// <summary>
        /// Abstand Ende - Beginn; wird mitgeführt, damit ein verschobener Beginn das Ende mitnimmt
        /// </summary>
        private TimeSpan _dauer;
        /// <summary>
        /// Set while code writes the pickers itself. The ValueChanged handlers then return at once,
        /// so SetStart and SetEnde don't trigger each other and the constructor's initial values
        /// don't shift anything.
        /// </summary>
        private bool _updating;

        private TabControl _tabControl;
        private TabPage _tabEintrag;
        private TabPage _tabFortschreibung;
        private Label _lblName;
        private TextBox _tbName;
        private Label _lblOrt;
        private TextBox _tbOrt;
        private GroupBox _gbZeit;
        private Label _lblStart;
        private DateTimePicker _dtpStartDate;
        private DateTimePicker _dtpStartTime;
        private Label _lblEnde;
        private DateTimePicker _dtpEndDate;
        private DateTimePicker _dtpEndTime;
        private CheckBox _cbGanztaegig;
        private Label _lblFarbe;
        private ComboBox _ddlFarbe;
        private CheckBox _cbFarbeToJa;
        private Label _lblKategorie;
        private ComboBox _ddlKategorie;
        private Label _lblLink;
        private ComboBox _ddlLink;
        private Label _lblPrioritaet;
        private ComboBox _ddlPrioritaet;
        private Label _lblStatus;
        private ComboBox _ddlStatus;
        private Label _lblDetails;
        private TextBox _tbDetails;
        private FortschreibungsDataInput _fortInput;
        private OkCancelPanel _okCancelPanel;

        /// <param name="datum">der Tag, für den die Farben, Kategorien und Links gültig sein müssen</param>
        /// <param name="start">vorgeschlagener Beginn</param>
        /// <param name="ende">vorgeschlagenes Ende</param>
        /// <param name="ganztaegig">ganztägig vorgeschlagen</param>
        /// <param name="farbeToJa">Vorgabe für "Farbe in die Jahresansicht eintragen"</param>
        protected ZeitEintragsDialog(DateTime datum, DateTime start, DateTime ende, bool ganztaegig, bool farbeToJa)
        {
            InitializeComponent();

            // Each list gets a placeholder string at index 0, which the as casts in Speichern turn
            // into null.
            _ddlFarbe.Items.Add("keine Farbe");
            // Only colours valid on datum and marked ShowAsChoice are offered.
            foreach (Farbe f in DataContainer.Instance.Farben.GueltigeFarben(datum))
            {
                if (f.ShowAsChoice)
                    _ddlFarbe.Items.Add(f);
            }
            _ddlKategorie.Items.Add("keine Kategorie");
            foreach (Kategorie k in DataContainer.Instance.Kategorien.GueltigeKategorien(datum))
            {
                _ddlKategorie.Items.Add(k);
            }
            _ddlLink.Items.Add("kein Link");
            foreach (Link l in DataContainer.Instance.Links.GueltigeLinks(datum))
            {
                _ddlLink.Items.Add(l);
            }
            _ddlPrioritaet.Items.AddRange(__prioritaeten);
            _ddlStatus.Items.AddRange(__status);
            _ddlFarbe.SelectedIndex = 0;
            _ddlKategorie.SelectedIndex = 0;
            _ddlLink.SelectedIndex = 0;
            _ddlPrioritaet.SelectedIndex = (int)Prioritaet.Medium;
            _ddlStatus.SelectedIndex = (int)Business.Status.UnDone;
            _cbFarbeToJa.Checked = farbeToJa;

            _updating = true;
            _dtpStartDate.Value = start.Date;
            // The time pickers receive the full DateTime, but GetStart and GetEnde read only its
            // TimeOfDay.
            _dtpStartTime.Value = start;
            _dtpEndDate.Value = ende.Date;
            _dtpEndTime.Value = ende;
            _cbGanztaegig.Checked = ganztaegig;
            _updating = false;
            // Computed only after the checkbox is set, so an all-day suggestion stores a whole
            // number of days: 10.03 to 12.03 gives 2 days.
            _dauer = GetEnde() - GetStart();
            EnableDisableTimes();

            // Die Fortschreibung beginnt am Tag des Eintrags.
            _fortInput.StartDate = start.Date;
        }

        /// <summary>
        /// der neue, noch leere Eintrag (Termin oder Aufgabe)
        /// </summary>
        protected abstract ZeitEintrag NeuerEintrag();

        /// <summary>
        /// fügt einen Eintrag ohne Fortschreibung seiner Liste und den Tagen hinzu; liefert die Tage
        /// </summary>
        protected abstract List<DateTime> EintragEinfuegen(ZeitEintrag eintrag);

        /// <summary>
        /// meldet die Änderung der Liste (eintrag null: mehrere Einträge)
        /// </summary>
        protected abstract void ListeBenachrichtigen(ZeitEintrag eintrag);

        /// <summary>
        /// When not all-day, 10.03 with a time of 14:30 gives 10.03 14:30; when all-day, it gives
        /// 10.03 00:00.
        /// </summary>
        private DateTime GetStart()
        {
            if (_cbGanztaegig.Checked)
                return _dtpStartDate.Value.Date;
            return _dtpStartDate.Value.Date.Add(_dtpStartTime.Value.TimeOfDay);
        }

        /// <summary>
        /// Ganztägig ist das Ende der letzte Tag (ohne Uhrzeit).
        /// </summary>
        private DateTime GetEnde()
        {
            if (_cbGanztaegig.Checked)
                return _dtpEndDate.Value.Date;
            return _dtpEndDate.Value.Date.Add(_dtpEndTime.Value.TimeOfDay);
        }

        /// <summary>
        /// Writes both end pickers under _updating so Ende_ValueChanged neither recomputes the
        /// duration nor moves the start.
        /// </summary>
        private void SetEnde(DateTime ende)
        {
            _updating = true;
            _dtpEndDate.Value = ende.Date;
            _dtpEndTime.Value = ende;
            _updating = false;
        }

        private void SetStart(DateTime start)
        {
            _updating = true;
            _dtpStartDate.Value = start.Date;
            _dtpStartTime.Value = start;
            _updating = false;
        }

        private void EnableDisableTimes()
        {
            _dtpStartTime.Enabled = !_cbGanztaegig.Checked;
            _dtpEndTime.Enabled = !_cbGanztaegig.Checked;
        }

        /// <summary>
        /// Ein verschobener Beginn verschiebt das Ende um dieselbe Zeit.
        /// </summary>
        private void Start_ValueChanged(object sender, EventArgs e)
        {
            if (_updating)
                return;
            // With a start of 10:00, an end of 11:30 and the start moved to 14:00, the end becomes
            // 15:30; the recurrence start follows the new day.
            SetEnde(GetStart().Add(_dauer));
            _fortInput.StartDate = _dtpStartDate.Value.Date;
        }

        /// <summary>
        /// Ein Ende vor dem Beginn zieht den Beginn mit; sonst ändert sich nur die Dauer.
        /// </summary>
        private void Ende_ValueChanged(object sender, EventArgs e)
        {
            if (_updating)
                return;
            // Example: start 10:00, end 11:00, duration 1 hour; moving the end to 09:00 sets the
            // start to 08:00, so the duration stays 1 hour.
            if (GetEnde() < GetStart())
            {
                SetStart(GetEnde().Subtract(_dauer));
                _fortInput.StartDate = _dtpStartDate.Value.Date;
            }
            // Recomputed in both branches, so an end moved later only lengthens the entry.
            _dauer = GetEnde() - GetStart();
        }

        private void _cbGanztaegig_CheckedChanged(object sender, EventArgs e)
        {
            // Runs before the _updating check so the time pickers follow the checkbox even while
            // the constructor sets it.
            EnableDisableTimes();
            if (_updating)
                return;
            // Ohne Uhrzeit darf das Ende nicht vor dem Beginn liegen.
            if (GetEnde() < GetStart())
                SetEnde(GetStart());
            // Switching all-day off can put the end before the start: with equal days, a start
            // time of 10:00 and an end time of 00:00, the end is set to 10:00 and the duration
            // becomes zero. The stored duration switches between whole days and an exact time
            // span.
            _dauer = GetEnde() - GetStart();
        }

        /// <summary>
        /// Die aufgeklappte Jahresansicht der Fortschreibung verdoppelt die Fensterbreite; beim
        /// Wechsel auf die andere Seite wird sie wieder zugeklappt.
        /// </summary>
        private void _tabControl_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage == _tabFortschreibung)
                _fortInput.CloseCalendar();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Cancel closes without touching the data.
            if (DialogResult == DialogResult.OK)
            {
                // An empty name cancels the close, so the dialog stays open with the general tab
                // shown and the focus in the name box.
                if (string.IsNullOrEmpty(_tbName.Text))
                {
                    MessageDialog.ShowMissingNameError(this);
                    e.Cancel = true;
                    _tabControl.SelectedTab = _tabEintrag;
                    _tbName.Focus();
                    return;
                }
                bool mitFortschreibung = _fortInput.FortschreibungsArt != FortschreibungsArt.None;
                // The check receives the entry's length in minutes: 10:00 to 11:30 gives 90, and
                // all-day entries one day apart give 1440.
                if (mitFortschreibung && !_fortInput.CheckFortschreibungsEndDate((int)(GetEnde() - GetStart()).TotalMinutes))
                {
                    MessageDialog.ShowErrorInvalidEndDate(this);
                    e.Cancel = true;
                    _tabControl.SelectedTab = _tabFortschreibung;
                    return;
                }
                _fortInput.CloseCalendar();
                // Saving happens inside OnClosing after validation, so a cancelled close never
                // writes data.
                Speichern(mitFortschreibung);
            }
            base.OnClosing(e);
        }

        private void Speichern(bool mitFortschreibung)
        {
            ZeitEintrag eintrag = NeuerEintrag();
            eintrag.Name = _tbName.Text;
            eintrag.Ort = _tbOrt.Text;
            eintrag.Details = _tbDetails.Text;
            eintrag.Start = GetStart();
            eintrag.Ende = GetEnde();
            eintrag.GanzTaegig = _cbGanztaegig.Checked;
            eintrag.Farbe = _ddlFarbe.SelectedItem as Farbe;
            eintrag.Kategorie = _ddlKategorie.SelectedItem as Kategorie;
            eintrag.Link = _ddlLink.SelectedItem as Link;
            // The indexes map back to the enums here, the reverse of the constructor's selection.
            eintrag.Prioritaet = (Prioritaet)_ddlPrioritaet.SelectedIndex;
            eintrag.Status = (Business.Status)_ddlStatus.SelectedIndex;
            eintrag.FarbeToJa = _cbFarbeToJa.Checked;

            if (mitFortschreibung)
            {
                // Reading Fortschreibung builds the series from the input control and registers
                // it in DataContainer.Fortschreibungen. CreateFortschreibung then adds every
                // entry of the series (the one on the start day keeps the ID of eintrag) to its
                // list, to the days and their colours.
                eintrag.Fortschreibung = _fortInput.Fortschreibung;
                FortData.CreateFortschreibung(eintrag, true, null);
                DataContainer.Instance.Tage.NotifyTagesDatenChanged(null);
                ListeBenachrichtigen(null);
            }
            else
            {
                // Without a recurrence, the derived class inserts the entry and the day colours of
                // its dates are updated with its colour. Only the returned days and the single
                // entry are reported.
                List<DateTime> tage = EintragEinfuegen(eintrag);
                DataOperations.ChangeTagesFarben(eintrag, null, DataOperations.GetDates(eintrag), null, eintrag.Farbe);
                DataContainer.Instance.Tage.NotifyTagesDatenChanged(tage);
                ListeBenachrichtigen(eintrag);
            }
            // Both paths end with the general data notification.
            DataContainer.Instance.NotifyDataChanged();
        }

        /// <summary>
        /// Wires both start pickers to Start_ValueChanged and both end pickers to
        /// Ende_ValueChanged, date and time alike, so a change in any of the four goes through the
        /// duration logic.
        /// </summary>
        private void InitializeComponent()
        {
            _tabControl = new TabControl();
            _tabEintrag = new TabPage();
            _tabFortschreibung = new TabPage();
            _lblName = new Label();
            _tbName = new TextBox();
            _lblOrt = new Label();
            _tbOrt = new TextBox();
            _gbZeit = new GroupBox();
            _lblStart = new Label();
            _dtpStartDate = new DateTimePicker();
            _dtpStartTime = new DateTimePicker();
            _lblEnde = new Label();
            _dtpEndDate = new DateTimePicker();
            _dtpEndTime = new DateTimePicker();
            _cbGanztaegig = new CheckBox();
            _lblFarbe = new Label();
            _ddlFarbe = new ComboBox();
            _cbFarbeToJa = new CheckBox();
            _lblKategorie = new Label();
            _ddlKategorie = new ComboBox();
            _lblLink = new Label();
            _ddlLink = new ComboBox();
            _lblPrioritaet = new Label();
            _ddlPrioritaet = new ComboBox();
            _lblStatus = new Label();
            _ddlStatus = new ComboBox();
            _lblDetails = new Label();
            _tbDetails = new TextBox();
            _fortInput = new FortschreibungsDataInput();
            _okCancelPanel = new OkCancelPanel();
            _tabControl.SuspendLayout();
            _tabEintrag.SuspendLayout();
            _tabFortschreibung.SuspendLayout();
            _gbZeit.SuspendLayout();
            SuspendLayout();
            //
            // _tabControl
            //
            _tabControl.Name = "_tabControl";
            _tabControl.Controls.Add(_tabEintrag);
            _tabControl.Controls.Add(_tabFortschreibung);
            _tabControl.Dock = DockStyle.Fill;
            _tabControl.TabIndex = 0;
            _tabControl.Deselecting += _tabControl_Deselecting;
            //
            // _tabEintrag
            //
            _tabEintrag.Name = "_tabEintrag";
            _tabEintrag.Controls.Add(_lblName);
            _tabEintrag.Controls.Add(_tbName);
            _tabEintrag.Controls.Add(_lblOrt);
            _tabEintrag.Controls.Add(_tbOrt);
            _tabEintrag.Controls.Add(_gbZeit);
            _tabEintrag.Controls.Add(_lblFarbe);
            _tabEintrag.Controls.Add(_ddlFarbe);
            _tabEintrag.Controls.Add(_cbFarbeToJa);
            _tabEintrag.Controls.Add(_lblKategorie);
            _tabEintrag.Controls.Add(_ddlKategorie);
            _tabEintrag.Controls.Add(_lblLink);
            _tabEintrag.Controls.Add(_ddlLink);
            _tabEintrag.Controls.Add(_lblPrioritaet);
            _tabEintrag.Controls.Add(_ddlPrioritaet);
            _tabEintrag.Controls.Add(_lblStatus);
            _tabEintrag.Controls.Add(_ddlStatus);
            _tabEintrag.Controls.Add(_lblDetails);
            _tabEintrag.Controls.Add(_tbDetails);
            _tabEintrag.TabIndex = 0;
            _tabEintrag.Text = "Allgemein";
            _tabEintrag.UseVisualStyleBackColor = true;
            //
            // _tabFortschreibung
            //
            _tabFortschreibung.Name = "_tabFortschreibung";
            _tabFortschreibung.Controls.Add(_fortInput);
            _tabFortschreibung.TabIndex = 1;
            _tabFortschreibung.Text = "Fortschreibung";
            _tabFortschreibung.UseVisualStyleBackColor = true;
            //
            // _lblName
            //
            _lblName.Name = "_lblName";
            _lblName.AutoSize = true;
            _lblName.Location = new System.Drawing.Point(8, 15);
            _lblName.Text = "Name";
            //
            // _tbName
            //
            _tbName.Name = "_tbName";
            _tbName.Location = new System.Drawing.Point(96, 12);
            _tbName.Size = new System.Drawing.Size(336, 20);
            _tbName.TabIndex = 0;
            //
            // _lblOrt
            //
            _lblOrt.Name = "_lblOrt";
            _lblOrt.AutoSize = true;
            _lblOrt.Location = new System.Drawing.Point(8, 43);
            _lblOrt.Text = "Ort";
            //
            // _tbOrt
            //
            _tbOrt.Name = "_tbOrt";
            _tbOrt.Location = new System.Drawing.Point(96, 40);
            _tbOrt.Size = new System.Drawing.Size(336, 20);
            _tbOrt.TabIndex = 1;
            //
            // _gbZeit
            //
            _gbZeit.Name = "_gbZeit";
            _gbZeit.Controls.Add(_lblStart);
            _gbZeit.Controls.Add(_dtpStartDate);
            _gbZeit.Controls.Add(_dtpStartTime);
            _gbZeit.Controls.Add(_lblEnde);
            _gbZeit.Controls.Add(_dtpEndDate);
            _gbZeit.Controls.Add(_dtpEndTime);
            _gbZeit.Controls.Add(_cbGanztaegig);
            _gbZeit.Location = new System.Drawing.Point(8, 66);
            _gbZeit.Size = new System.Drawing.Size(424, 78);
            _gbZeit.TabIndex = 2;
            _gbZeit.TabStop = false;
            _gbZeit.Text = "Zeit";
            //
            // _lblStart
            //
            _lblStart.Name = "_lblStart";
            _lblStart.AutoSize = true;
            _lblStart.Location = new System.Drawing.Point(10, 23);
            _lblStart.Text = "Beginn";
            //
            // _dtpStartDate
            //
            _dtpStartDate.Name = "_dtpStartDate";
            _dtpStartDate.Format = DateTimePickerFormat.Short;
            _dtpStartDate.Location = new System.Drawing.Point(88, 20);
            _dtpStartDate.Size = new System.Drawing.Size(100, 20);
            _dtpStartDate.TabIndex = 0;
            _dtpStartDate.ValueChanged += Start_ValueChanged;
            //
            // _dtpStartTime
            //
            _dtpStartTime.Name = "_dtpStartTime";
            _dtpStartTime.Format = DateTimePickerFormat.Time;
            _dtpStartTime.Location = new System.Drawing.Point(196, 20);
            _dtpStartTime.ShowUpDown = true;
            _dtpStartTime.Size = new System.Drawing.Size(84, 20);
            _dtpStartTime.TabIndex = 1;
            _dtpStartTime.ValueChanged += Start_ValueChanged;
            //
            // _lblEnde
            //
            _lblEnde.Name = "_lblEnde";
            _lblEnde.AutoSize = true;
            _lblEnde.Location = new System.Drawing.Point(10, 51);
            _lblEnde.Text = "Ende";
            //
            // _dtpEndDate
            //
            _dtpEndDate.Name = "_dtpEndDate";
            _dtpEndDate.Format = DateTimePickerFormat.Short;
            _dtpEndDate.Location = new System.Drawing.Point(88, 48);
            _dtpEndDate.Size = new System.Drawing.Size(100, 20);
            _dtpEndDate.TabIndex = 2;
            _dtpEndDate.ValueChanged += Ende_ValueChanged;
            //
            // _dtpEndTime
            //
            _dtpEndTime.Name = "_dtpEndTime";
            _dtpEndTime.Format = DateTimePickerFormat.Time;
            _dtpEndTime.Location = new System.Drawing.Point(196, 48);
            _dtpEndTime.ShowUpDown = true;
            _dtpEndTime.Size = new System.Drawing.Size(84, 20);
            _dtpEndTime.TabIndex = 3;
            _dtpEndTime.ValueChanged += Ende_ValueChanged;
            //
            // _cbGanztaegig
            //
            _cbGanztaegig.Name = "_cbGanztaegig";
            _cbGanztaegig.AutoSize = true;
            _cbGanztaegig.Location = new System.Drawing.Point(300, 22);
            _cbGanztaegig.TabIndex = 4;
            _cbGanztaegig.Text = "ganztägig";
            _cbGanztaegig.CheckedChanged += _cbGanztaegig_CheckedChanged;
            //
            // _lblFarbe
            //
            _lblFarbe.Name = "_lblFarbe";
            _lblFarbe.AutoSize = true;
            _lblFarbe.Location = new System.Drawing.Point(8, 157);
            _lblFarbe.Text = "Farbe";
            //
            // _ddlFarbe
            //
            _ddlFarbe.Name = "_ddlFarbe";
            _ddlFarbe.DropDownStyle = ComboBoxStyle.DropDownList;
            _ddlFarbe.Location = new System.Drawing.Point(96, 154);
            _ddlFarbe.Size = new System.Drawing.Size(192, 21);
            _ddlFarbe.TabIndex = 3;
            //
            // _cbFarbeToJa
            //
            _cbFarbeToJa.Name = "_cbFarbeToJa";
            _cbFarbeToJa.AutoSize = true;
            _cbFarbeToJa.Location = new System.Drawing.Point(300, 156);
            _cbFarbeToJa.TabIndex = 4;
            _cbFarbeToJa.Text = "in die Tage eintragen";
            //
            // _lblKategorie
            //
            _lblKategorie.Name = "_lblKategorie";
            _lblKategorie.AutoSize = true;
            _lblKategorie.Location = new System.Drawing.Point(8, 185);
            _lblKategorie.Text = "Kategorie";
            //
            // _ddlKategorie
            //
            _ddlKategorie.Name = "_ddlKategorie";
            _ddlKategorie.DropDownStyle = ComboBoxStyle.DropDownList;
            _ddlKategorie.Location = new System.Drawing.Point(96, 182);
            _ddlKategorie.Size = new System.Drawing.Size(192, 21);
            _ddlKategorie.TabIndex = 5;
            //
            // _lblLink
            //
            _lblLink.Name = "_lblLink";
            _lblLink.AutoSize = true;
            _lblLink.Location = new System.Drawing.Point(8, 213);
            _lblLink.Text = "Link";
            //
            // _ddlLink
            //
            _ddlLink.Name = "_ddlLink";
            _ddlLink.DropDownStyle = ComboBoxStyle.DropDownList;
            _ddlLink.Location = new System.Drawing.Point(96, 210);
            _ddlLink.Size = new System.Drawing.Size(192, 21);
            _ddlLink.TabIndex = 6;
            //
            // _lblPrioritaet
            //
            _lblPrioritaet.Name = "_lblPrioritaet";
            _lblPrioritaet.AutoSize = true;
            _lblPrioritaet.Location = new System.Drawing.Point(8, 241);
            _lblPrioritaet.Text = "Priorität";
            //
            // _ddlPrioritaet
            //
            _ddlPrioritaet.Name = "_ddlPrioritaet";
            _ddlPrioritaet.DropDownStyle = ComboBoxStyle.DropDownList;
            _ddlPrioritaet.Location = new System.Drawing.Point(96, 238);
            _ddlPrioritaet.Size = new System.Drawing.Size(112, 21);
            _ddlPrioritaet.TabIndex = 7;
            //
            // _lblStatus
            //
            _lblStatus.Name = "_lblStatus";
            _lblStatus.AutoSize = true;
            _lblStatus.Location = new System.Drawing.Point(224, 241);
            _lblStatus.Text = "Status";
            //
            // _ddlStatus
            //
            _ddlStatus.Name = "_ddlStatus";
            _ddlStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            _ddlStatus.Location = new System.Drawing.Point(296, 238);
            _ddlStatus.Size = new System.Drawing.Size(136, 21);
            _ddlStatus.TabIndex = 8;
            //
            // _lblDetails
            //
            _lblDetails.Name = "_lblDetails";
            _lblDetails.AutoSize = true;
            _lblDetails.Location = new System.Drawing.Point(8, 269);
            _lblDetails.Text = "Details";
            //
            // _tbDetails
            //
            _tbDetails.Name = "_tbDetails";
            _tbDetails.Location = new System.Drawing.Point(96, 266);
            _tbDetails.Multiline = true;
            _tbDetails.ScrollBars = ScrollBars.Vertical;
            _tbDetails.Size = new System.Drawing.Size(336, 64);
            _tbDetails.TabIndex = 9;
            //
            // _fortInput
            //
            _fortInput.Name = "_fortInput";
            _fortInput.Dock = DockStyle.Fill;
            _fortInput.TabIndex = 0;
            //
            // _okCancelPanel
            //
            _okCancelPanel.Name = "_okCancelPanel";
            _okCancelPanel.Dock = DockStyle.Bottom;
            _okCancelPanel.ShowHelpBtn = false;
            _okCancelPanel.Size = new System.Drawing.Size(449, 37);
            _okCancelPanel.TabIndex = 1;
            //
            // ZeitEintragsDialog
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            // The tab page is as wide as the recurrence control (441), which doubles the form
            // width to show its year view.
            ClientSize = new System.Drawing.Size(449, 400);
            Controls.Add(_tabControl);
            Controls.Add(_okCancelPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            _gbZeit.ResumeLayout(false);
            _gbZeit.PerformLayout();
            _tabEintrag.ResumeLayout(false);
            _tabEintrag.PerformLayout();
            _tabFortschreibung.ResumeLayout(false);
            _tabControl.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
