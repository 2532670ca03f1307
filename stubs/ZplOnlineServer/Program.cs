// Stand-in for the web service "Zeitplaner Online": starts ZplOnlineStandIn from the command line.
using System;
using System.Globalization;
using System.Threading;

namespace Zeitplaner.Stubs.ZplOnline
{
    public static class Program
    {
        /// <summary>
        /// ZplOnlineServer.exe port user:password [user:password ...]; runs until Ctrl+C
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: ZplOnlineServer port user:password [user:password ...]");
                return 2;
            }
            int port = int.Parse(args[0], CultureInfo.InvariantCulture);
            string[] users = new string[args.Length - 1];
            Array.Copy(args, 1, users, 0, users.Length);

            var server = new ZplOnlineStandIn();
            server.Start(port, users);
            Console.WriteLine("Zeitplaner Online stand-in listening on http://127.0.0.1:{0}/", port);

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
