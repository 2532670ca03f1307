// Stand-in for the web service "Zeitplaner Online" (the address in the program's setting
// ZplOnlineApiBaseUrl): a loopback HTTP server that answers exactly the requests of
// Zeitplaner.Data.Sync.ZplOnlineSync and keeps each user's items in memory.
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Zeitplaner.Business.ZplOnline;

namespace Zeitplaner.Stubs.ZplOnline
{
    /// <summary>
    /// HttpListener on http://127.0.0.1:port/. Users are given to Start as "user:password"; a login
    /// with an unknown user or another password gets 401. Every other request needs the token of
    /// a login ("Authorization: Bearer token") and sees only that user's items:
    /// GET farben | kategorien | termine?from=&amp;to= (UTC, overlapping appointments) - the stored items;
    /// POST the same paths with a list - stores each item under its Id;
    /// DELETE farben/{id} etc. - removes the item and remembers its id;
    /// GET farben/geloescht etc. - the remembered ids;
    /// GET tagesfarben | tagesinfos ?from=&amp;to= (yyyy-MM-dd, to exclusive) and POST with a list -
    /// one entry per date, replaced as a whole.
    /// Requests are handled one after the other on one thread.
    /// </summary>
    public class ZplOnlineStandIn
    {
        private const int TokenSeconds = 3600;

        private HttpListener _listener;
        private Thread _thread;
        private readonly Dictionary<string, string> _passwords = new Dictionary<string, string>();
        private readonly Dictionary<string, ZplOnlineAuthData> _sessions = new Dictionary<string, ZplOnlineAuthData>();
        private readonly Dictionary<string, UserData> _data = new Dictionary<string, UserData>();

        private class ItemStore<T>
        {
            public readonly Dictionary<string, T> Items = new Dictionary<string, T>();
            public readonly List<string> Deleted = new List<string>();
        }

        private class UserData
        {
            public readonly ItemStore<ZplOnlineFarbe> Farben = new ItemStore<ZplOnlineFarbe>();
            public readonly ItemStore<ZplOnlineKategorie> Kategorien = new ItemStore<ZplOnlineKategorie>();
            public readonly ItemStore<ZplOnlineTermin> Termine = new ItemStore<ZplOnlineTermin>();
            public readonly Dictionary<DateTime, ZplOnlineFarbDay> Tagesfarben = new Dictionary<DateTime, ZplOnlineFarbDay>();
            public readonly Dictionary<DateTime, ZplOnlineTagesInfo> Tagesinfos = new Dictionary<DateTime, ZplOnlineTagesInfo>();
        }

        public void Start(int port, params string[] users)
        {
            foreach (string user in users)
            {
                int i = user.IndexOf(':');
                _passwords[user.Substring(0, i)] = user.Substring(i + 1);
            }
            _listener = new HttpListener();
            _listener.Prefixes.Add(string.Format(CultureInfo.InvariantCulture, "http://127.0.0.1:{0}/", port));
            _listener.Start();
            _thread = new Thread(Listen);
            _thread.IsBackground = true;
            _thread.Start();
        }

        public void Stop()
        {
            _listener.Close();
            _thread.Join(TimeSpan.FromSeconds(5));
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = _listener.GetContext();
                }
                catch (Exception)
                {
                    // Stop closed the listener.
                    return;
                }
                try
                {
                    Handle(ctx);
                }
                catch (Exception ex)
                {
                    try
                    {
                        Reply(ctx, 500, ex.Message);
                    }
                    catch (Exception)
                    {
                        // the client has gone
                    }
                }
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            HttpListenerRequest request = ctx.Request;
            string[] path = request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();

            if (path.Length == 1 && path[0] == "login" && request.HttpMethod == "POST")
            {
                Login login = Read<Login>(request);
                string password;
                if (login == null || login.UserName == null || !_passwords.TryGetValue(login.UserName, out password) || password != login.Password)
                {
                    Reply(ctx, 401, null);
                    return;
                }
                ZplOnlineAuthData auth = new ZplOnlineAuthData();
                auth.Id = login.UserName;
                auth.FullName = login.UserName;
                auth.Token = Guid.NewGuid().ToString("N");
                auth.TokenExpirationTime = DateTimeOffset.UtcNow.AddSeconds(TokenSeconds).ToUnixTimeSeconds();
                _sessions[auth.Token] = auth;
                Reply(ctx, 200, auth);
                return;
            }

            ZplOnlineAuthData session = Authorize(request);
            if (session == null)
            {
                Reply(ctx, 401, null);
                return;
            }
            UserData data;
            if (!_data.TryGetValue(session.Id, out data))
            {
                data = new UserData();
                _data.Add(session.Id, data);
            }

            switch (path[0])
            {
                case "farben":
                    HandleItems(ctx, path, data.Farben, x => x.Id, x => true);
                    break;
                case "kategorien":
                    HandleItems(ctx, path, data.Kategorien, x => x.Id, x => true);
                    break;
                case "termine":
                    Func<ZplOnlineTermin, bool> inRange = null;
                    if (request.HttpMethod == "GET" && path.Length == 1)
                    {
                        DateTime from = ParseUtc(request.QueryString["from"]);
                        DateTime to = ParseUtc(request.QueryString["to"]);
                        inRange = t => t.Start.ToUniversalTime() < to && t.End.ToUniversalTime() >= from;
                    }
                    HandleItems(ctx, path, data.Termine, x => x.Id, inRange);
                    break;
                case "tagesfarben":
                    HandleDays(ctx, path, data.Tagesfarben, x => x.Date);
                    break;
                case "tagesinfos":
                    HandleDays(ctx, path, data.Tagesinfos, x => x.Date);
                    break;
                default:
                    Reply(ctx, 404, null);
                    break;
            }
        }

        private ZplOnlineAuthData Authorize(HttpListenerRequest request)
        {
            string header = request.Headers["Authorization"];
            ZplOnlineAuthData session;
            if (header == null || !header.StartsWith("Bearer ", StringComparison.Ordinal) || !_sessions.TryGetValue(header.Substring(7), out session))
                return null;
            return session.TokenExpirationTime > DateTimeOffset.UtcNow.ToUnixTimeSeconds() ? session : null;
        }

        private static void HandleItems<T>(HttpListenerContext ctx, string[] path, ItemStore<T> store, Func<T, string> id, Func<T, bool> filter)
        {
            string method = ctx.Request.HttpMethod;
            if (method == "GET" && path.Length == 1)
            {
                Reply(ctx, 200, store.Items.Values.Where(filter).ToList());
            }
            else if (method == "GET" && path.Length == 2 && path[1] == "geloescht")
            {
                Reply(ctx, 200, store.Deleted);
            }
            else if (method == "POST" && path.Length == 1)
            {
                foreach (T item in Read<List<T>>(ctx.Request))
                {
                    store.Items[id(item)] = item;
                    store.Deleted.Remove(id(item));
                }
                Reply(ctx, 204, null);
            }
            else if (method == "DELETE" && path.Length == 2)
            {
                store.Items.Remove(path[1]);
                if (!store.Deleted.Contains(path[1]))
                    store.Deleted.Add(path[1]);
                Reply(ctx, 204, null);
            }
            else
            {
                Reply(ctx, 404, null);
            }
        }

        private static void HandleDays<T>(HttpListenerContext ctx, string[] path, Dictionary<DateTime, T> days, Func<T, DateTime> date)
        {
            string method = ctx.Request.HttpMethod;
            if (method == "GET" && path.Length == 1)
            {
                DateTime from = ParseDay(ctx.Request.QueryString["from"]);
                DateTime to = ParseDay(ctx.Request.QueryString["to"]);
                Reply(ctx, 200, days.Where(d => d.Key >= from && d.Key < to).Select(d => d.Value).ToList());
            }
            else if (method == "POST" && path.Length == 1)
            {
                foreach (T item in Read<List<T>>(ctx.Request))
                    days[date(item).Date] = item;
                Reply(ctx, 204, null);
            }
            else
            {
                Reply(ctx, 404, null);
            }
        }

        private static DateTime ParseUtc(string s)
        {
            return DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
        }

        private static DateTime ParseDay(string s)
        {
            return DateTime.ParseExact(s, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        private static T Read<T>(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
            }
        }

        private static void Reply(HttpListenerContext ctx, int status, object body)
        {
            ctx.Response.StatusCode = status;
            if (body != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            ctx.Response.Close();
        }
    }
}
