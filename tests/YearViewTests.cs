/*
 * Drives the program's real WinForms windows and dialogs against the shared DataContainer
 * singleton. Controls are found by their designer names, buttons are pressed with PerformClick,
 * protected On… methods are called by reflection to stand for mouse input, and key presses go
 * through PreProcessControlMessage and WndProc as the message loop would send them. The lists are
 * cleared in the constructor and in Dispose, and main-window tests run inside InMainWindow, which
 * clears the data and then closes and disposes the window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zeitplaner.Business;
using Zeitplaner.Business.CalendarCalc;
using Zeitplaner.Data;
using Zeitplaner.WinApp;

namespace Zeitplaner.Tests
{
    /// <summary>
    /// Year view and its dialogs as the program joins them: the appointment dialog with a
    /// recurrence, the year view's colour tool, the year view's and wall calendar's keys, the
    /// Google colour mapping tree and deleting the colours of a span of days.
    /// </summary>
    public class YearViewTests : IDisposable
    {
        private static DataContainer Dc => DataContainer.Instance;

        /// <summary>
        /// Cleared with notification, which also resets Changed (else closing the main window
        /// would ask to save).
        /// </summary>
        public YearViewTests()
        {
            Dc.ClearDataLists(true);
        }

        public void Dispose()
        {
            Dc.ClearDataLists(true);
        }

        /// <summary>
        /// Controls.Find searches nested controls too; Single throws when the name is missing or
        /// found twice, so a renamed control fails the test at once.
        /// </summary>
        private static T Find<T>(Control owner, string name) where T : Control
        {
            return (T)owner.Controls.Find(name, true).Single();
        }

        private static void Ok(Form dialog)
        {
            Find<Button>(dialog, "_btnOk").PerformClick();
        }

        /// <summary>
        /// The main window as the program shows it; always closed, as only closing unhooks it
        /// from DataContainer. The data are cleared first (as closing the file does), else the
        /// main window would ask whether to save them.
        /// </summary>
        private static void InMainWindow(Action<HauptFenster> test)
        {
            // The window is shown before the test runs. In finally the data are cleared before
            // Close, so closing does not ask to save.
            HauptFenster main = new HauptFenster();
            try
            {
                main.Show();
                test(main);
            }
            finally
            {
                Dc.ClearDataLists(true);
                main.Close();
                main.Dispose();
            }
        }

        /// <summary>
        /// Calls a control's protected On… method by reflection, so the control's own handlers run
        /// without real input; the method must take exactly one argument.
        /// </summary>
        private static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Moves the mouse over the view until the window reports the day under it: first down
        /// to the day's month row, then along it.
        /// </summary>
        private static Point PointOfDay(JahresAnsichtsFenster fenster, Control ansicht, DateTime tag)
        {
            // MaxValue means that no day has been reported yet; the handler stores the date the
            // window last reported.
            DateTime unterMaus = DateTime.MaxValue;
            EventHandler<DateEventArgs> merken = (s, e) => unterMaus = e.Date;
            Func<int, int, DateTime> bewegen = (x, y) =>
            {
                Raise(ansicht, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
                return unterMaus;
            };
            fenster.MouseDateChanged += merken;
            try
            {
                // Rows are tried every 2 pixels and each row is sampled every 4 pixels. The first
                // reported day gives the row's month; when it matches, every pixel of that row is
                // tried until the exact day comes up. For example, a view 400 pixels wide gives
                // 100 samples per row. If the row holds the month but not the day, First throws.
                for (int y = 0; y < ansicht.Height; y += 2)
                {
                    DateTime d = Enumerable.Range(0, ansicht.Width / 4).Select(i => bewegen(4 * i, y)).FirstOrDefault(m => m != DateTime.MaxValue);
                    if (d.Year == tag.Year && d.Month == tag.Month)
                        return new Point(Enumerable.Range(0, ansicht.Width).First(x => bewegen(x, y).Date == tag), y);
                }
            }
            finally
            {
                fenster.MouseDateChanged -= merken;
            }
            throw new InvalidOperationException("Tag nicht in der Ansicht: " + tag);
        }

        /// <summary>
        /// A key press as the message loop delivers it to the focused control: PreviewKeyDown and
        /// PreProcessMessage, then the window procedure, for key down and (if the window is still
        /// open) key up.
        /// </summary>
        private static void Press(Control target, Keys key)
        {
            // The loop sends the key-down message and then the key-up message.
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (int msg in new[] { 0x100, 0x101 })
            {
                // A key such as Escape may close and dispose the window on key down. Using Handle
                // afterwards would throw, so key up is skipped.
                if (target.IsDisposed)
                    return;
                Message m = Message.Create(target.Handle, msg, (IntPtr)key, IntPtr.Zero);
                // When pre-processing handles the message, as a shortcut does, the window
                // procedure is not called, as in the message loop.
                if (target.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
                    wndProc.Invoke(target, new object[] { m });
            }
        }

        [Fact]
        public void TerminDialogAddsAWeeklyAppointmentToTheDaysItFallsOn()
        {
            // The start is a Monday. The end date set below is 21 days later, so the weekly series
            // covers four Mondays: 0, 7, 14 and 21 days on.
            DateTime montag = new DateTime(2025, 3, 3);
            using (TerminDialog dialog = new TerminDialog(montag))
            {
                dialog.Show();
                Find<TextBox>(dialog, "_tbName").Text = "Chor";
                Find<TabControl>(dialog, "_tabControl").SelectedIndex = 1;
                // The combo's index is taken from the enum value, so its items are expected in the
                // enum's order.
                Find<ComboBox>(dialog, "_ddlFortschreibungsArt").SelectedIndex = (int)FortschreibungsArt.Weekly;
                Find<RadioButton>(dialog, "_rdbDate").Checked = true;
                Find<DateTimePicker>(dialog, "_dtpDate").Value = new DateTime(2025, 3, 24);
                Ok(dialog);
            }

            DateTime[] wochen = { montag, montag.AddDays(7), montag.AddDays(14), montag.AddDays(21) };
            Assert.Equal(wochen, Dc.Termine.Select(t => t.Start.Date).OrderBy(d => d));
            Assert.All(Dc.Termine, t => Assert.Equal("Chor", t.Name));
            foreach (DateTime tag in wochen)
                Assert.Equal("Chor", Dc.Tage[Kalender.KalenderTagesNr(tag)].Termine.Single().Name);
            KalenderTag dienstag;
            // The following Tuesday may have no day entry at all, or one with no appointments;
            // either way nothing was added there.
            Assert.True(!Dc.Tage.TryGetValue(Kalender.KalenderTagesNr(montag.AddDays(1)), out dienstag) || dienstag.Termine.Count == 0);
        }

        [Fact]
        public void YearViewColourToolPaintsTheChosenColourOnTheClickedDay()
        {
            Farbe urlaub = new Farbe("Urlaub");
            Dc.Farben.Add(urlaub);
            DateTime heute = DateTime.Today;
            InMainWindow(main =>
            {
                JahresAnsichtsFenster fenster = (JahresAnsichtsFenster)main.OpenAnsichtsFenster(Ansicht.JahresAnsicht, heute, false);
                JahresAnsicht ansicht = Find<JahresAnsicht>(fenster, "_jahresAnsicht");
                // the view lays out its days while painting
                ansicht.Refresh();
                // The point is found through the window's own hit test, so the click below lands
                // on today in the current layout.
                Point tag = PointOfDay(fenster, ansicht, heute);

                FarbLegende legende = Find<FarbLegende>(fenster, "_farbLegende");
                // The plus button and a click on the legend's single colour field choose Urlaub as
                // the tool's colour before the day is clicked.
                Find<Button>(legende, "_btnPlus").PerformClick();
                Raise(legende.Controls.Find("panel2", true).Single().Controls.OfType<FarbFieldLegend>().Single(), "OnClick", EventArgs.Empty);
                Raise(ansicht, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, tag.X, tag.Y, 0));

                Assert.Same(urlaub, ((ITagesFarbe)Dc.Tage[Kalender.KalenderTagesNr(heute)].Farben.Single()).Farbe);
                // Only one day in the whole store has a colour, so the click painted exactly the
                // day under the mouse.
                Assert.Single(Dc.Tage.Values, t => t.Farben.Count > 0);
            });
        }

        [Fact]
        public void ToolButtonPaintsTheLegendsDayColourValueAndTheLegendCountsAtOnce()
        {
            Farbe urlaub = new Farbe("Urlaub");
            Dc.Farben.Add(urlaub);
            // The half-day value sets both the stored value and how it is drawn, and both are
            // checked on each painted day.
            TagesfarbenValue halb = new TagesfarbenValue { Name = "halber Tag", Value = 0.5, DrawingType = TagesFarbenDrawingType.HalfBar };
            TagesfarbenValueGroup gruppe = new TagesfarbenValueGroup { GroupName = "Urlaub" };
            gruppe.TagesfarbenValues.Add(halb);
            Dc.TagesfarbenValueGroups.Add(gruppe);
            // The days are in March of the current year because the view opens on today's year.
            DateTime[] tage = { new DateTime(DateTime.Today.Year, 3, 2), new DateTime(DateTime.Today.Year, 3, 3) };
            InMainWindow(main =>
            {
                JahresAnsichtsFenster fenster = (JahresAnsichtsFenster)main.OpenAnsichtsFenster(Ansicht.JahresAnsicht, DateTime.Today, false);
                JahresAnsicht ansicht = Find<JahresAnsicht>(fenster, "_jahresAnsicht");
                ansicht.Refresh();
                FarbLegende legende = Find<FarbLegende>(fenster, "_farbLegende");
                // Reads the legend field's private text, whose bracketed number is the count of
                // painted days.
                Func<string> legendenText = () => (string)typeof(FarbFieldLegend).GetField("_text", BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(legende.Controls.Find("panel2", true).Single().Controls.OfType<FarbFieldLegend>().Single());
                Assert.Equal("Urlaub [0]", legendenText());

                Find<ComboBox>(legende, "_ddlTagesfarbenValue").SelectedItem = halb;
                ((ToolStripButton)typeof(JahresAnsichtsFenster).GetField("toolStripButton2", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fenster)).PerformClick();
                Raise(legende.Controls.Find("panel2", true).Single().Controls.OfType<FarbFieldLegend>().Single(), "OnClick", EventArgs.Empty);
                foreach (DateTime tag in tage)
                {
                    Point punkt = PointOfDay(fenster, ansicht, tag);
                    Raise(ansicht, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, punkt.X, punkt.Y, 0));
                }

                // The count changes to 2 right after the clicks, with no refresh in between.
                Assert.Equal("Urlaub [2]", legendenText());
                foreach (DateTime tag in tage)
                {
                    ITagesFarbe farbe = (ITagesFarbe)Dc.Tage[Kalender.KalenderTagesNr(tag)].Farben.Single();
                    Assert.Same(urlaub, farbe.Farbe);
                    Assert.Equal(0.5, farbe.Value);
                    Assert.Equal(TagesFarbenDrawingType.HalfBar, farbe.DrawingType);
                }
            });
        }

        [Fact]
        public void YearViewAndWallCalendarKeysPageAndEscapeClosesTheWindow()
        {
            InMainWindow(main =>
            {
                // Ctrl+Right runs the main menu's shortcut only, Ctrl+Down the view's own year step
                JahresAnsichtsFenster jahr = (JahresAnsichtsFenster)main.OpenAnsichtsFenster(Ansicht.JahresAnsicht, DateTime.Today, false);
                JahresAnsicht ansicht = Find<JahresAnsicht>(jahr, "_jahresAnsicht");
                List<DateTime> starts = new List<DateTime>();
                // Each change of the view's span adds its new start, one entry per key press.
                ansicht.DateSpanChanged += (s, e) => starts.Add(e.Start);
                foreach (Keys key in new[] { Keys.Right, Keys.Down, Keys.Right })
                    Press(ansicht, Keys.Control | key);
                // The first Ctrl+Right gives the base start, Ctrl+Down adds twelve months, and the
                // second Ctrl+Right one more. With one entry per press, there are exactly three.
                Assert.Equal(new[] { starts[0], starts[0].AddMonths(12), starts[0].AddMonths(13) }, starts);

                JahresWandKalenderFenster fenster = (JahresWandKalenderFenster)main.OpenAnsichtsFenster(Ansicht.JahresWandKalender, new DateTime(2025, 3, 15), false);
                Control kalender = fenster.Controls.OfType<JahresWandKalender>().Single();

                // The arrow keys move the wall calendar by one month and keep the day of the
                // month.
                Press(kalender, Keys.Right);
                Assert.Equal(new DateTime(2025, 4, 15), fenster.Date);
                Press(kalender, Keys.Left);
                Assert.Equal(new DateTime(2025, 3, 15), fenster.Date);
                // Escape has to close and dispose the window and remove it from the main window's
                // MDI children.
                Press(kalender, Keys.Escape);
                Assert.True(fenster.IsDisposed);
                Assert.DoesNotContain(fenster, main.MdiChildren);
            });
        }

        [Fact]
        public void GoogleColourMappingTreeHasItsDesignedLookAndListsTheGoogleColours()
        {
            // Arzt is mapped under the colour that has an id, so the tree has to show it as that
            // colour's child.
            Farbe google = new Farbe("Tomate") { GoogleId = "11" }, eigene = new Farbe("Arzt");
            eigene.GoogleSuperFarbe = google;
            Dc.Farben.Add(google);
            Dc.Farben.Add(eigene);

            using (Form form = new Form())
            {
                GoogleFarbMappingHierarchie baum = new GoogleFarbMappingHierarchie { ShowGoogleFarben = true };
                try
                {
                    // the designed look: black lines, 353 x 300 scaled to the font (the base
                    // control is 200 x 300)
                    TreeView tree = baum.Controls.OfType<TreeView>().Single();
                    Assert.Equal(Color.Black, tree.LineColor);
                    // A width greater than the height shows the designed size is used, not the
                    // base control's 200 by 300.
                    Assert.True(baum.Width > baum.Height);

                    form.Controls.Add(baum);
                    form.Show();
                    // The mapping node holds exactly one child for the one colour with an id, and
                    // it holds the mapped colour.
                    TreeNode tomate = tree.Nodes["verknuepfungen"].Nodes.Cast<TreeNode>().Single();
                    Assert.Equal("Tomate", tomate.Text);
                    Assert.Equal("Arzt", tomate.Nodes.Cast<TreeNode>().Single().Text);
                }
                finally
                {
                    // The control listens to the shared colour list and never lets go of it.
                    Dc.Farben.DataListChanged -= (EventHandler<BaseItemEventArgs<Farbe>>)Delegate.CreateDelegate(
                        typeof(EventHandler<BaseItemEventArgs<Farbe>>), baum, "Farben_FarbListeChanged");
                    // Closing the form in finally also runs when an assertion fails; the using
                    // block then disposes it.
                    form.Close();
                }
            }
        }

        [Fact]
        public void DeleteFarbenInJADialogDeletesTheChosenColourInTheSpanOnly()
        {
            Farbe rot = new Farbe("rot"), blau = new Farbe("blau");
            Dc.Farben.Add(rot);
            Dc.Farben.Add(blau);
            DateTime start = new DateTime(2025, 5, 1);
            for (int i = 0; i < 4; i++)
            {
                DateTime tag = start.AddDays(i);
                // Each of the four days gets rot and then blau, so the expected order in the
                // checks below is rot before blau.
                Dc.Tage.AddFarbe(Kalender.KalenderTagesNr(tag), tag, rot, TypeOfDrawing.HatchBrush, null, false);
                Dc.Tage.AddFarbe(Kalender.KalenderTagesNr(tag), tag, blau, TypeOfDrawing.HatchBrush, null, false);
            }

            using (DeleteFarbenInJADialog dialog = new DeleteFarbenInJADialog())
            {
                dialog.Show();
                // The span covers the second and third day only, so the first and last day show
                // whether the dialog stays inside it.
                Find<DateTimePicker>(dialog, "_dtpBis").Value = start.AddDays(2);
                Find<DateTimePicker>(dialog, "_dtpVon").Value = start.AddDays(1);
                Find<ComboBox>(dialog, "_ddlFarbe").SelectedItem = rot;
                Ok(dialog);
            }

            // Returns the colour names of one day, counted in days from the start, in stored
            // order.
            Func<int, IEnumerable<string>> farben = i => Dc.Tage[Kalender.KalenderTagesNr(start.AddDays(i))].Farben.Select(f => f.Name);
            Assert.Equal(new[] { "rot", "blau" }, farben(0));
            // On the days inside the span only the chosen colour is gone; blau stays.
            Assert.Equal(new[] { "blau" }, farben(1));
            Assert.Equal(new[] { "blau" }, farben(2));
            Assert.Equal(new[] { "rot", "blau" }, farben(3));
        }
    }
}
