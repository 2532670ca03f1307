/*
 * Hosts a year calendar view above a bottom legend panel, whose two tabs hold a colour legend and
 * two day text fields, and relays between these parts and the rest of the application. Outside
 * calls for paging, printing, timers and colour choice go straight to the view, which holds that
 * state. The window itself keeps only menu check marks and panel visibility. Events from the view
 * are raised again to this window's own subscribers and pushed into the legend and text fields.
 * Legend events in turn set the view's tool, colour and day-colour value. Handlers are attached in
 * Load and removed in FormClosed, and the legend visibility is saved when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Windows;
using Zeitplaner.Business;
using Zeitplaner.Data;
using System.Drawing.Drawing2D;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Window around the JahresAnsicht control and the legend panel. It forwards paging, printing
    /// and colour settings to the view and keeps menu check marks in step with the view and the
    /// legend.
    /// </summary>
    public class JahresAnsichtsFenster : ContentForm, IAnsichtenFenster, IFarbChoiceableAnsicht
                                       , ICopyPasteAndSelectable
                                       , IHelpableForm
    {
        /// <summary>
        /// Static, so all windows of this class share one logger, named after this type.
        /// </summary>
        protected static readonly log4net.ILog __logger = log4net.LogManager.GetLogger(typeof(JahresAnsichtsFenster));

        /// <summary>
        /// Raised from the view's DateSpanChanged handler, with the view as sender rather than this
        /// window.
        /// </summary>
        public event EventHandler<DateSpanEventArgs> DateSpanChanged;
        /// <summary>
        /// Raised from the view's MouseDateChanged handler before the two text fields move to the
        /// new date.
        /// </summary>
        public event EventHandler<DateEventArgs> MouseDateChanged;
        /// <summary>
        /// Raised again unchanged, with the view's sender and arguments, whenever the view asks for
        /// another view to be opened.
        /// </summary>
        public event EventHandler<AnsichtEventArgs> OpenAnsicht;
        /// <summary>
        /// Raised only from the Escape key handler, with this window as sender and empty arguments.
        /// </summary>
        public event EventHandler CloseAnsicht;
        public event EventHandler FarbAnsichtChanged;
        /// <summary>
        /// The null check skips raising when nobody has subscribed. The sender is this window and
        /// the arguments are empty.
        /// </summary>
        private void NotifyFarbAnsichtChanged()
        {
            if(FarbAnsichtChanged != null) FarbAnsichtChanged(this, EventArgs.Empty);
        }
        /// <summary>
        /// A fixed relative help key, the same for every instance.
        /// </summary>
        public string HelpPath
        {
            get
            {
                return "ansichten/ja";
            }
        }
        /// <summary>
        /// Hands out the tool strip, which is created hidden. Its five buttons share click handlers
        /// with the Farbwerkzeug menu items, so they pass through the same edit check and
        /// check-mark updates.
        /// </summary>
        public ToolStrip ToolStrip
        {
            get
            {
                return toolStrip1;
            }
        }

        /// <summary>
        /// Keeps the menu check marks in line with the new value but does not raise
        /// FarbAnsichtChanged. Only the three menu click handlers raise it.
        /// </summary>
        public FarbAnsichtsArt JahresAnsichtsArt
        {
            // Read straight from the view; the window keeps no copy of its own.
            get { return _jahresAnsicht.FarbAnsichtsArt; }
            set
            {
                _jahresAnsicht.FarbAnsichtsArt = value;
                CheckFarbChoiceMenuItem(value);
            }
        }
        /// <summary>
        /// This property and the four after it store nothing in the window. They read and write the
        /// view directly, so the view is the only place these print and day-colour settings live.
        /// </summary>
        public bool PrintLegend
        {
            get { return _jahresAnsicht.PrintLegend; }
            set { _jahresAnsicht.PrintLegend = value; }
        }
        public bool PrintBackgroundColors
        {
            get { return _jahresAnsicht.PrintBackgroundColors; }
            set { _jahresAnsicht.PrintBackgroundColors = value; }
        }
        /// <summary>
        /// Also set from the legend's SelectedTagesfarbenValueChanged handler, which goes through
        /// this setter to reach the view.
        /// </summary>
        public TagesfarbenValue TagesfarbenValue
        {
            get { return _jahresAnsicht.TagesfarbenValue; }
            set { _jahresAnsicht.TagesfarbenValue = value; }
        }
        public bool PrintHeader
        {
            get { return _jahresAnsicht.PrintHeader; }
            set { _jahresAnsicht.PrintHeader = value; }
        }
        public string PrintHeaderText
        {
            get { return _jahresAnsicht.PrintHeaderText; }
            set { _jahresAnsicht.PrintHeaderText = value; }
        }
        /// <summary>
        /// Container for non-control components created in InitializeComponent; Dispose releases it
        /// when disposing is true.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Only the menu check mark is set here; _jahresAnsicht.MausZeiger is not touched.
        /// </summary>
        public JahresAnsichtsFenster(bool showMaximized)
        {
            // Must run first, because every control field used below is null until it has run.
            InitializeComponent();
            if (showMaximized)
            {
                // Set before the form is shown, so the window opens maximized instead of resizing
                // later.
                WindowState = FormWindowState.Maximized;
            }
            mauszeigerToolStripMenuItem.Checked = true;
        }
        /// <summary>
        /// The parameterless form opens maximized.
        /// </summary>
        public JahresAnsichtsFenster()
            : this(true)
        {
        }
        /// <summary>
        /// Every handler attached here is detached again in the FormClosed handler; both lists must
        /// stay in step. Otherwise the view, the legend or Helper.OptionsChanged keep calling into
        /// a closed window.
        /// </summary>
        private void AnsichtJahr_Load(object sender, EventArgs e)
        {
            // Runs here once and again on every Helper.OptionsChanged. It only touches colour
            // flags, so the property settings that follow do not overwrite it.
            SetOptions();
            // The left field gets the long date format and today text, and leaves out tasks,
            // starting at the current date.
            _terminTextField.LongDateFormat = true;
            _terminTextField.ShowAufgaben = false;
            _terminTextField.ShowTodayText = true;
            _terminTextField.Date = DateTime.Now;
            // The right field shows only tasks: the date, appointments and every kind of special
            // day are switched off.
            _aufgabenTextField.ShowDate = false;
            _aufgabenTextField.ShowTermine = false;
            _aufgabenTextField.ShowColorNames = false;
            _aufgabenTextField.ShowHolidays = false;
            _aufgabenTextField.ShowFerien = false;
            _aufgabenTextField.ShowBirthDays = false;
            _aufgabenTextField.ShowNameDays = false;
            _aufgabenTextField.ShowDeathDays = false;
            _aufgabenTextField.ShowAnniversaries = false;
            _aufgabenTextField.ShowTagesinfo = false;
            // Both fields show today until the first mouse date change from the view moves them.
            _aufgabenTextField.Date = DateTime.Now;
            // The stored setting is cast straight to YearDayOrder. An int outside the enum's
            // members passes through unchecked.
            _jahresAnsicht.DayOrder = (YearDayOrder)Properties.Settings.Default.KalDayOrder;
            // These nine subscriptions are matched one for one by the removals in FormClosed.
            _jahresAnsicht.DateSpanChanged += _jahresAnsicht_DateSpanChanged;
            _jahresAnsicht.MouseDateChanged += _jahresAnsicht_DateChanged;
            _jahresAnsicht.OpenAnsicht += _jahresAnsicht_OpenAnsicht;
            _jahresAnsicht.AnsichtsArtChanged += _jahresAnsicht_AnsichtsArtChanged;
            _farbLegende.SelectedFarbToolChanged += _legendeJahresAnsicht_FarbToolChanged;
            _farbLegende.SelectedFarbeChanged += _legendeJahresAnsicht_FarbeChanged;
            _farbLegende.OnMouseEnterFarbField += _legendeJahresAnsicht_OnMouseEnterFarbField;
            _farbLegende.OnMouseExitFarbField += _legendeJahresAnsicht_OnMouseExitFarbField;
            _farbLegende.SelectedTagesfarbenValueChanged += _farbLegende_SelectedTagesfarbenValueChanged;

            Helper.OptionsChanged += Helper_OptionsChanged;
            // The closing handlers are attached in Load, so settings are saved only for a window
            // whose Load has run.
            FormClosed += JahresAnsichtsFenster_FormClosed;
            FormClosing += JahresAnsichtsFenster_FormClosing;
            // LegendShowColors true opens tab 0, the colour legend. Otherwise tab 1 opens, with
            // the appointment and task fields.
            if (Properties.Settings.Default.LegendShowColors) tabControl1.SelectedIndex = 0;
            else tabControl1.SelectedIndex = 1;
            // Runs after the text fields are set up, so the localized start text and window title
            // replace the built-in "Jahresansicht" and empty start text.
            Localize();
            // Wheel events that reach the form go to the view; see the handler below.
            MouseWheel += JahresAnsichtsFenster_MouseWheel;
            // Lines the three colour check marks up with whatever colour mode the view already
            // has, since no menu click has happened yet.
            CheckFarbChoiceMenuItem(_jahresAnsicht.FarbAnsichtsArt);
            // The item for deleting colours within a period is shown only when
            // DataContainer.Instance.VersionInfo is 3 or more.
            farbenImZeitraumLöschenToolStripMenuItem.Visible = DataContainer.Instance.VersionInfo >= 3;
            // Panel visibility and the menu check mark come from the same setting. The click
            // handler toggles each of them separately, so they only stay equal if both start
            // equal.
            _panelLegend.Visible = Properties.Settings.Default.MainMenuViewFarblegende;
            farblegendeToolStripMenuItem.Checked = Properties.Settings.Default.MainMenuViewFarblegende;
        }
        /// <summary>
        /// Only the check mark is saved, not _panelLegend.Visible. Every path that hides or shows
        /// the panel must therefore update the check mark too.
        /// </summary>
        private void JahresAnsichtsFenster_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The check mark is written to the settings first, then the settings are saved as a
            // whole.
            Properties.Settings.Default.MainMenuViewFarblegende = farblegendeToolStripMenuItem.Checked;
            SettingsHelper.SaveSettingsSafe();
        }
        private void JahresAnsichtsFenster_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Detaching here keeps Helper.OptionsChanged and the child controls from calling
            // SetOptions or the forwarding handlers on a closed window.
            Helper.OptionsChanged -= Helper_OptionsChanged;
            _jahresAnsicht.DateSpanChanged -= _jahresAnsicht_DateSpanChanged;
            _jahresAnsicht.MouseDateChanged -= _jahresAnsicht_DateChanged;
            _jahresAnsicht.OpenAnsicht -= _jahresAnsicht_OpenAnsicht;
            _jahresAnsicht.AnsichtsArtChanged -= _jahresAnsicht_AnsichtsArtChanged;
            _farbLegende.SelectedFarbToolChanged -= _legendeJahresAnsicht_FarbToolChanged;
            _farbLegende.SelectedFarbeChanged -= _legendeJahresAnsicht_FarbeChanged;
            _farbLegende.OnMouseEnterFarbField -= _legendeJahresAnsicht_OnMouseEnterFarbField;
            _farbLegende.OnMouseExitFarbField -= _legendeJahresAnsicht_OnMouseExitFarbField;
            _farbLegende.SelectedTagesfarbenValueChanged -= _farbLegende_SelectedTagesfarbenValueChanged;
        }
        /// <summary>
        /// Leaving a legend colour field stops the highlight by setting null. Entering one sets the
        /// colour to blink in the view.
        /// </summary>
        private void _legendeJahresAnsicht_OnMouseExitFarbField(object sender, EventArgs e)
        {
            // Sets null to end the highlight.
            _jahresAnsicht.BlinkingFarbe = null;
        }

        private void _legendeJahresAnsicht_OnMouseEnterFarbField(object sender, BaseItemEventArgs<Farbe> e)
        {
            // The colour of the entered field becomes the colour that blinks in the view.
            _jahresAnsicht.BlinkingFarbe = e.Item;
        }

        /// <summary>
        /// A change that starts inside the view updates the legend and the menu but raises no
        /// FarbAnsichtChanged.
        /// </summary>
        private void _jahresAnsicht_AnsichtsArtChanged(object sender, AnsichtsArtEventArgs e)
        {
            // The legend is told first, then the menu check marks follow the same value.
            _farbLegende.UpdateAnsichtsArt(e.JahresAnsichtsArt);
            CheckFarbChoiceMenuItem(e.JahresAnsichtsArt);
        }
        /// <summary>
        /// Wheel events that reach the form are passed to the view with the form as sender.
        /// </summary>
        private void JahresAnsichtsFenster_MouseWheel(object sender, MouseEventArgs e)
        {
            // The form's own sender is passed on, not the view.
            _jahresAnsicht.JahresansichtMouseWheel(sender, e);
        }
        void Helper_OptionsChanged(object sender, EventArgs e)
        {
            // Settings are read again from Properties.Settings each time options change.
            SetOptions();
        }
        /// <summary>
        /// Each setting can only switch colours off. When a setting is false, the fields keep
        /// whatever state they already have, which is the designer's true or an earlier false.
        /// </summary>
        private void SetOptions()
        {
            // Both flags are read fresh from the stored settings on each call.
            bool withoutBackgroundColors = Properties.Settings.Default.LegendTextboxesWithoutColors;
            bool withoutBorderColors = Properties.Settings.Default.LegendTextboxesWithoutBorderColors;

            if (withoutBackgroundColors)
            {
                _terminTextField.ShowBackColor = false;
                _terminTextField.ShowDataColors = false;
                _aufgabenTextField.ShowBackColor = false;
                _aufgabenTextField.ShowDataColors = false;
            }
            if (withoutBorderColors)
            {
                _terminTextField.ShowWeekDayBackColor = false;
                _terminTextField.ShowCurrentDay = false;
                _aufgabenTextField.ShowWeekDayBackColor = false;
                _aufgabenTextField.ShowCurrentDay = false;
            }
        }
        /// <summary>
        /// Sets the window title and the appointment field's start text from the localized resource
        /// strings.
        /// </summary>
        private void Localize()
        {
            Text = strings.JahresansichtWindow_Header;
            _terminTextField.StartText = strings.JahresAnsichtWindow_TerminTextFieldStartText;
        }
        private void _jahresAnsicht_OpenAnsicht(object sender, AnsichtEventArgs e)
        {
            // The view's sender and arguments are passed on unchanged.
            if (OpenAnsicht != null) OpenAnsicht(sender, e);
        }
        private void _legendeJahresAnsicht_FarbeChanged(object sender, BaseItemEventArgs<Farbe> e)
        {
            // The colour picked in the legend becomes the view's selected colour.
            _jahresAnsicht.SelectedFarbe = e.Item;
        }
        void _farbLegende_SelectedTagesfarbenValueChanged(object sender, BaseItemEventArgs<TagesfarbenValue> e)
        {
            // Goes through this window's property so the value reaches the view.
            TagesfarbenValue = e.Item;
        }
        /// <summary>
        /// Clears all five tool check marks, then checks the one for the new tool. A FarbTool
        /// without a matching item leaves none checked.
        /// </summary>
        private void _legendeJahresAnsicht_FarbToolChanged(object sender, FarbToolEventArgs e)
        {
            // The tool is set on the view before the check marks. The legend is not called back
            // here, because the change came from the legend, and no edit permission check runs on
            // this path.
            _jahresAnsicht.MausZeiger = e.FarbTool;
            mauszeigerToolStripMenuItem.Checked = false;
            farbeHinzufügenToolStripMenuItem.Checked = false;
            neueFarbeToolStripMenuItem.Checked = false;
            farbeLöschenToolStripMenuItem.Checked = false;
            alleFarbenLöschenToolStripMenuItem.Checked = false;
            // For example, FarbTool.FarbePlus clears all five marks and then checks only
            // farbeHinzufügenToolStripMenuItem.
            if (e.FarbTool == FarbTool.Zeiger) mauszeigerToolStripMenuItem.Checked = true;
            else if (e.FarbTool == FarbTool.FarbeNeu) neueFarbeToolStripMenuItem.Checked = true;
            else if (e.FarbTool == FarbTool.FarbePlus) farbeHinzufügenToolStripMenuItem.Checked = true;
            else if (e.FarbTool == FarbTool.FarbeMinus) farbeLöschenToolStripMenuItem.Checked = true;
            else if (e.FarbTool == FarbTool.AlleFarbenLoeschen) alleFarbenLöschenToolStripMenuItem.Checked = true;
        }

        /// <summary>
        /// Forwards with the view as sender, not this window, then moves both text fields to the
        /// date under the mouse.
        /// </summary>
        private void _jahresAnsicht_DateChanged(object sender, DateEventArgs e)
        {
            // Subscribers are notified before the text fields change date.
            if (MouseDateChanged != null) MouseDateChanged(sender, e);
            _terminTextField.Date = e.Date;
            _aufgabenTextField.Date = e.Date;
        }
        /// <summary>
        /// Forwards with the view as sender, then limits the legend to the new date span.
        /// </summary>
        private void _jahresAnsicht_DateSpanChanged(object sender, DateSpanEventArgs e)
        {
            // Subscribers first, then the legend is given the new start and end.
            if (DateSpanChanged != null) DateSpanChanged(sender, e);
            _farbLegende.UpdateDateSpan(e.Start, e.Ende);
        }
        /// <summary>
        /// The diff is passed on unchanged; the month menu items use +1 for forward and -1 for
        /// back.
        /// </summary>
        public void Blaettern(int diff)
        {
            _jahresAnsicht.Blaettern(diff);
        }
        /// <summary>
        /// Forward and backward paging, like the Max variants below, add no logic of their own
        /// here.
        /// </summary>
        public void VorwaertsBlaettern()
        {
            _jahresAnsicht.VorwaertsBlaettern();
        }
        public void RueckwaertsBlaettern()
        {
            _jahresAnsicht.RueckwaertsBlaettern();
        }
        /// <summary>
        /// Minus and Plus change how many months are shown, not which months.
        /// </summary>
        public void AnsichtMinus()
        {
            _jahresAnsicht.EinenMonatWeniger();
        }
        public void AnsichtPlus()
        {
            _jahresAnsicht.EinenMonatMehr();
        }
        /// <summary>
        /// Printing is done entirely by the view with the given document.
        /// </summary>
        public void Drucken(PrintDocument document)
        {
            _jahresAnsicht.Drucken(document);
        }
        /// <summary>
        /// Returns the view's page handler; this window adds no drawing of its own.
        /// </summary>
        public System.Drawing.Printing.PrintPageEventHandler DruckVorschau(PrintDocument document)
        {
            return _jahresAnsicht.DruckVorschau(document);
        }
        /// <summary>
        /// Sender and arguments are passed through to the view's refresh.
        /// </summary>
        public void AnsichtAktualisieren(object sender, EventArgs e)
        {
            _jahresAnsicht.AnsichtAktualisieren(sender, e);
        }
        public void MaxVorwaertsBlaettern()
        {
            _jahresAnsicht.MaxVorwaertsBlaettern();
        }
        public void MaxRueckwaertsBlaettern()
        {
            _jahresAnsicht.MaxRueckwaertsBlaettern();
        }
        /// <summary>
        /// Shows the current year through the view.
        /// </summary>
        public void ShowNow()
        {
            _jahresAnsicht.ShowCurrentYear();
        }

        /// <summary>
        /// The answer comes from the view alone; the window adds no condition of its own.
        /// </summary>
        public bool CheckForClosing()
        {
            return _jahresAnsicht.CheckForClosing();
        }

        /// <summary>
        /// Stops the blinking timer of the view, the only timer this window controls.
        /// </summary>
        public void StopAnyTimer()
        {
            _jahresAnsicht.StopBlinkingTimer();
        }
        /// <summary>
        /// The counterpart of StopAnyTimer, restarting the view's blinking timer.
        /// </summary>
        public void RestartTimer()
        {
            _jahresAnsicht.RestartBlinkingTimer();
        }
        /// <summary>
        /// The year changes only when the dialog returns OK. The dialog is disposed after either
        /// answer.
        /// </summary>
        private void geheZuJahrToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog opens on the year the view currently shows, with null as second argument.
            GeheZuJahrFenster f = new GeheZuJahrFenster(_jahresAnsicht.Anzeigejahr, null);
            if (f.ShowDialog() == DialogResult.OK)
            {
                _jahresAnsicht.Anzeigejahr = f.Jahr;
            }
            f.Dispose();
        }
        /// <summary>
        /// Menu choice of the displayed colours: set the view, move the check mark, then tell
        /// listeners.
        /// </summary>
        private void manuellHinzugefügteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ManuelleFarben is set on the view, the matching item is checked, and then
            // FarbAnsichtChanged is raised.
            _jahresAnsicht.FarbAnsichtsArt = FarbAnsichtsArt.ManuelleFarben;
            CheckFarbChoiceMenuItem(FarbAnsichtsArt.ManuelleFarben);
            NotifyFarbAnsichtChanged();
        }
        /// <summary>
        /// farbenDToolStripMenuItem stands for TerminFarben.
        /// </summary>
        private void farbenDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _jahresAnsicht.FarbAnsichtsArt = FarbAnsichtsArt.TerminFarben;
            CheckFarbChoiceMenuItem(FarbAnsichtsArt.TerminFarben);
            NotifyFarbAnsichtChanged();
        }
        private void farbenDerAufgabenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _jahresAnsicht.FarbAnsichtsArt = FarbAnsichtsArt.AufgabenFarben;
            CheckFarbChoiceMenuItem(FarbAnsichtsArt.AufgabenFarben);
            NotifyFarbAnsichtChanged();
        }
        /// <summary>
        /// Also wired to toolStripButton1. Order: the view gets the tool, then the check marks,
        /// then the legend is told.
        /// </summary>
        private void mauszeigerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _jahresAnsicht.MausZeiger = FarbTool.Zeiger;
            SetMenuItemChecked(mauszeigerToolStripMenuItem);
            _farbLegende.SetFarbTool(FarbTool.Zeiger);
        }
        /// <summary>
        /// The editing tools switch only when CanEditCurrentFile allows it. When refused, the
        /// current tool, the legend and the check marks stay unchanged. The pointer tool has no
        /// such check.
        /// </summary>
        private void farbeHinzufügenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A refused check returns without touching the view, legend or check marks. The same
            // guard is repeated in the next three handlers, each also used by a tool strip button.
            if (CurrentZplFileUser.CanEditCurrentFile(this))
            {
            _jahresAnsicht.MausZeiger = FarbTool.FarbePlus;
            SetMenuItemChecked(farbeHinzufügenToolStripMenuItem);
            _farbLegende.SetFarbTool(FarbTool.FarbePlus);
            }
        }
        private void farbeLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentZplFileUser.CanEditCurrentFile(this))
            {
            _jahresAnsicht.MausZeiger = FarbTool.FarbeMinus;
            SetMenuItemChecked(farbeLöschenToolStripMenuItem);
            _farbLegende.SetFarbTool(FarbTool.FarbeMinus);
            }
        }
        private void neueFarbeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentZplFileUser.CanEditCurrentFile(this))
            {
            _jahresAnsicht.MausZeiger = FarbTool.FarbeNeu;
            SetMenuItemChecked(neueFarbeToolStripMenuItem);
            _farbLegende.SetFarbTool(FarbTool.FarbeNeu);
            }
        }
        private void alleFarbenLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentZplFileUser.CanEditCurrentFile(this))
            {
            _jahresAnsicht.MausZeiger = FarbTool.AlleFarbenLoeschen;
            SetMenuItemChecked(alleFarbenLöschenToolStripMenuItem);
            _farbLegende.SetFarbTool(FarbTool.AlleFarbenLoeschen);
            }
        }
        /// <summary>
        /// Keeps the five tool items mutually exclusive. The item passed in is checked last, so it
        /// is always the one left on.
        /// </summary>
        private void SetMenuItemChecked(ToolStripMenuItem item)
        {
            // Same five items and same clearing order as in the legend's tool handler.
            mauszeigerToolStripMenuItem.Checked = false;
            farbeHinzufügenToolStripMenuItem.Checked = false;
            neueFarbeToolStripMenuItem.Checked = false;
            farbeLöschenToolStripMenuItem.Checked = false;
            alleFarbenLöschenToolStripMenuItem.Checked = false;
            item.Checked = true;
        }
        /// <summary>
        /// A FarbAnsichtsArt other than the three listed leaves all three items unchecked.
        /// </summary>
        private void CheckFarbChoiceMenuItem(FarbAnsichtsArt farbAnsichtsArt)
        {
            // All three are cleared first, so at most one stays checked. For example, TerminFarben
            // ends with only farbenDToolStripMenuItem checked.
            manuellHinzugefügteToolStripMenuItem.Checked = false;
            farbenDToolStripMenuItem.Checked = false;
            farbenDerAufgabenToolStripMenuItem.Checked = false;
            if (farbAnsichtsArt == FarbAnsichtsArt.ManuelleFarben) manuellHinzugefügteToolStripMenuItem.Checked = true;
            else if (farbAnsichtsArt == FarbAnsichtsArt.TerminFarben) farbenDToolStripMenuItem.Checked = true;
            else if (farbAnsichtsArt == FarbAnsichtsArt.AufgabenFarben) farbenDerAufgabenToolStripMenuItem.Checked = true;
        }
        /// <summary>
        /// Same call as AnsichtPlus; this item shows one more month.
        /// </summary>
        private void einenMonatMehrToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _jahresAnsicht.EinenMonatMehr();
        }

        /// <summary>
        /// Same call as AnsichtMinus; this item shows one month fewer.
        /// </summary>
        private void einenMonatWenigerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _jahresAnsicht.EinenMonatWeniger();
        }
        /// <summary>
        /// Moves one year forward.
        /// </summary>
        private void xToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _jahresAnsicht.Anzeigejahr += 1;
        }
        /// <summary>
        /// Moves one year back by lowering Anzeigejahr by one.
        /// </summary>
        private void vorherigesJahrToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            _jahresAnsicht.Anzeigejahr -= 1;
        }
        /// <summary>
        /// Jumps to the year of the local clock.
        /// </summary>
        private void aktuellesJahrToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _jahresAnsicht.Anzeigejahr = DateTime.Now.Year;
        }
        /// <summary>
        /// Month paging goes through Blaettern(±1), while the year items set Anzeigejahr directly.
        /// </summary>
        private void nächsterMonatToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // One month forward; the previous-month item below passes -1.
            _jahresAnsicht.Blaettern(1);
        }
        private void vorherigerMonatToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            _jahresAnsicht.Blaettern(-1);
        }
        private void farblegendeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both values are flipped on their own, not copied from each other.
            _panelLegend.Visible = !_panelLegend.Visible;
            farblegendeToolStripMenuItem.Checked = !farblegendeToolStripMenuItem.Checked;
        }
        #region interface IHiddableForm
        /// <summary>
        /// Hides the panel and clears the check mark together, so the saved setting matches.
        /// </summary>
        public void HideLegend()
        {
            _panelLegend.Visible = false;
            farblegendeToolStripMenuItem.Checked = false;
        }
        #endregion

        #region ICopyPasteAndSelectable Members

        /// <summary>
        /// Acts only on the Termine tab and only on the text field that has focus. In every other
        /// case nothing happens.
        /// </summary>
        public void Copy()
        {
            // Tab index 1 is the Termine tab holding the two text fields.
            if (tabControl1.SelectedIndex == 1)
            {
                if (_terminTextField.HasFocus()) _terminTextField.Copy();
                else if (_aufgabenTextField.HasFocus()) _aufgabenTextField.Copy();
            }
        }

        public void Paste()
        {
            
        }

        public void Cut()
        {
            if (tabControl1.SelectedIndex == 1)
            {
                if (_terminTextField.HasFocus()) _terminTextField.Copy();
                else if (_aufgabenTextField.HasFocus()) _aufgabenTextField.Copy();
            }
        }

        public void Delete()
        {
        }

        /// <summary>
        /// Same rule as Copy: only the Termine tab and only the focused text field.
        /// </summary>
        public void SelectAll()
        {
            // The appointment field takes precedence when it reports focus.
            if (tabControl1.SelectedIndex == 1)
            {
                if (_terminTextField.HasFocus()) _terminTextField.SelectAll();
                else if (_aufgabenTextField.HasFocus()) _aufgabenTextField.SelectAll();
            }
        }

        public void Undo()
        {
        }

        public void Redo()
        {
        }

        #endregion

        #region interface IFarbChoiceableAnsicht

        /// <summary>
        /// KeyPreview is on, so Escape reaches this handler even when a child control has focus.
        /// The window does not close itself; it only raises CloseAnsicht.
        /// </summary>
        private void JahresAnsichtsFenster_KeyDown(object sender, KeyEventArgs e)
        {
            // Other keys fall through without any action.
            if (e.KeyCode == Keys.Escape)
            {
                if (CloseAnsicht != null)
                {
                    CloseAnsicht(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Like the JahresAnsichtsArt setter, this updates the view and the check marks without
        /// raising FarbAnsichtChanged.
        /// </summary>
        public void ChangeFarbwahl(FarbAnsichtsArt farbAnsichtsArt)
        {
            // The view is set first, then the three check marks follow.
            _jahresAnsicht.FarbAnsichtsArt = farbAnsichtsArt;
            CheckFarbChoiceMenuItem(farbAnsichtsArt);
        }
        /// <summary>
        /// The same value the JahresAnsichtsArt getter returns, read from the view.
        /// </summary>
        public FarbAnsichtsArt CurrentFarbwahl
        {
            get { return _jahresAnsicht.FarbAnsichtsArt; }
        }
        #endregion

        private void farbenImZeitraumLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog opens modal with this window as owner, and its result is not read; any
            // deletion is left to the dialog.
            DeleteFarbenInJADialog deleteDialog = new DeleteFarbenInJADialog();
            deleteDialog.ShowDialog(this);
        }

        private void tagesfarbenDefinierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Modal with this window as owner; the result is not read here.
            TagesFarbenValuesDialog dialog = new TagesFarbenValuesDialog();
            dialog.ShowDialog(this);
        }

        /// <summary>
        /// components holds only container-created parts. Child controls are disposed by the base
        /// class through Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of Controls.Add matters for docking: controls added later are docked first, so
        /// _panelLegend (Bottom) claims its strip before _jahresAnsicht (Fill) takes the rest.
        /// Swapping those two Add calls would let the year view cover the legend. menuStrip1 and
        /// toolStrip1 are created hidden; the Farbwerkzeug menu carries MergeAction.Insert at
        /// MergeIndex 4, and the Ansicht menu is MatchOnly, so its items are added to an existing
        /// Ansicht menu when merged. Tab 0 is "Farben" and tab 1 is "Termine"; the Load handler and
        /// Copy/SelectAll rely on these indices.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._panelLegend = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this._farbLegende = new FarbLegende();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._terminTextField = new DayRichTextField();
            this._aufgabenTextField = new DayRichTextField();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.farbenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mauszeigerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.neueFarbeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.farbeHinzufügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.farbeLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alleFarbenLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.farbenImZeitraumLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.tagesfarbenDefinierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ansichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.farblegendeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.blätteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vorherigesJahrToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.vorherigerMonatToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aktuellesJahrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nächsterMonatToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.xToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.geheZuJahrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.anzahlMonateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einenMonatMehrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einenMonatWenigerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.angezeigteFarbenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manuellHinzugefügteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.farbenDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.farbenDerAufgabenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this._jahresAnsicht = new JahresAnsicht();
            this._panelLegend.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelLegend
            // 
            this._panelLegend.Controls.Add(this.tabControl1);
            this._panelLegend.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._panelLegend.Location = new System.Drawing.Point(0, 312);
            this._panelLegend.Name = "_panelLegend";
            this._panelLegend.Size = new System.Drawing.Size(618, 143);
            this._panelLegend.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tabControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                                    | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(0, 1);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(618, 143);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this._farbLegende);
            this.tabPage1.Location = new System.Drawing.Point(23, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(591, 135);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Farben";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // _farbLegende
            // 
            this._farbLegende.Dock = System.Windows.Forms.DockStyle.Fill;
            this._farbLegende.Location = new System.Drawing.Point(3, 3);
            this._farbLegende.Margin = new System.Windows.Forms.Padding(0);
            this._farbLegende.Name = "_farbLegende";
            this._farbLegende.Size = new System.Drawing.Size(585, 129);
            this._farbLegende.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tableLayoutPanel1);
            this.tabPage2.Location = new System.Drawing.Point(23, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(591, 135);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Termine";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this._terminTextField, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._aufgabenTextField, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 129F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(585, 129);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // _terminTextField
            // 
            this._terminTextField.BackColor = System.Drawing.SystemColors.Control;
            this._terminTextField.Dock = System.Windows.Forms.DockStyle.Fill;
            this._terminTextField.FontColor = System.Drawing.Color.Black;
            this._terminTextField.Location = new System.Drawing.Point(0, 0);
            this._terminTextField.LongDateFormat = false;
            this._terminTextField.Margin = new System.Windows.Forms.Padding(0);
            this._terminTextField.Name = "_terminTextField";
            this._terminTextField.ShowAnniversaries = true;
            this._terminTextField.ShowAufgaben = true;
            this._terminTextField.ShowAufgabenHeaderAlways = true;
            this._terminTextField.ShowBackColor = true;
            this._terminTextField.ShowBirthDays = true;
            this._terminTextField.ShowColorNames = true;
            this._terminTextField.ShowCurrentDay = true;
            this._terminTextField.ShowDataColors = true;
            this._terminTextField.ShowDate = true;
            this._terminTextField.ShowDeathDays = true;
            this._terminTextField.ShowFerien = true;
            this._terminTextField.ShowHolidays = true;
            this._terminTextField.ShowNameDays = true;
            this._terminTextField.ShowTagesinfo = true;
            this._terminTextField.ShowTermine = true;
            this._terminTextField.ShowTodayText = false;
            this._terminTextField.ShowWeekDayBackColor = true;
            this._terminTextField.Size = new System.Drawing.Size(292, 129);
            this._terminTextField.StartText = "";
            this._terminTextField.TabIndex = 0;
            // 
            // _aufgabenTextField
            // 
            this._aufgabenTextField.BackColor = System.Drawing.SystemColors.Control;
            this._aufgabenTextField.Dock = System.Windows.Forms.DockStyle.Fill;
            this._aufgabenTextField.FontColor = System.Drawing.Color.Black;
            this._aufgabenTextField.Location = new System.Drawing.Point(292, 0);
            this._aufgabenTextField.LongDateFormat = false;
            this._aufgabenTextField.Margin = new System.Windows.Forms.Padding(0);
            this._aufgabenTextField.Name = "_aufgabenTextField";
            this._aufgabenTextField.ShowAnniversaries = true;
            this._aufgabenTextField.ShowAufgaben = true;
            this._aufgabenTextField.ShowAufgabenHeaderAlways = true;
            this._aufgabenTextField.ShowBackColor = true;
            this._aufgabenTextField.ShowBirthDays = true;
            this._aufgabenTextField.ShowColorNames = true;
            this._aufgabenTextField.ShowCurrentDay = true;
            this._aufgabenTextField.ShowDataColors = true;
            this._aufgabenTextField.ShowDate = true;
            this._aufgabenTextField.ShowDeathDays = true;
            this._aufgabenTextField.ShowFerien = true;
            this._aufgabenTextField.ShowHolidays = true;
            this._aufgabenTextField.ShowNameDays = true;
            this._aufgabenTextField.ShowTagesinfo = true;
            this._aufgabenTextField.ShowTermine = true;
            this._aufgabenTextField.ShowTodayText = false;
            this._aufgabenTextField.ShowWeekDayBackColor = true;
            this._aufgabenTextField.Size = new System.Drawing.Size(293, 129);
            this._aufgabenTextField.StartText = "";
            this._aufgabenTextField.TabIndex = 1;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.farbenToolStripMenuItem,
            this.ansichtToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(618, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // farbenToolStripMenuItem
            // 
            this.farbenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mauszeigerToolStripMenuItem,
            this.neueFarbeToolStripMenuItem,
            this.farbeHinzufügenToolStripMenuItem,
            this.farbeLöschenToolStripMenuItem,
            this.alleFarbenLöschenToolStripMenuItem,
            this.toolStripMenuItem1,
            this.farbenImZeitraumLöschenToolStripMenuItem,
            this.toolStripMenuItem5,
            this.tagesfarbenDefinierenToolStripMenuItem});
            this.farbenToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.farbenToolStripMenuItem.MergeIndex = 4;
            this.farbenToolStripMenuItem.Name = "farbenToolStripMenuItem";
            this.farbenToolStripMenuItem.Size = new System.Drawing.Size(92, 20);
            this.farbenToolStripMenuItem.Text = "Farb&werkzeug";
            // 
            // mauszeigerToolStripMenuItem
            // 
            this.mauszeigerToolStripMenuItem.Image = Properties.Resources.zeiger;
            this.mauszeigerToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mauszeigerToolStripMenuItem.Name = "mauszeigerToolStripMenuItem";
            this.mauszeigerToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.mauszeigerToolStripMenuItem.Text = "&Mauszeiger";
            this.mauszeigerToolStripMenuItem.Click += new System.EventHandler(this.mauszeigerToolStripMenuItem_Click);
            // 
            // neueFarbeToolStripMenuItem
            // 
            this.neueFarbeToolStripMenuItem.Image = Properties.Resources.neu;
            this.neueFarbeToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.neueFarbeToolStripMenuItem.Name = "neueFarbeToolStripMenuItem";
            this.neueFarbeToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.neueFarbeToolStripMenuItem.Text = "&Neue Farbe";
            this.neueFarbeToolStripMenuItem.Click += new System.EventHandler(this.neueFarbeToolStripMenuItem_Click);
            // 
            // farbeHinzufügenToolStripMenuItem
            // 
            this.farbeHinzufügenToolStripMenuItem.Image = Properties.Resources.plus;
            this.farbeHinzufügenToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.farbeHinzufügenToolStripMenuItem.Name = "farbeHinzufügenToolStripMenuItem";
            this.farbeHinzufügenToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.farbeHinzufügenToolStripMenuItem.Text = "&Farbe hinzufügen";
            this.farbeHinzufügenToolStripMenuItem.Click += new System.EventHandler(this.farbeHinzufügenToolStripMenuItem_Click);
            // 
            // farbeLöschenToolStripMenuItem
            // 
            this.farbeLöschenToolStripMenuItem.Image = Properties.Resources.minus;
            this.farbeLöschenToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.farbeLöschenToolStripMenuItem.Name = "farbeLöschenToolStripMenuItem";
            this.farbeLöschenToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.farbeLöschenToolStripMenuItem.Text = "Farbe l&öschen";
            this.farbeLöschenToolStripMenuItem.Click += new System.EventHandler(this.farbeLöschenToolStripMenuItem_Click);
            // 
            // alleFarbenLöschenToolStripMenuItem
            // 
            this.alleFarbenLöschenToolStripMenuItem.Image = Properties.Resources.loeschen;
            this.alleFarbenLöschenToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.alleFarbenLöschenToolStripMenuItem.Name = "alleFarbenLöschenToolStripMenuItem";
            this.alleFarbenLöschenToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.alleFarbenLöschenToolStripMenuItem.Text = "&Alle Farben löschen";
            this.alleFarbenLöschenToolStripMenuItem.Click += new System.EventHandler(this.alleFarbenLöschenToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(219, 6);
            // 
            // farbenImZeitraumLöschenToolStripMenuItem
            // 
            this.farbenImZeitraumLöschenToolStripMenuItem.Name = "farbenImZeitraumLöschenToolStripMenuItem";
            this.farbenImZeitraumLöschenToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.farbenImZeitraumLöschenToolStripMenuItem.Text = "Farben im &Zeitraum löschen";
            this.farbenImZeitraumLöschenToolStripMenuItem.Click += new System.EventHandler(this.farbenImZeitraumLöschenToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(219, 6);
            // 
            // tagesfarbenDefinierenToolStripMenuItem
            // 
            this.tagesfarbenDefinierenToolStripMenuItem.Name = "tagesfarbenDefinierenToolStripMenuItem";
            this.tagesfarbenDefinierenToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.tagesfarbenDefinierenToolStripMenuItem.Text = "Tagesfarbwerte definieren";
            this.tagesfarbenDefinierenToolStripMenuItem.Click += new System.EventHandler(this.tagesfarbenDefinierenToolStripMenuItem_Click);
            // 
            // ansichtToolStripMenuItem
            // 
            this.ansichtToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.farblegendeToolStripMenuItem,
            this.toolStripMenuItem2,
            this.blätteToolStripMenuItem,
            this.geheZuJahrToolStripMenuItem,
            this.toolStripMenuItem3,
            this.anzahlMonateToolStripMenuItem,
            this.toolStripMenuItem4,
            this.angezeigteFarbenToolStripMenuItem});
            this.ansichtToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.ansichtToolStripMenuItem.Name = "ansichtToolStripMenuItem";
            this.ansichtToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.ansichtToolStripMenuItem.Text = "&Ansicht";
            // 
            // farblegendeToolStripMenuItem
            // 
            this.farblegendeToolStripMenuItem.Checked = true;
            this.farblegendeToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.farblegendeToolStripMenuItem.Name = "farblegendeToolStripMenuItem";
            this.farblegendeToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.farblegendeToolStripMenuItem.Text = "&Farblegende";
            this.farblegendeToolStripMenuItem.Click += new System.EventHandler(this.farblegendeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(179, 6);
            // 
            // blätteToolStripMenuItem
            // 
            this.blätteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vorherigesJahrToolStripMenuItem1,
            this.vorherigerMonatToolStripMenuItem1,
            this.aktuellesJahrToolStripMenuItem,
            this.nächsterMonatToolStripMenuItem1,
            this.xToolStripMenuItem});
            this.blätteToolStripMenuItem.Name = "blätteToolStripMenuItem";
            this.blätteToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.blätteToolStripMenuItem.Text = "&Blättern";
            // 
            // vorherigesJahrToolStripMenuItem1
            // 
            this.vorherigesJahrToolStripMenuItem1.Name = "vorherigesJahrToolStripMenuItem1";
            this.vorherigesJahrToolStripMenuItem1.Size = new System.Drawing.Size(179, 22);
            this.vorherigesJahrToolStripMenuItem1.Text = "Ein Jahr zurück";
            this.vorherigesJahrToolStripMenuItem1.Click += new System.EventHandler(this.vorherigesJahrToolStripMenuItem1_Click);
            // 
            // vorherigerMonatToolStripMenuItem1
            // 
            this.vorherigerMonatToolStripMenuItem1.Name = "vorherigerMonatToolStripMenuItem1";
            this.vorherigerMonatToolStripMenuItem1.Size = new System.Drawing.Size(179, 22);
            this.vorherigerMonatToolStripMenuItem1.Text = "Einen Monat zurück";
            this.vorherigerMonatToolStripMenuItem1.Click += new System.EventHandler(this.vorherigerMonatToolStripMenuItem1_Click);
            // 
            // aktuellesJahrToolStripMenuItem
            // 
            this.aktuellesJahrToolStripMenuItem.Name = "aktuellesJahrToolStripMenuItem";
            this.aktuellesJahrToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.aktuellesJahrToolStripMenuItem.Text = "Aktuelles Jahr";
            this.aktuellesJahrToolStripMenuItem.Click += new System.EventHandler(this.aktuellesJahrToolStripMenuItem_Click);
            // 
            // nächsterMonatToolStripMenuItem1
            // 
            this.nächsterMonatToolStripMenuItem1.Name = "nächsterMonatToolStripMenuItem1";
            this.nächsterMonatToolStripMenuItem1.Size = new System.Drawing.Size(179, 22);
            this.nächsterMonatToolStripMenuItem1.Text = "Einen Monat vor";
            this.nächsterMonatToolStripMenuItem1.Click += new System.EventHandler(this.nächsterMonatToolStripMenuItem1_Click);
            // 
            // xToolStripMenuItem
            // 
            this.xToolStripMenuItem.Name = "xToolStripMenuItem";
            this.xToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.xToolStripMenuItem.Text = "Ein Jahr vor";
            this.xToolStripMenuItem.Click += new System.EventHandler(this.xToolStripMenuItem_Click);
            // 
            // geheZuJahrToolStripMenuItem
            // 
            this.geheZuJahrToolStripMenuItem.Name = "geheZuJahrToolStripMenuItem";
            this.geheZuJahrToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G;
            this.geheZuJahrToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.geheZuJahrToolStripMenuItem.Text = "&Gehe zu Jahr";
            this.geheZuJahrToolStripMenuItem.Click += new System.EventHandler(this.geheZuJahrToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(179, 6);
            // 
            // anzahlMonateToolStripMenuItem
            // 
            this.anzahlMonateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.einenMonatMehrToolStripMenuItem,
            this.einenMonatWenigerToolStripMenuItem});
            this.anzahlMonateToolStripMenuItem.Name = "anzahlMonateToolStripMenuItem";
            this.anzahlMonateToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.anzahlMonateToolStripMenuItem.Text = "An&zahl Monate";
            // 
            // einenMonatMehrToolStripMenuItem
            // 
            this.einenMonatMehrToolStripMenuItem.Name = "einenMonatMehrToolStripMenuItem";
            this.einenMonatMehrToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.einenMonatMehrToolStripMenuItem.Text = "Einen Monat &mehr";
            this.einenMonatMehrToolStripMenuItem.Click += new System.EventHandler(this.einenMonatMehrToolStripMenuItem_Click);
            // 
            // einenMonatWenigerToolStripMenuItem
            // 
            this.einenMonatWenigerToolStripMenuItem.Name = "einenMonatWenigerToolStripMenuItem";
            this.einenMonatWenigerToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.einenMonatWenigerToolStripMenuItem.Text = "Einen Monat &weniger";
            this.einenMonatWenigerToolStripMenuItem.Click += new System.EventHandler(this.einenMonatWenigerToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(179, 6);
            // 
            // angezeigteFarbenToolStripMenuItem
            // 
            this.angezeigteFarbenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.manuellHinzugefügteToolStripMenuItem,
            this.farbenDToolStripMenuItem,
            this.farbenDerAufgabenToolStripMenuItem});
            this.angezeigteFarbenToolStripMenuItem.Name = "angezeigteFarbenToolStripMenuItem";
            this.angezeigteFarbenToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.angezeigteFarbenToolStripMenuItem.Text = "A&ngezeigte Farben";
            // 
            // manuellHinzugefügteToolStripMenuItem
            // 
            this.manuellHinzugefügteToolStripMenuItem.Name = "manuellHinzugefügteToolStripMenuItem";
            this.manuellHinzugefügteToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.manuellHinzugefügteToolStripMenuItem.Text = "&Manuell hinzugefügte Farben";
            this.manuellHinzugefügteToolStripMenuItem.Click += new System.EventHandler(this.manuellHinzugefügteToolStripMenuItem_Click);
            // 
            // farbenDToolStripMenuItem
            // 
            this.farbenDToolStripMenuItem.Name = "farbenDToolStripMenuItem";
            this.farbenDToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.farbenDToolStripMenuItem.Text = "Farben der &Termine";
            this.farbenDToolStripMenuItem.Click += new System.EventHandler(this.farbenDToolStripMenuItem_Click);
            // 
            // farbenDerAufgabenToolStripMenuItem
            // 
            this.farbenDerAufgabenToolStripMenuItem.Name = "farbenDerAufgabenToolStripMenuItem";
            this.farbenDerAufgabenToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.farbenDerAufgabenToolStripMenuItem.Text = "Farben der &Aufgaben";
            this.farbenDerAufgabenToolStripMenuItem.Click += new System.EventHandler(this.farbenDerAufgabenToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripButton4,
            this.toolStripButton5});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(618, 25);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "ToolStrip";
            this.toolStrip1.Visible = false;
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = Properties.Resources.zeiger;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "Mauszeiger";
            this.toolStripButton1.Click += new System.EventHandler(this.mauszeigerToolStripMenuItem_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = Properties.Resources.plus;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton2.Text = "Farbe hinzufügen";
            this.toolStripButton2.Click += new System.EventHandler(this.farbeHinzufügenToolStripMenuItem_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = Properties.Resources.minus;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton3.Text = "Farbe löschen";
            this.toolStripButton3.Click += new System.EventHandler(this.farbeLöschenToolStripMenuItem_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = Properties.Resources.neu;
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton4.Text = "Neue Farbe";
            this.toolStripButton4.Click += new System.EventHandler(this.neueFarbeToolStripMenuItem_Click);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton5.Image = Properties.Resources.loeschen;
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton5.Text = "Alle Farben löschen";
            this.toolStripButton5.Click += new System.EventHandler(this.alleFarbenLöschenToolStripMenuItem_Click);
            // 
            // _jahresAnsicht
            // 
            this._jahresAnsicht.BackColor = System.Drawing.Color.FromArgb(216, 213, 252);
            this._jahresAnsicht.Dock = System.Windows.Forms.DockStyle.Fill;
            this._jahresAnsicht.Location = new System.Drawing.Point(0, 0);
            this._jahresAnsicht.Name = "_jahresAnsicht";
            this._jahresAnsicht.Size = new System.Drawing.Size(618, 312);
            this._jahresAnsicht.TabIndex = 0;
            // 
            // JahresAnsichtsFenster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(618, 455);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this._jahresAnsicht);
            this.Controls.Add(this._panelLegend);
            this.Controls.Add(this.menuStrip1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "JahresAnsichtsFenster";
            this.Text = "Jahresansicht";
            this.Load += new System.EventHandler(this.AnsichtJahr_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.JahresAnsichtsFenster_KeyDown);
            this._panelLegend.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Docked at the bottom, shown or hidden by the Farblegende menu item and HideLegend. Only
        /// the check mark of that item is saved.
        /// </summary>
        private System.Windows.Forms.Panel _panelLegend;
        /// <summary>
        /// Tabs sit on the left side with multiline layout. Load picks the tab from
        /// LegendShowColors.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Left column of the table, half the width, following the mouse date from the view.
        /// </summary>
        private DayRichTextField _terminTextField;
        /// <summary>
        /// Right column of the table, configured in Load to show only tasks.
        /// </summary>
        private DayRichTextField _aufgabenTextField;
        /// <summary>
        /// The year view that all paging, printing, timer and colour calls are forwarded to. It
        /// fills the space above the legend.
        /// </summary>
        private JahresAnsicht _jahresAnsicht;
        /// <summary>
        /// Created hidden and set as the form's MainMenuStrip. Its Farbwerkzeug and Ansicht menus
        /// carry merge settings.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem farbenToolStripMenuItem;
        /// <summary>
        /// These five tool items are kept to one check mark by SetMenuItemChecked and the legend's
        /// tool handler.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mauszeigerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem farbeHinzufügenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem farbeLöschenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem neueFarbeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alleFarbenLöschenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ansichtToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem blätteToolStripMenuItem;
        /// <summary>
        /// Labelled "Ein Jahr vor"; its click raises Anzeigejahr by one.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem xToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vorherigesJahrToolStripMenuItem1;
        /// <summary>
        /// Labelled "Einen Monat vor"; its click pages with Blaettern(1).
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem nächsterMonatToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem vorherigerMonatToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem anzahlMonateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem einenMonatMehrToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem einenMonatWenigerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        /// <summary>
        /// Starts checked, then Load overwrites it with the stored MainMenuViewFarblegende setting.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem farblegendeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem geheZuJahrToolStripMenuItem;
        /// <summary>
        /// Holds five image buttons. Each shares a click handler with one Farbwerkzeug menu item.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem angezeigteFarbenToolStripMenuItem;
        /// <summary>
        /// These three items work like radio choices through CheckFarbChoiceMenuItem.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem manuellHinzugefügteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem farbenDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem farbenDerAufgabenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aktuellesJahrToolStripMenuItem;
        /// <summary>
        /// Colour legend on the first tab. Its five events are attached in Load and detached in
        /// FormClosed.
        /// </summary>
        private FarbLegende _farbLegende;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        /// <summary>
        /// Shown only when DataContainer.Instance.VersionInfo is at least 3; Load sets this.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem farbenImZeitraumLöschenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        /// <summary>
        /// Opens the modal dialog for defining day colour values.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tagesfarbenDefinierenToolStripMenuItem;
    }
}
