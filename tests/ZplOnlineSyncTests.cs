/*
 * Runs ZplOnlineSync round trips against a local server on a port found by briefly binding a
 * loopback listener to port 0. The container singleton is cleared before and after each test, and
 * the server is stopped in Dispose. The round-trip test exports a colour and an appointment,
 * empties the container, imports back and compares names, ARGB colours, times and the shared
 * colour reference. The wrong-password test expects NoAccess with the container unchanged, then
 * imports with the right password to show the server holds nothing.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;
using Zeitplaner.Business;
using Zeitplaner.Data;
using Zeitplaner.Data.Sync;
using Zeitplaner.Stubs.ZplOnline;

namespace Zeitplaner.Tests
{
    /// <summary>
    /// ZplOnlineSync against the stand-in of Zeitplaner Online on a free loopback port.
    /// </summary>
    public class ZplOnlineSyncTests : IDisposable
    {
        private readonly ZplOnlineStandIn _server = new ZplOnlineStandIn();
        private readonly string _url;

        public ZplOnlineSyncTests()
        {
            // Port 0 lets the OS pick a free port; the probe is stopped so the server can bind
            // that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The server is started with the user name Account uses and the password the tests
            // treat as correct.
            _server.Start(port, "anna:geheim");
            _url = "http://127.0.0.1:" + port + "/";
            DataContainer.Instance.ClearDataLists(false, false);
        }

        public void Dispose()
        {
            _server.Stop();
            DataContainer.Instance.ClearDataLists(false, false);
        }

        /// <summary>
        /// Export and import each switch colours and appointments together, so one flag pair
        /// chooses the direction.
        /// </summary>
        private static ZplOnlineAccount Account(string password, bool export, bool import)
        {
            return new ZplOnlineAccount
            {
                UserName = "anna", Password = password, LastMonths = 1, NextMonths = 1,
                ExportFarben = export, ExportTermine = export,
                ImportFarben = import, ImportTermine = import
            };
        }

        /// <summary>
        /// a colour and a timed appointment using it in the container
        /// </summary>
        private static void FillContainer()
        {
            var dc = DataContainer.Instance;
            var farbe = new Farbe("Urlaub") { BackColor = Color.FromArgb(255, 120, 30), ForeColor = Color.FromArgb(10, 20, 200) };
            dc.Farben.Add(farbe);
            // AddHours(9.5) gives 09:30, three days from today.
            DateTime start = DateTime.Today.AddDays(3).AddHours(9.5);
            dc.Termine.Add(new Termin { Name = "Zahnarzt", Start = start, Ende = start.AddHours(1), Farbe = farbe });
        }

        [Fact]
        public void ExportedColoursAndAppointmentsComeBackIntoAnEmptyContainer()
        {
            var dc = DataContainer.Instance;
            FillContainer();
            var farbe = dc.Farben.Single();
            var termin = dc.Termine.Single();

            // An export-only run changes nothing locally and reports None.
            Assert.Equal(CalendarSyncResultState.None, new ZplOnlineSync(_url).DoSynchronisation(Account("geheim", true, false)));

            dc.ClearDataLists(false, false);
            var result = new ZplOnlineSync(_url).DoSynchronisation(Account("geheim", false, true));

            Assert.Equal(CalendarSyncResultState.ChangesSaved, result);
            var f = dc.Farben.Single();
            // Colours are compared as ARGB integers, since Color equality also compares how the
            // colour was created, not just its channels.
            Assert.Equal(new object[] { farbe.Name, farbe.BackColor.ToArgb(), farbe.ForeColor.ToArgb() }, new object[] { f.Name, f.BackColor.ToArgb(), f.ForeColor.ToArgb() });
            var t = dc.Termine.Single();
            Assert.Equal(new object[] { termin.Name, termin.Start, termin.Ende }, new object[] { t.Name, t.Start, t.Ende });
            // The imported appointment points at the imported colour object.
            Assert.Same(f, t.Farbe);
        }

        [Fact]
        public void WrongPasswordGivesNoAccessAndChangesNothing()
        {
            var dc = DataContainer.Instance;
            FillContainer();
            var termin = dc.Termine.Single();
            DateTime start = termin.Start;

            Assert.Equal(CalendarSyncResultState.NoAccess, new ZplOnlineSync(_url).DoSynchronisation(Account("falsch", true, true)));

            Assert.Equal("Urlaub", dc.Farben.Single().Name);
            Assert.Same(termin, dc.Termine.Single());
            Assert.Equal(start, termin.Start);
            // nothing reached the server either
            dc.ClearDataLists(false, false);
            // With the right password an import into the empty container reports None and adds
            // nothing, so the rejected run stored nothing.
            Assert.Equal(CalendarSyncResultState.None, new ZplOnlineSync(_url).DoSynchronisation(Account("geheim", false, true)));
            Assert.Empty(dc.Farben);
            Assert.Empty(dc.Termine);
        }
    }
}
