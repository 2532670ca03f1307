// Client of the web service "Zeitplaner Online": JSON over HTTP to the configured base address
// (DataContainer.ZplOnlineWebApiBaseAddress). stubs/ZplOnlineServer serves the same requests.
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Zeitplaner.Business;
using Zeitplaner.Business.CalendarCalc;
using Zeitplaner.Business.ZplOnline;

namespace Zeitplaner.Data.Sync
{
    /// <summary>
    /// Synchronisiert Farben, Kategorien, Termine, Tagesfarben und Tagesinfos eines
    /// ZplOnlineAccount mit Zeitplaner Online.
    /// Anfragen (relativ zur Basisadresse, alle außer login mit "Authorization: Bearer token"):
    /// POST login; GET/POST farben, kategorien, termine?from=&amp;to= (UTC);
    /// GET farben/geloescht usw. (Ids der online gelöschten Objekte); DELETE farben/{id} usw.;
    /// GET/POST tagesfarben?from=&amp;to=, tagesinfos?from=&amp;to= (yyyy-MM-dd, to ausschließlich).
    /// POST schickt eine Liste, der Server übernimmt jedes Objekt unter seiner Id bzw. seinem Datum.
    /// </summary>
    public class ZplOnlineSync : BaseCalendarSync
    {
        private static readonly ILog __logger = LogManager.GetLogger(typeof(ZplOnlineSync));

        /// <summary>
        /// Login plus the five object kinds; the last ReportProgress call passes 6 of 6 to mark
        /// completion.
        /// </summary>
        private const int ProgressSteps = 6;

        private readonly string _baseAddress;
        /// <summary>
        /// Exists only while DoSynchronisation runs; Send and Get use it, so they must not be
        /// called outside a run.
        /// </summary>
        private HttpClient _client;

        /// <summary>
        /// These flags and _changedDates are filled by the Sync methods and read once by
        /// NotifyChanges, so each list is notified at most once per run.
        /// </summary>
        private bool _farbenChanged;
        private bool _kategorienChanged;
        private bool _termineChanged;
        /// <summary>
        /// May collect the same date several times; NotifyChanges removes duplicates with Distinct.
        /// </summary>
        private List<DateTime> _changedDates;

        /// <summary>
        /// baseAddress may be given with or without a trailing slash; DoSynchronisation adds a
        /// missing one.
        /// </summary>
        public ZplOnlineSync(string baseAddress)
        {
            _baseAddress = baseAddress;
        }

        /// <summary>
        /// Anmeldung, dann je Objektart Export und Import nach den Schaltern des Kontos, für Termine
        /// und Tagesdaten nur von LastMonths Monaten vor bis NextMonths Monaten nach heute.
        /// Ergebnis: NoAccess (Anmeldung abgelehnt), NoConnection (Server nicht erreichbar),
        /// UnexpectedError (anderer Fehler), sonst ChangesSaved, wenn Daten im Zeitplaner geändert
        /// wurden, oder None.
        /// </summary>
        public CalendarSyncResultState DoSynchronisation(ZplOnlineAccount account)
        {
            // Resetting the flags and the date list for each run keeps changes of an earlier run
            // from being reported again.
            CalendarSyncResultState result = CalendarSyncResultState.None;
            _farbenChanged = false;
            _kategorienChanged = false;
            _termineChanged = false;
            _changedDates = new List<DateTime>();
            // Connected stays false until the login succeeds; the general catch uses it to treat
            // any failure up to then as no connection.
            Connected = false;

            // Example: today 10 March, LastMonths 2, NextMonths 3 gives from 10 January 00:00 and
            // to 11 June 00:00; the extra day lets the exclusive bound still cover all of 10 June.
            DateTime from = DateTime.Today.AddMonths(-account.LastMonths);
            DateTime to = DateTime.Today.AddMonths(account.NextMonths).AddDays(1);

            try
            {
                // The using disposes the client even when a step throws; the catch clauses below
                // run after that disposal.
                using (_client = new HttpClient())
                {
                    // Without the trailing slash the last part of the address would be replaced
                    // by the relative paths.
                    _client.BaseAddress = new Uri(_baseAddress.EndsWith("/") ? _baseAddress : _baseAddress + "/");

                    ReportProgress("Anmeldung bei Zeitplaner Online", 0, ProgressSteps);
                    Login login = new Login();
                    login.UserName = account.UserName;
                    login.Password = account.Password;
                    // A rejected login answers 401 or 403, which Send turns into
                    // UnauthorizedAccessException and so NoAccess; the token returned here
                    // authorises every later request through the default header.
                    ZplOnlineAuthData auth = JsonConvert.DeserializeObject<ZplOnlineAuthData>(Send(HttpMethod.Post, "login", login));
                    _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", auth.Token);
                    Connected = true;

                    // Farben and Kategorien are synchronised first because SyncTermine copies both
                    // lists afterwards and hands them to ToTermin, and SyncTagesfarben looks
                    // Farben up by id, so colours imported here are already there.
                    ReportProgress("Farben synchronisieren", 1, ProgressSteps);
                    SyncFarben(account);
                    ReportProgress("Kategorien synchronisieren", 2, ProgressSteps);
                    SyncKategorien(account);
                    ReportProgress("Termine synchronisieren", 3, ProgressSteps);
                    SyncTermine(account, from, to);
                    ReportProgress("Tagesfarben synchronisieren", 4, ProgressSteps);
                    SyncTagesfarben(account, from, to);
                    ReportProgress("Tagesinfos synchronisieren", 5, ProgressSteps);
                    SyncTagesinfos(account, from, to);
                    ReportProgress("Synchronisation mit Zeitplaner Online beendet", ProgressSteps, ProgressSteps);
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                // Send throws this for 401 or 403 on any request, not only the login, so a refused
                // later step also ends as NoAccess.
                __logger.Error(string.Format("Zeitplaner Online hat den Zugang für '{0}' abgelehnt", account.UserName), ex);
                result = CalendarSyncResultState.NoAccess;
            }
            catch (Exception ex)
            {
                // Failures of the connection itself (refused, timed out, no or a bad address) mean
                // no connection; anything else after the login is unexpected.
                if (!Connected || ex is HttpRequestException || ex is System.Threading.Tasks.TaskCanceledException)
                {
                    __logger.Error(string.Format("Keine Verbindung zu Zeitplaner Online ({0})", _baseAddress), ex);
                    result = CalendarSyncResultState.NoConnection;
                }
                else
                {
                    __logger.Error("Unerwarteter Fehler bei der Synchronisation mit Zeitplaner Online", ex);
                    result = CalendarSyncResultState.UnexpectedError;
                }
            }
            finally
            {
                // The client was already disposed by the using; clearing the field leaves no
                // disposed instance in use.
                _client = null;
            }

            // What was changed before an error stays changed, so the lists are notified anyway.
            bool changed = NotifyChanges();
            // Only an otherwise clean run becomes ChangesSaved; NoAccess, NoConnection and
            // UnexpectedError are kept even when some changes were applied.
            if (changed && result == CalendarSyncResultState.None)
            {
                result = CalendarSyncResultState.ChangesSaved;
            }
            return result;
        }

        #region Farben, Kategorien

        /// <summary>
        /// Works in four steps: send pending local deletions, export new or newer Farben, import
        /// new or newer online Farben, apply online deletions. Every step but the first needs the
        /// online list, so the method returns early when none of those five switches is set.
        /// </summary>
        private void SyncFarben(ZplOnlineAccount account)
        {
            var farben = DataContainer.Instance.Farben;
            if (account.ExportDeleteFarben)
            {
                // Each handled id leaves the pending set; if a DELETE fails, Send throws before
                // RemoveDeletedFarbId, so the id stays for the next run.
                foreach (string id in farben.GetDeletedFarbIds)
                {
                    // An id whose Farbe is in the list again (moving a Farbe removes and inserts
                    // it) is only forgotten.
                    if (farben.GetItemById(id) == null)
                        Send(HttpMethod.Delete, "farben/" + Uri.EscapeDataString(id), null);
                    farben.RemoveDeletedFarbId(id);
                }
            }
            if (!(account.ExportFarben || account.ExportUpdateFarben || account.ImportFarben || account.ImportUpdateFarben || account.DeleteFarben))
                return;

            List<ZplOnlineFarbe> online = Get<List<ZplOnlineFarbe>>("farben");
            // ToDictionary needs unique online ids; a duplicate throws ArgumentException, which
            // ends the run as UnexpectedError.
            var onlineById = online.ToDictionary(x => x.Id);

            List<ZplOnlineFarbe> export = new List<ZplOnlineFarbe>();
            // order counts every local Farbe, including those not sent, so the Order stored online
            // is the position in the local list.
            int order = 0;
            foreach (Farbe f in farben)
            {
                ZplOnlineFarbe o;
                bool exists = onlineById.TryGetValue(f.ID, out o);
                // A Farbe unknown online is sent only with ExportFarben; one already online only
                // with ExportUpdateFarben and when its local LastModified is later than the online
                // one.
                if ((!exists && account.ExportFarben) || (exists && account.ExportUpdateFarben && IsNewer(f.LastModified, o.LastModified)))
                    export.Add(new ZplOnlineFarbe(f, order));
                order++;
            }
            if (export.Count > 0)
                Send(HttpMethod.Post, "farben", export);

            // Taken after the delete step: with ExportDeleteFarben that step normally empties the
            // set, so this mainly blocks re-import when local deletions are not exported.
            var deletedHere = new HashSet<string>(farben.GetDeletedFarbIds);
            // Sorting by Order makes newly imported Farben append in the sequence they have
            // online.
            foreach (ZplOnlineFarbe o in online.OrderBy(x => x.Order))
            {
                Farbe f = farben.GetItemById(o.Id);
                if (f == null)
                {
                    // A Farbe deleted here and not yet deleted online is not brought back.
                    if (account.ImportFarben && !deletedHere.Contains(o.Id))
                    {
                        farben.Add(o.ToFarbe());
                        _farbenChanged = true;
                    }
                }
                else if (account.ImportUpdateFarben && IsNewer(o.LastModified, f.LastModified))
                {
                    // Converting and then copying field by field keeps the existing local Farbe
                    // object and its ID instead of replacing it in the list.
                    CopyFarbe(o.ToFarbe(), f);
                    _farbenChanged = true;
                }
            }

            if (account.DeleteFarben)
            {
                // Ids of Farben that no longer exist here are skipped.
                foreach (string id in Get<List<string>>("farben/geloescht"))
                {
                    Farbe f = farben.GetItemById(id);
                    if (f == null)
                        continue;
                    // As in the colour list window, a Farbe still in use is kept.
                    if (DataUsage.IsFarbeUsed(f))
                    {
                        __logger.WarnFormat("Farbe {0} wurde online gelöscht, wird im Zeitplaner aber noch verwendet", f.Name);
                        continue;
                    }
                    farben.Remove(f);
                    // deleted by the server, so there is nothing to delete online later
                    farben.RemoveDeletedFarbId(id);
                    _farbenChanged = true;
                }
            }
        }

        /// <summary>
        /// Copies all but the ID, the change times included, so after an import both sides carry
        /// the same LastModified and neither counts as newer on the next run.
        /// </summary>
        private static void CopyFarbe(Farbe source, Farbe target)
        {
            target.Name = source.Name;
            target.Description = source.Description;
            target.BackColor = source.BackColor;
            target.ForeColor = source.ForeColor;
            target.WithHatch = source.WithHatch;
            target.ValidInfinite = source.ValidInfinite;
            target.StartDate = source.StartDate;
            target.EndDate = source.EndDate;
            target.ShowAsChoice = source.ShowAsChoice;
            target.ShowInLegend = source.ShowInLegend;
            target.Created = source.Created;
            target.CreatedBy = source.CreatedBy;
            target.LastModified = source.LastModified;
            target.LastModifiedBy = source.LastModifiedBy;
        }

        /// <summary>
        /// Same four steps, switches and rules as SyncFarben, applied to Kategorien: pending
        /// deletions first, export by position, import in online order, online deletions skipped
        /// for Kategorien still in use.
        /// </summary>
        private void SyncKategorien(ZplOnlineAccount account)
        {
            var kategorien = DataContainer.Instance.Kategorien;
            if (account.ExportDeleteKategorien)
            {
                foreach (string id in kategorien.GetDeletedKategorieIds)
                {
                    if (kategorien.GetItemById(id) == null)
                        Send(HttpMethod.Delete, "kategorien/" + Uri.EscapeDataString(id), null);
                    kategorien.RemoveDeletedKategorieId(id);
                }
            }
            if (!(account.ExportKategorien || account.ExportUpdateKategorien || account.ImportKategorien || account.ImportUpdateKategorien || account.DeleteKategorien))
                return;

            List<ZplOnlineKategorie> online = Get<List<ZplOnlineKategorie>>("kategorien");
            var onlineById = online.ToDictionary(x => x.Id);

            List<ZplOnlineKategorie> export = new List<ZplOnlineKategorie>();
            int order = 0;
            foreach (Kategorie k in kategorien)
            {
                ZplOnlineKategorie o;
                bool exists = onlineById.TryGetValue(k.ID, out o);
                if ((!exists && account.ExportKategorien) || (exists && account.ExportUpdateKategorien && IsNewer(k.LastModified, o.LastModified)))
                    export.Add(new ZplOnlineKategorie(k, order));
                order++;
            }
            if (export.Count > 0)
                Send(HttpMethod.Post, "kategorien", export);

            var deletedHere = new HashSet<string>(kategorien.GetDeletedKategorieIds);
            foreach (ZplOnlineKategorie o in online.OrderBy(x => x.Order))
            {
                Kategorie k = kategorien.GetItemById(o.Id);
                if (k == null)
                {
                    if (account.ImportKategorien && !deletedHere.Contains(o.Id))
                    {
                        kategorien.Add(o.ToKategorie());
                        _kategorienChanged = true;
                    }
                }
                else if (account.ImportUpdateKategorien && IsNewer(o.LastModified, k.LastModified))
                {
                    CopyKategorie(o.ToKategorie(), k);
                    _kategorienChanged = true;
                }
            }

            if (account.DeleteKategorien)
            {
                foreach (string id in Get<List<string>>("kategorien/geloescht"))
                {
                    Kategorie k = kategorien.GetItemById(id);
                    if (k == null)
                        continue;
                    // A Kategorie still in use stays in the list and only a warning is logged.
                    if (DataUsage.IsKategorieUsed(k))
                    {
                        __logger.WarnFormat("Kategorie {0} wurde online gelöscht, wird im Zeitplaner aber noch verwendet", k.Name);
                        continue;
                    }
                    kategorien.Remove(k);
                    kategorien.RemoveDeletedKategorieId(id);
                    _kategorienChanged = true;
                }
            }
        }

        /// <summary>
        /// Like CopyFarbe, copies all but the ID, change times included, so both sides compare as
        /// equal on the next run.
        /// </summary>
        private static void CopyKategorie(Kategorie source, Kategorie target)
        {
            target.Name = source.Name;
            target.Description = source.Description;
            target.ForeColor = source.ForeColor;
            target.WithColor = source.WithColor;
            target.ValidInfinite = source.ValidInfinite;
            target.StartDate = source.StartDate;
            target.EndDate = source.EndDate;
            target.Created = source.Created;
            target.CreatedBy = source.CreatedBy;
            target.LastModified = source.LastModified;
            target.LastModifiedBy = source.LastModifiedBy;
        }

        #endregion

        #region Termine

        /// <summary>
        /// Same pattern as the lists above, but the online list and the export cover only Termine
        /// overlapping the window from to to, and every import or update also adjusts day colours
        /// and connections and records the affected dates.
        /// </summary>
        private void SyncTermine(ZplOnlineAccount account, DateTime from, DateTime to)
        {
            var termine = DataContainer.Instance.Termine;
            if (account.ExportDeleteTermine)
            {
                foreach (string id in termine.GetDeletedTerminIds)
                {
                    if (termine.GetItemById(id) == null)
                        Send(HttpMethod.Delete, "termine/" + Uri.EscapeDataString(id), null);
                    termine.RemoveDeletedTerminId(id);
                }
            }
            if (!(account.ExportTermine || account.ExportUpdateTermine || account.ImportTermine || account.ImportUpdateTermine || account.DeleteTermine))
                return;

            // Both bounds are converted from local time to UTC by UtcParameter.
            List<ZplOnlineTermin> online = Get<List<ZplOnlineTermin>>(string.Format("termine?from={0}&to={1}", UtcParameter(from), UtcParameter(to)));
            var onlineById = online.ToDictionary(x => x.Id);

            List<ZplOnlineTermin> export = new List<ZplOnlineTermin>();
            foreach (Termin t in termine.CloneListForThreadSafeReadOperations())
            {
                // A Termin overlaps the window unless it starts at or after to or ends before
                // from; example: with from 10 January, one ending 9 January 23:00 is skipped, one
                // starting 10 June 18:00 with to 11 June is kept.
                if (t.Start >= to || t.Ende < from)
                    continue;
                ZplOnlineTermin o;
                bool exists = onlineById.TryGetValue(t.ID, out o);
                if ((!exists && account.ExportTermine) || (exists && account.ExportUpdateTermine && IsNewer(t.LastModified, o.LastModified)))
                    export.Add(new ZplOnlineTermin(t));
            }
            if (export.Count > 0)
                Send(HttpMethod.Post, "termine", export);

            // Copied after their own synchronisation, so Farben and Kategorien imported moments
            // ago are in the lists handed to ToTermin.
            var farben = DataContainer.Instance.Farben.CloneListForThreadSafeReadOperations();
            var kategorien = DataContainer.Instance.Kategorien.CloneListForThreadSafeReadOperations();
            var tage = DataContainer.Instance.Tage;
            // As for Farben, a Termin deleted here but not yet deleted online is not imported
            // again.
            var deletedHere = new HashSet<string>(termine.GetDeletedTerminIds);
            foreach (ZplOnlineTermin o in online)
            {
                Termin t = termine.GetItemById(o.Id);
                if (t == null)
                {
                    if (account.ImportTermine && !deletedHere.Contains(o.Id))
                    {
                        // A new Termin is added first, then its colour is painted onto its days
                        // with no old dates or colour, then its connections are entered; the dates
                        // returned are kept for notification.
                        t = o.ToTermin(farben, kategorien);
                        termine.Add(t);
                        DataOperations.ChangeTagesFarben(t, null, DataOperations.GetDates(t), null, t.Farbe);
                        _changedDates.AddRange(tage.TerminVerbindungenEintragen(t));
                        _termineChanged = true;
                    }
                }
                else if (account.ImportUpdateTermine && IsNewer(o.LastModified, t.LastModified))
                {
                    // same order as DataOperations.MoveTermin: connections off, old dates, change,
                    // new dates, connections on
                    _changedDates.AddRange(tage.TerminVerbindungenLoeschen(t));
                    // Old dates and colour must be read before CopyTermin overwrites Start, Ende
                    // and Farbe, so ChangeTagesFarben can take the colour off days the Termin no
                    // longer covers.
                    var oldDates = DataOperations.GetDates(t);
                    Farbe oldFarbe = t.Farbe;
                    CopyTermin(o.ToTermin(farben, kategorien), t);
                    DataOperations.ChangeTagesFarben(t, oldDates, DataOperations.GetDates(t), oldFarbe, t.Farbe);
                    _changedDates.AddRange(tage.TerminVerbindungenEintragen(t));
                    _termineChanged = true;
                }
            }

            if (account.DeleteTermine)
            {
                foreach (string id in Get<List<string>>("termine/geloescht"))
                {
                    Termin t = termine.GetItemById(id);
                    if (t == null)
                        continue;
                    // The dates are taken before DeleteSingleTermin while the Termin still
                    // describes its days; reducing them to .Date matches the other collected day
                    // dates.
                    _changedDates.AddRange(DataOperations.GetDates(t).Select(d => d.Date));
                    DataOperations.DeleteSingleTermin(t, false);
                    // Removes the id from the pending local deletions, so it is not sent back
                    // online as a DELETE later.
                    termine.RemoveDeletedTerminId(id);
                    _termineChanged = true;
                }
            }
        }

        /// <summary>
        /// übernimmt die Werte, die Zeitplaner Online kennt; alles andere am Termin bleibt
        /// </summary>
        private static void CopyTermin(Termin source, Termin target)
        {
            // Audit fields are copied as well, so after an update local and online LastModified
            // match and neither side counts as newer next time.
            target.Name = source.Name;
            target.Details = source.Details;
            target.Ort = source.Ort;
            target.Start = source.Start;
            target.Ende = source.Ende;
            target.GanzTaegig = source.GanzTaegig;
            target.Farbe = source.Farbe;
            target.Kategorie = source.Kategorie;
            target.Status = source.Status;
            target.Prioritaet = source.Prioritaet;
            target.Created = source.Created;
            target.CreatedBy = source.CreatedBy;
            target.LastModified = source.LastModified;
            target.LastModifiedBy = source.LastModifiedBy;
        }

        #endregion

        #region Tagesdaten

        /// <summary>
        /// Only the colours set on the day itself travel; those of Termine (T), Aufgaben (A) and
        /// Aktionen (Other) follow from the entries.
        /// </summary>
        private static List<IFarbe> OwnTagesfarben(KalenderTag tag)
        {
            // Entries that are not ITagesFarbe count as own colours. The result is a new list, so
            // callers can remove its items from tag.Farben while iterating it.
            return tag.Farben.Where(f =>
            {
                ITagesFarbe tf = f as ITagesFarbe;
                return tf == null || (tf.TypeOfDrawing != TypeOfDrawing.Termin && tf.TypeOfDrawing != TypeOfDrawing.Aufgabe && tf.TypeOfDrawing != TypeOfDrawing.Other);
            }).ToList();
        }

        private static bool SameTagesfarben(IList<ZplOnlineTagesfarbe> a, IList<ZplOnlineTagesfarbe> b)
        {
            // Compared position by position, so the same colours in another order count as
            // different.
            if (a.Count != b.Count)
                return false;
            for (int i = 0; i < a.Count; i++)
            {
                if (a[i].FarbeId != b[i].FarbeId || a[i].TypeOfDrawing != b[i].TypeOfDrawing || a[i].DrawingType != b[i].DrawingType || a[i].Value != b[i].Value)
                    return false;
            }
            return true;
        }

        private void SyncTagesfarben(ZplOnlineAccount account, DateTime from, DateTime to)
        {
            // Day colours have no delete step; with none of these four switches nothing is
            // fetched.
            if (!(account.ExportTagesfarben || account.ExportUpdateTagesfarben || account.ImportTagesfarben || account.ImportUpdateTagesfarben))
                return;

            var tage = DataContainer.Instance.Tage;
            List<ZplOnlineFarbDay> online = Get<List<ZplOnlineFarbDay>>("tagesfarben?" + DayRange(from, to));
            // Keyed by calendar date; two online entries for one day would make ToDictionary
            // throw.
            var onlineByDate = online.ToDictionary(x => x.Date.Date);

            List<ZplOnlineFarbDay> export = new List<ZplOnlineFarbDay>();
            foreach (KalenderTag tag in tage.Values.ToList())
            {
                // Only days from from.Date up to but excluding to.Date are exported, matching the
                // window sent in DayRange.
                if (tag.Datum < from.Date || tag.Datum >= to.Date)
                    continue;
                var day = new ZplOnlineFarbDay(tag.Datum, OwnTagesfarben(tag), tag.LastModifiedFarben);
                ZplOnlineFarbDay o;
                // A day unknown online is sent only with own colours, so empty days are not
                // created online; a known day is sent only when the local change is newer and the
                // colours really differ, so a newer time with equal colours sends nothing.
                if (!onlineByDate.TryGetValue(tag.Datum, out o))
                {
                    if (account.ExportTagesfarben && day.Tagesfarben.Count > 0)
                        export.Add(day);
                }
                else if (account.ExportUpdateTagesfarben && IsNewer(tag.LastModifiedFarben, o.LastModified) && !SameTagesfarben(day.Tagesfarben, o.Tagesfarben))
                {
                    export.Add(day);
                }
            }
            if (export.Count > 0)
                Send(HttpMethod.Post, "tagesfarben", export);

            foreach (ZplOnlineFarbDay o in online)
            {
                // The day number is the key in tage; a missing day is treated as having no own
                // colours.
                int nr = Kalender.KalenderTagesNr(o.Date);
                KalenderTag tag;
                tage.TryGetValue(nr, out tag);
                List<IFarbe> own = tag != null ? OwnTagesfarben(tag) : new List<IFarbe>();
                // A day changed here later (also one just exported, or emptied here) keeps its
                // colours; a day never changed here has no LastModifiedFarben.
                if (tag != null && tag.LastModifiedFarben != DateTime.MinValue && !IsNewer(o.LastModified, tag.LastModifiedFarben))
                    continue;
                // Example: a day without own colours takes the online colours with
                // ImportTagesfarben if there are any; a day with own colours takes them only with
                // ImportUpdateTagesfarben and when they differ.
                bool take;
                if (own.Count == 0)
                    take = account.ImportTagesfarben && o.Tagesfarben.Count > 0;
                else
                    take = account.ImportUpdateTagesfarben
                        && !SameTagesfarben(new ZplOnlineFarbDay(tag.Datum, own, tag.LastModifiedFarben).Tagesfarben, o.Tagesfarben);
                if (!take)
                    continue;

                // A day is created only when colours are actually taken, so skipped online days
                // add no entries.
                if (tag == null)
                {
                    tag = new KalenderTag(o.Date);
                    tage.Add(nr, tag);
                }
                // The own colours are replaced as a whole; colours coming from Termine, Aufgaben
                // and Aktionen stay on the day.
                foreach (IFarbe f in own)
                    tag.Farben.Remove(f);
                foreach (ZplOnlineTagesfarbe tf in o.Tagesfarben)
                {
                    // Online colours refer to Farben by id; one missing here is skipped with a
                    // warning, so the day may end with fewer colours than online.
                    Farbe farbe = DataContainer.Instance.Farben.GetItemById(tf.FarbeId);
                    if (farbe == null)
                    {
                        __logger.WarnFormat("Tagesfarbe am {0:d}: Farbe {1} gibt es im Zeitplaner nicht", o.Date, tf.FarbeId);
                        continue;
                    }
                    // The numbers from online are cast straight to the local enums, so both sides
                    // must use the same numbering.
                    tag.Farben.Add(new TagesFarbe(farbe, (TypeOfDrawing)tf.TypeOfDrawing, tf.Value, (TagesFarbenDrawingType)tf.DrawingType));
                }
                // Storing the online time marks the day as in step: on the next run neither
                // IsNewer check fires until one side changes again.
                tag.LastModifiedFarben = o.LastModified.ToLocalTime();
                _changedDates.Add(tag.Datum);
            }
        }

        private void SyncTagesinfos(ZplOnlineAccount account, DateTime from, DateTime to)
        {
            // Only two switches here: each covers both new and changed texts.
            if (!(account.ExportTagesinfos || account.ImportTagesinfos))
                return;

            var tage = DataContainer.Instance.Tage;
            List<ZplOnlineTagesInfo> online = Get<List<ZplOnlineTagesInfo>>("tagesinfos?" + DayRange(from, to));
            var onlineByDate = online.ToDictionary(x => x.Date.Date);

            // The newer text wins on either side; a new text has no online counterpart, and an
            // emptied one is sent as an empty text.
            if (account.ExportTagesinfos)
            {
                List<ZplOnlineTagesInfo> export = new List<ZplOnlineTagesInfo>();
                foreach (KalenderTag tag in tage.Values.ToList())
                {
                    if (tag.Datum < from.Date || tag.Datum >= to.Date)
                        continue;
                    // Null and empty count as the same empty text on both sides.
                    string text = tag.Tagesinfo ?? "";
                    ZplOnlineTagesInfo o;
                    bool exists = onlineByDate.TryGetValue(tag.Datum, out o);
                    // With an online entry, both a different text and a later local time are
                    // needed; without one, any non-empty text is sent whatever its time.
                    if (exists ? (text != (o.Text ?? "") && IsNewer(tag.LastModifiedTagesInfo, o.LastModified)) : text.Length > 0)
                    {
                        ZplOnlineTagesInfo info = new ZplOnlineTagesInfo();
                        info.Date = tag.Datum;
                        info.Text = text;
                        // Sent as UTC; IsNewer on the next run compares against this same value.
                        info.LastModified = tag.LastModifiedTagesInfo.ToUniversalTime();
                        info.LastModifiedBy = account.UserName;
                        export.Add(info);
                    }
                }
                if (export.Count > 0)
                    Send(HttpMethod.Post, "tagesinfos", export);
            }

            if (account.ImportTagesinfos)
            {
                // Uses the list fetched before the export; a day just exported is skipped because
                // its local time is still later than that online time.
                foreach (ZplOnlineTagesInfo o in online)
                {
                    int nr = Kalender.KalenderTagesNr(o.Date);
                    KalenderTag tag;
                    tage.TryGetValue(nr, out tag);
                    string text = tag != null ? (tag.Tagesinfo ?? "") : "";
                    // Skipped when the texts already match or the local text was changed at or
                    // after the online time; a day never changed here has MinValue and takes the
                    // online text.
                    if (text == (o.Text ?? "") || (tag != null && tag.LastModifiedTagesInfo != DateTime.MinValue && !IsNewer(o.LastModified, tag.LastModifiedTagesInfo)))
                        continue;
                    if (tag == null)
                    {
                        tag = new KalenderTag(o.Date);
                        tage.Add(nr, tag);
                    }
                    // Stores o.Text as received, null included.
                    tag.Tagesinfo = o.Text;
                    tag.LastModifiedTagesInfo = o.LastModified.ToLocalTime();
                    _changedDates.Add(tag.Datum);
                }
            }
        }

        #endregion

        #region HTTP

        /// <summary>
        /// schickt die Anfrage (body als JSON) und gibt den Text der Antwort zurück; 401/403 werfen
        /// UnauthorizedAccessException, andere Fehlercodes InvalidOperationException
        /// </summary>
        private string Send(HttpMethod method, string path, object body)
        {
            // Paths are relative and are resolved against BaseAddress, which ends with a slash.
            using (var request = new HttpRequestMessage(method, path))
            {
                if (body != null)
                    request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                // GetAwaiter().GetResult() blocks and rethrows the original exception, such as
                // HttpRequestException or TaskCanceledException on a timeout, instead of an
                // AggregateException, which the catch in DoSynchronisation tests for.
                using (HttpResponseMessage response = _client.SendAsync(request).GetAwaiter().GetResult())
                {
                    // The body is read before the status checks so that other failure codes can
                    // include it in the exception message.
                    string text = response.Content == null ? "" : response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    // 401 and 403 are checked before the general success test, otherwise they
                    // would surface as ordinary failures.
                    if (response.StatusCode == HttpStatusCode.Unauthorized || response.StatusCode == HttpStatusCode.Forbidden)
                        throw new UnauthorizedAccessException(string.Format("{0} {1}: {2}", method, path, (int)response.StatusCode));
                    if (!response.IsSuccessStatusCode)
                        throw new InvalidOperationException(string.Format("{0} {1}: {2} {3}", method, path, (int)response.StatusCode, text));
                    return text;
                }
            }
        }

        private T Get<T>(string path)
        {
            return JsonConvert.DeserializeObject<T>(Send(HttpMethod.Get, path, null));
        }

        private static string UtcParameter(DateTime localTime)
        {
            // Example: 1 March 00:00 local at UTC+1 becomes 23:00:00Z on the previous day, and
            // EscapeDataString turns each colon into %3A.
            return Uri.EscapeDataString(localTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture));
        }

        private static string DayRange(DateTime from, DateTime to)
        {
            // Only the date parts are written, without time zone conversion, unlike UtcParameter;
            // a time of day in from or to is dropped.
            return string.Format(CultureInfo.InvariantCulture, "from={0:yyyy-MM-dd}&to={1:yyyy-MM-dd}", from, to);
        }

        /// <summary>
        /// a neuer als b; beide Zeiten werden in UTC verglichen (lokale Zeiten des Zeitplaners,
        /// UTC-Zeiten der Online-Objekte)
        /// </summary>
        private static bool IsNewer(DateTime a, DateTime b)
        {
            // ToUniversalTime leaves Utc values as they are and treats Local and Unspecified ones
            // as local. Example: local 12:00 at UTC+1 against online 11:30 UTC compares 11:00 with
            // 11:30, so it is not newer; equal times never count as newer.
            return a.ToUniversalTime() > b.ToUniversalTime();
        }

        #endregion

        private bool NotifyChanges()
        {
            // Each list gets at most one notification per run and each changed date is passed
            // once; NotifyDataChanged follows only when something changed, and the return value
            // decides whether DoSynchronisation reports ChangesSaved.
            var dc = DataContainer.Instance;
            if (_farbenChanged)
                dc.Farben.NotifyDataListChanged();
            if (_kategorienChanged)
                dc.Kategorien.NotifyDataListChanged();
            if (_termineChanged)
                dc.Termine.NotifyTerminListeChanged();
            if (_changedDates.Count > 0)
                dc.Tage.NotifyTagesDatenChanged(_changedDates.Distinct().ToList());
            bool changed = _farbenChanged || _kategorienChanged || _termineChanged || _changedDates.Count > 0;
            if (changed)
                dc.NotifyDataChanged();
            return changed;
        }
    }
}
