/*
 * Hosts a year wall calendar control and drives it from menu items, keyboard and mouse wheel:
 * every navigation path reads the control's Date, shifts it by months or years, and writes it back
 * through the Date property. Event subscriptions to the shared data container and to the control
 * are made on Load and removed on FormClosed. Data changes refresh the calendar by re-assigning
 * the current Date. Events from the control are forwarded unchanged through this form's own
 * OpenAnsicht and MouseDateChanged events, and Escape raises CloseAnsicht.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Zeitplaner.Data;

namespace Zeitplaner.WinApp
{
    public partial class JahresWandKalenderFenster : ContentForm, IAnsichtenFenster, IHelpableForm
    {
        public event EventHandler<AnsichtEventArgs> OpenAnsicht;
        public event EventHandler CloseAnsicht;
        public event EventHandler<DateEventArgs> MouseDateChanged;

        private JahresWandKalender jahresWandKalender1;

        private IContainer components = null;

        private MenuStrip menuStrip1;
        private ToolStripMenuItem anToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem blätternToolStripMenuItem;
        private ToolStripMenuItem einJahrZurückToolStripMenuItem;
        private ToolStripMenuItem einenMonatZurückToolStripMenuItem;
        private ToolStripMenuItem aktuellerMonatToolStripMenuItem;
        private ToolStripMenuItem einenMonatVorToolStripMenuItem;
        private ToolStripMenuItem einJahrVorToolStripMenuItem;
        private ToolStripMenuItem geheZuMonatToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem angezeigteDatenToolStripMenuItem;
        private ToolStripMenuItem tagesinfoToolStripMenuItem;
        private ToolStripMenuItem termineToolStripMenuItem;
        private ToolStripMenuItem aufgabenToolStripMenuItem;
        private ToolStripMenuItem ereignisseToolStripMenuItem;
        private ToolStripMenuItem einstellungsdatenToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem namenstagskalenderToolStripMenuItem;

        /// <summary>
        /// The getter reads the control's date and the setter passes only the date part (time set
        /// to midnight). Assigning Date = Date therefore pushes the same date back into the control
        /// and is used below as a refresh.
        /// </summary>
        public DateTime Date
        {
            get => jahresWandKalender1.Date;
            set => jahresWandKalender1.Date = value.Date;
        }

        public string HelpPath => "ansichten/jawand";

        /// <summary>
        /// Subscriptions are deferred to Load; the parameterless constructor opens the form
        /// maximized.
        /// </summary>
        public JahresWandKalenderFenster(bool showMaximized)
            : base()
        {
            InitializeComponent();

            if (showMaximized)
            {
                WindowState = FormWindowState.Maximized;
            }

            Load += JahresWandKalenderFenster_Load;
        }

        public JahresWandKalenderFenster()
            : this(true)
        { }

        /// <summary>
        /// Each subscription here is removed in WandKalenderFenster_FormClosed. A handler added
        /// here without a matching removal stays attached to the DataContainer.Instance.Tage event,
        /// which keeps a reference to this form after it closes.
        /// </summary>
        private void JahresWandKalenderFenster_Load(object sender, EventArgs e)
        {
            DataContainer.Instance.Tage.TagesDatenChanged += Tage_TagesDatenChanged;
            jahresWandKalender1.MouseDateChanged += wandKalender1_MouseDateChanged;
            jahresWandKalender1.OpenAnsicht += wandKalender1_OpenAnsicht;
            jahresWandKalender1.MouseWheel += wandKalender1_MouseWheel;
            FormClosed += WandKalenderFenster_FormClosed;
        }

        /// <summary>
        /// A positive delta (wheel turned away from the user) goes back one year, while zero or a
        /// negative delta goes forward one year.
        /// </summary>
        private void wandKalender1_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta > 0)
                MaxRueckwaertsBlaettern();
            else
                MaxVorwaertsBlaettern();
        }

        private void wandKalender1_OpenAnsicht(object sender, AnsichtEventArgs e)
        {
            OpenAnsicht?.Invoke(sender, e);
        }

        /// <summary>
        /// A null DatesChanged list is treated as a change that may affect any day, so the calendar
        /// always refreshes. Otherwise it refreshes only when a changed date falls in the same
        /// month and year as Date. A change in the same month of another year is ignored.
        /// </summary>
        private void Tage_TagesDatenChanged(object sender, Business.DateListEventArgs e)
        {
            if (e.DatesChanged == null)
            {
                Date = Date;
            }
            else
            {
                foreach (DateTime dt in e.DatesChanged)
                {
                    if (dt.Month == Date.Month && dt.Year == Date.Year)
                    {
                        Date = Date;
                        // One refresh covers the whole month, so the loop stops at the first match
                        // instead of refreshing once per changed day.
                        break;
                    }
                }
            }
        }

        private void WandKalenderFenster_FormClosed(Object sender, FormClosedEventArgs e)
        {
            DataContainer.Instance.Tage.TagesDatenChanged -= Tage_TagesDatenChanged;
            jahresWandKalender1.MouseDateChanged -= wandKalender1_MouseDateChanged;
            jahresWandKalender1.OpenAnsicht -= wandKalender1_OpenAnsicht;
            jahresWandKalender1.MouseWheel -= wandKalender1_MouseWheel;
        }

        private void wandKalender1_MouseDateChanged(object sender, DateEventArgs e)
        {
            MouseDateChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Negative diff pages backwards. AddMonths keeps the day number where the target month
        /// allows it and clamps it otherwise, so day 31 plus one month into a 30-day month becomes
        /// day 30.
        /// </summary>
        public void Blaettern(int diff)
        {
            Date = Date.AddMonths(diff);
        }

        public void VorwaertsBlaettern()
        {
            Date = Date.AddMonths(1);
        }

        public void RueckwaertsBlaettern()
        {
            Date = Date.AddMonths(-1);
        }

        /// <summary>
        /// The Max variants step by a whole year; AddYears turns February 29 into February 28 when
        /// the target year is not a leap year.
        /// </summary>
        public void MaxVorwaertsBlaettern()
        {
            Date = Date.AddYears(1);
        }

        public void MaxRueckwaertsBlaettern()
        {
            Date = Date.AddYears(-1);
        }

        /// <summary>
        /// The change in how many months the control shows is delegated to the control; Date is
        /// left unchanged.
        /// </summary>
        public void AnsichtPlus() 
        {
            jahresWandKalender1.AddMonth();
        }

        public void AnsichtMinus()
        {
            jahresWandKalender1.RemoveMonth();
        }

        /// <summary>
        /// The time of day from DateTime.Now is dropped by the Date setter.
        /// </summary>
        public void ShowNow()
        {
            Date = DateTime.Now;
        }

        public void Drucken(System.Drawing.Printing.PrintDocument document)
        {
            jahresWandKalender1.Drucken(document);
        }

        /// <summary>
        /// Returns whatever page handler the control supplies for the preview of this document.
        /// </summary>
        public System.Drawing.Printing.PrintPageEventHandler DruckVorschau(System.Drawing.Printing.PrintDocument document)
        {
            return jahresWandKalender1.DruckVorschau(document);
        }

        public void AnsichtAktualisieren(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This form never vetoes closing; it always reports that it may close.
        /// </summary>
        public bool CheckForClosing()
        {
            return true;
        }

        public void StopAnyTimer()
        {

        }

        public void RestartTimer()
        {

        }

        /// <summary>
        /// Designer sets KeyPreview, so the form receives these keys before the focused calendar
        /// control does. Left and Up page one month back, Right and Down one month forward. Escape
        /// raises CloseAnsicht with this form as sender, and other keys are ignored.
        /// </summary>
        private void WandKalenderFenster_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Up)
            {
                Date = Date.AddMonths(-1);
            }
            else if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Down)
            {
                Date = Date.AddMonths(1);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                CloseAnsicht?.Invoke(this, EventArgs.Empty);
            }
        }

        private void WandKalenderFenster_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Up)
            {
                Date = Date.AddMonths(-1);
            }
            else if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Down)
            {
                Date = Date.AddMonths(1);
            }
        }

        private void einJahrZurückToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MaxRueckwaertsBlaettern();
        }

        private void einenMonatZurückToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RueckwaertsBlaettern();
        }

        private void aktuellerMonatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowNow();
        }

        private void einenMonatVorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            VorwaertsBlaettern();
        }

        private void einJahrVorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MaxVorwaertsBlaettern();
        }

        /// <summary>
        /// The dialog is created with the "MM.yyyy" format, so the user picks a month and year.
        /// Date changes only on OK, and the using block disposes the dialog whether or not the user
        /// confirms.
        /// </summary>
        private void geheZuMonatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (DateDialog dlg = new DateDialog("Neuen Monat auswählen", "Bitte wählen Sie einen neuen Monat aus:", "MM.yyyy"))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    Date = dlg.Date;
                }
            }
        }

        /// <summary>
        /// The display-type handlers only set WandKalenderType on the control and leave Date
        /// unchanged.
        /// </summary>
        private void tagesinfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            jahresWandKalender1.WandKalenderType = WandKalenderType.TagesInfo;
        }

        private void termineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            jahresWandKalender1.WandKalenderType = WandKalenderType.Termine;
        }

        private void aufgabenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            jahresWandKalender1.WandKalenderType = WandKalenderType.Aufgaben;
        }

        private void ereignisseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            jahresWandKalender1.WandKalenderType = WandKalenderType.Ereignisse;
        }

        private void namenstagskalenderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            jahresWandKalender1.WandKalenderType = WandKalenderType.Namenstagskalender;
        }

        private void einstellungsdatenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            jahresWandKalender1.WandKalenderType = WandKalenderType.SettingValues;
        }
    }
}
