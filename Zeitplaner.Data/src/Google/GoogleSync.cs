/*
 * Synchronises appointments (Termin objects in DataContainer.Instance.Termine) with one Google
 * Calendar in both directions through the Google Calendar v3 API. DoSynchronisation resets the
 * per-run state, builds an authorised CalendarService, then runs color import, event import,
 * export and deletion in that order. The import pass fills _googleEvents and, through
 * SaveTerminId, the TerminIds list; export then skips those IDs and matches the remaining local
 * appointments against _googleEvents, and deletion looks up locally deleted IDs in the same list.
 * Conflicts are settled by comparing Termin.LastModified with the Google event's Updated time at
 * second precision, with a five-second margin.
 */
using Google.Apis.Auth.OAuth2;
using Google.Apis.Calendar.v3;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Services;
using Google.Apis.Util.Store;
using log4net;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Zeitplaner.Business;
using Zeitplaner.Business.Adressen;
using Zeitplaner.Business.DataLists;

namespace Zeitplaner.Data.Google
{
    public class GoogleSync : BaseCalendarSync
    {
        private static readonly ILog __logger = LogManager.GetLogger(typeof(GoogleSync));

        /// <summary>
        /// Name of the embedded manifest resource that holds the OAuth client configuration; it is
        /// read as a stream in CreateGoogleService and handed to GoogleClientSecrets.Load.
        /// </summary>
        private static readonly string ClientIdFileResourceName = "Zeitplaner.Data.client_id.json";
        /// <summary>
        /// Scope used when GoogleSyncData.ReadOnly is set; the other scope set grants full calendar
        /// access and is used otherwise.
        /// </summary>
        private static string[] ReadonlyScopes = { CalendarService.Scope.CalendarReadonly };
        private static string[] ManageScopes = { CalendarService.Scope.Calendar };
        private static string ApplicationName = "Zeitplaner4";

        private CalendarService _service;
        /// <summary>
        /// Every event returned by the list requests of the current run, including cancelled ones;
        /// export and deletion search this list instead of querying Google again.
        /// </summary>
        private List<Event> _googleEvents;
        /// <summary>
        /// Event colors fetched from Google in this run; SetZeitplanerTerminValues resolves an
        /// event's ColorId against this list, so it must be filled before events are imported.
        /// </summary>
        private List<GoogleColor> _googleColors;

        /// <summary>
        /// Set whenever local data was added, changed or deleted; DoSynchronisation turns it into
        /// the ChangesSaved flag of the result.
        /// </summary>
        private bool _changedData;
        /// <summary>
        /// Static and reset at the start of every DoSynchronisation, so the count covers only the
        /// most recent run, across all instances.
        /// </summary>
        private static int _requestCount;
        /// <summary>
        /// Used by InsertGoogleEvent: the local Termin ID becomes the Google event ID, so only IDs
        /// made solely of characters from this class are exported. An empty ID does not match
        /// because of the + quantifier.
        /// </summary>
        private Regex _googleIdRegex;

        /// <summary>
        /// Chooses per instance whether insert and update requests are sent with ExecuteAsync or
        /// Execute.
        /// </summary>
        private bool _execAsync = true;

        /// <param name="execAsync">Anfragen asynchron nach Google senden, oder synchron?</param>
        public GoogleSync(bool execAsync)
        {
            // Anchored at both ends, so the whole ID has to consist of the listed characters, not
            // just a part of it.
            _googleIdRegex = new Regex("^[0-9,a-v]+$");
            _execAsync = execAsync;
        }

        /// <summary>
        /// Runs one complete synchronisation and returns the accumulated CalendarSyncResultState
        /// flags. Nothing is done for events unless ImportTermine or ExportTermine is set; in that
        /// case the import always runs, even for an export-only setup, because export and deletion
        /// depend on the events it collects.
        /// </summary>
        public CalendarSyncResultState DoSynchronisation(GoogleSyncData data)
        {
            __logger.DebugFormat("Google Kalender Sync starten für Google Account: '{0}'.", data.GoogleAccountName);
           
            // All per-run collections and flags are rebuilt here, so one instance can be reused
            // for several runs without carrying IDs or events over.
            _requestCount = 0;
            _changedData = false;
            ErrorState = 0;
            TerminIds = new List<string>();
            AufgabenIds = new List<string>();
            NoteIds = new List<string>();
            ContactIds = new List<string>();
            _googleEvents = new List<Event>();
            _googleColors = new List<GoogleColor>();
            

            Connected = false;
            try
            {
                

                _service = CreateGoogleService(data);
                // Connected is set only after the service was built, so the catch block can tell
                // an authorisation or connection failure from a later failure while reading data.
                Connected = true;

                if (data.ImportTermine || data.ExportTermine)
                {
                    // Colors come first so that imported events can be given a matching local
                    // color.
                    ImportGoogleColors(data);

                    // ImportTermine rethrows its errors, so a failed import skips export and
                    // deletion and ends in the catch below with ErrorsOccurred.
                    ImportTermine(data);

                    if (data.ExportTermine)
                    {
                        // Export must follow the import: it skips the IDs recorded during import
                        // and compares against the fetched events.
                        ExportTermine(data);
                    }

                    if (data.DeleteGoogleEvents)
                    {
                        // Runs after export and uses the same fetched event list to find the
                        // Google events of appointments deleted locally.
                        DeleteGoogleEvents(data);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Connected)
                {
                    __logger.Error("Unexpected error reading google calendar data", ex);
                    ErrorState |= CalendarSyncResultState.ErrorsOccurred;
                }
                else
                {
                    __logger.Error("Error connecting to google calendar", ex);
                    ErrorState |= CalendarSyncResultState.ErrorConnect;
                }
            }

            // ChangesSaved is added even when error flags are set, because changes made before a
            // failure stay in the data container.
            if (_changedData)
            {
                ErrorState |= CalendarSyncResultState.ChangesSaved;
            }

            return ErrorState;
        }

        /// <summary>
        /// Every counted request waits 200 ms first, which spaces out calls to the Google API; with
        /// 50 requests a run spends about 10 seconds just waiting.
        /// </summary>
        private void IncRequestCount(int addCount)
        {
            Thread.Sleep(200);

            _requestCount += addCount;
        }

        private void IncRequestCount()
        {
            IncRequestCount(1);
        }

        /// <summary>
        /// Builds the CalendarService using OAuth user credentials. The token store is a file in
        /// the user's personal folder named after the account and the access mode. For an account
        /// name "max" the read-only store is ".credentials/zeitplaner4max.json" and the read/write
        /// store is ".credentials/zeitplaner4maxRW.json", so switching modes needs its own
        /// authorisation.
        /// </summary>
        private CalendarService CreateGoogleService(GoogleSyncData data)
        {
            __logger.Debug("Getting google service");

            UserCredential credential;
            
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(ClientIdFileResourceName))
            {
                string[] Scopes = ManageScopes;
                string readWriteSuffix = "RW";
                if (data.ReadOnly)
                {
                    Scopes = ReadonlyScopes;
                    readWriteSuffix = "";
                }

                string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string fileName = Path.Combine(folderPath, String.Format(".credentials/zeitplaner4{0}{1}.json", data.GoogleAccountName, readWriteSuffix));

                // AuthorizeAsync is blocked on with Result, so this call waits for the stored
                // token or for the interactive browser authorisation to finish; its exceptions
                // surface here and are reported as a connection error by DoSynchronisation.
                credential = GoogleWebAuthorizationBroker.AuthorizeAsync(
                    GoogleClientSecrets.Load(stream).Secrets,
                    Scopes,
                    "user",
                    CancellationToken.None,
                    new FileDataStore(fileName, true)).Result;
            }

            return new CalendarService(new BaseClientService.Initializer()
            {
                HttpClientInitializer = credential,
                ApplicationName = ApplicationName,
            });
        }

        private void ImportGoogleSettings()
        {
            IncRequestCount();
            var settings = _service.Settings.List().Execute();

            foreach (var setting in settings.Items)
            {
                __logger.DebugFormat("Google Calendar user setting: Id {0}, Value: {1}", setting.Id, setting.Value);
            }
        }

        /// <summary>
        /// Reads Google's event color palette into _googleColors and, when ImportAllColors is set,
        /// adds a local Farbe for every Google color that has no local counterpart yet, matched by
        /// its Google color ID.
        /// </summary>
        private void ImportGoogleColors(GoogleSyncData data)
        {
            IncRequestCount();
            var colors = _service.Colors.Get().Execute();

            var eventColors = colors.Event__;
            foreach (var eventColor in eventColors)
            {
                var gFarbe = new GoogleColor
                {
                    Id = eventColor.Key,
                    Name = eventColor.Value.ETag,
                    ForeColor = eventColor.Value.Foreground,
                    BackgroundColor = eventColor.Value.Background
                };

                // Contains depends on GoogleColor's equality; this check keeps the list free of
                // duplicates as defined by that equality.
                if (!_googleColors.Contains(gFarbe)) _googleColors.Add(gFarbe);
            }
            if (data.ImportAllColors)
            {
                foreach (var gFarbe in _googleColors)
                {
                    var farbe = DataContainer.Instance.Farben.GetFarbeByGoogleId(gFarbe.Id);
                    if (farbe == null)
                    {
                        farbe = gFarbe.ConvertToNewFarbe();
                        DataContainer.Instance.Farben.Add(farbe);
                        _changedData = true;
                        __logger.DebugFormat("Farbe '{0}' wurde von Google importiert.", farbe.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Pages through the calendar's events, stores each one in _googleEvents and hands it to
        /// CheckAndImportOrUpdateTermin, which decides between adding, updating, deleting locally
        /// or ignoring.
        /// </summary>
        private void ImportTermine(GoogleSyncData data)
        {
            __logger.Debug("importing events from google");
            try
            {
                var request = _service.Events.List(data.CalendarId);
                // Without ImportAllTermine, only events in the configured time window are
                // requested from Google.
                if (!data.ImportAllTermine)
                {
                    request.TimeMin = data.ImportTerminStart;
                    request.TimeMax = data.ImportTerminEnd;
                }
                // Deleted events must be returned too: their "cancelled" status is what triggers
                // the local deletion in CheckAndImportOrUpdateTermin.
                request.ShowDeleted = true;
                // SingleEvents expands recurring events into single instances, which is also
                // required by the Google API for ordering by start time.
                request.SingleEvents = true;
                // Zero or a negative value leaves the page size to the API's default.
                if (data.ResultsPerPage > 0)
                {
                    request.MaxResults = data.ResultsPerPage;
                }
                request.OrderBy = EventsResource.ListRequest.OrderByEnum.StartTime;

                int count = 0;
                // maxItems grows page by page, so the progress total is only the number of events
                // seen so far, not the final count; with pages of 250 the total reads 250, then
                // 500, and so on.
                int maxItems = 0;
                Events events = null;
                do
                {
                    IncRequestCount();
                    events = request.Execute();
                    if (events.Items != null && events.Items.Count > 0)
                    {
                        maxItems += events.Items.Count;
                        foreach (var eventItem in events.Items)
                        {
                            count++;
                            ReportProgress("Termine im Google Kalender auf Änderungen prüfen", count, maxItems);
                            _googleEvents.Add(eventItem);
                            CheckAndImportOrUpdateTermin(eventItem, data, -1, count, maxItems);
                        }
                    }

                    // The page token is copied to the request before the loop condition checks it,
                    // so the next Execute returns the following page; the loop ends with the first
                    // page that has no token.
                    if (!string.IsNullOrEmpty(events.NextPageToken))
                    {
                        request.PageToken = events.NextPageToken;
                    }
                }
                while (!string.IsNullOrEmpty(events.NextPageToken));
            }
            catch (Exception ex)
            {
                __logger.Error("Error executing google get events", ex);
                throw;
            }
        }

        /// <summary>
        /// Decides what happens to one Google event. A temporary Termin carrying only its basic
        /// values is used to find the local appointment by equality or by equal start and name; no
        /// match means import, a match means local deletion for cancelled events or a possible
        /// update.
        /// </summary>
        private void CheckAndImportOrUpdateTermin(Event item, GoogleSyncData data, int recurrenceNumber, int count, int maxItems)
        {
            var t = new Termin();
            try
            {
                // Events with dates that cannot be read (mixed or unparsable start and end) throw
                // here and are skipped without further handling.
                SetZeitplanerTerminBasicIdentificationValues(t, item, recurrenceNumber);
            }
            catch (Exception)
            {
                return;
            }

            var tListe = DataContainer.Instance.Termine;
            // The fallback on start and name links Google events to local appointments that carry
            // a different ID; when several entries match, Find returns the first one.
            Termin foundT = tListe.Find(searchItem => searchItem.Equals(t) || (searchItem.Start == t.Start && searchItem.Name == t.Name));
            if (foundT == null)
            {
                // kein Termin gefunden mit der Id oder nach Start sowie nach Name
                if (CheckTerminIsDeleted(item.Id))
                {
                    // Termin wurde vorher bereits im Zeitplaner gelöscht, ignorieren
                    return;
                }
                // Termin nicht im Zeitplaner vorhanden
                else if (item.Status != "cancelled" && data.ImportTermine && (data.IgnoreList == null || !data.IgnoreList.Contains(t.Name)))
                {
                    // This second range check filters within the fetched events, so with
                    // ImportAllTermine off only starts inside the window are added.
                    if (data.ImportAllTermine || (t.Start >= data.ImportTerminStart && t.Start <= data.ImportTerminEnd))
                    {
                        // t hat die gleiche Id beim Import
                        SaveTerminId(t.ID);

                        ReportProgress("Neuen Termin im Zeitplaner hinzufügen", count, maxItems);
                        try
                        {
                            // A new appointment gets all values and runs the import rules; a
                            // failure is logged and only this event is lost.
                            SetZeitplanerTerminValues(t, item, recurrenceNumber, data.ExecImportRules, true);
                            DataContainer.Instance.Termine.Add(t);
                            _changedData = true;

                            __logger.DebugFormat("Neuer Termin wurde von Google importiert: {0}", t.ToString());
                        }
                        catch (Exception ex)
                        {
                            __logger.Error("Kann Termin nicht importieren", ex);
                        }
                    }
                }
            }
            else
            {
                // der Termin existiert bereits im Zeitplaner, Name und Start sind gleich, oder id ist gleich

                if (item.Status == "cancelled")
                {
                    // gelöschter Eintrag, Termin im Zpl wird gelöscht
                    SaveTerminId(t.ID);
                    // The ID is saved before this check, so even when cancelled events are not
                    // deleted locally, the export pass will not send this appointment back to
                    // Google.
                    if (data.DeleteCancelledEvents)
                    {
                        string googleCancelEventUpdateDate = "";
                        string terminCreated = t.Created.ToString();
                        if (item.Updated.HasValue)
                            googleCancelEventUpdateDate = item.Updated.Value.ToString();

                        __logger.DebugFormat("Termin im Zpl wird gelöscht: zugehörige Datumswerte: Google Item Updated {0}, zpl termin created {1}",
                            googleCancelEventUpdateDate, terminCreated);

                        ReportProgress("Termin im Zeitplaner löschen", count, maxItems);
                        DataOperations.DeleteSingleTermin(foundT, false);
                        _changedData = true;

                        __logger.DebugFormat("Termin wurde im Zeitplaner durch gelöschten Termin in Google gelöscht: {0}", foundT.ToString());
                    }
                }
                else if (data.ImportSync)
                    SyncImportTermin(foundT, item, count, maxItems);
            }
        }

        private bool CheckTerminIsDeleted(string eventId)
        {
            var deletedTerminIds = DataContainer.Instance.Termine.GetDeletedTerminIds;
            foreach (var id in deletedTerminIds)
            {
                if (id == eventId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adopts Google's version of a matched appointment when Google's Updated time is later
        /// than the local LastModified. At second precision any later time only records the ID,
        /// which keeps export from overwriting this appointment; values are copied only when Google
        /// is more than 5 seconds ahead. Example: local 10:00:00, Google 10:00:03 records the ID
        /// only; Google 10:00:06 also copies the values.
        /// </summary>
        private void SyncImportTermin(Termin t, Event item, int count, int maxItems)
        {
            if (item.Updated.HasValue && t.LastModified.RemoveMiSecs() < item.Updated.Value.RemoveMiSecs())
            {
                // Termin kann im Zeitplaner erneut möglicherweise verändert worden sein, 
                // solle ID gespeichert sein, sodass bei einer Synchronisation dieser am Ende gelöscht wird.
                // (in DataOperations.SynchroniseTerminImportDeletedTerminIds(ExportFormat exportFormat))
                SaveTerminId(t.ID);

                if (t.LastModified.AddSeconds(5) < item.Updated.Value)
                {
                    // Termin in Zeitplaner ist älter, Termin aus dem Kalender wird in den Zeitplaner hinzugefügt
                    var wasChanged = SetZeitplanerTerminValues(t, item, -1, false, false);

                    if (wasChanged)
                    {
                        ReportProgress("Termin im Zeitplaner aktualisieren", count, maxItems);
                        _changedData = true;
                        __logger.DebugFormat("Termin wurde im Zeitplaner aktualisiert: {0}", t.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Copies dates, ID, location, name and description from the event into the Termin and
        /// reports whether anything differed. Both start and end must either carry a time or be
        /// date-only; any mix is logged and thrown as an unknown format.
        /// </summary>
        private bool SetZeitplanerTerminBasicIdentificationValues(Termin t, Event item, int recurrenceNumber)
        {
            bool wasChanged = false;

            if (item.Start.DateTime.HasValue && item.End.DateTime.HasValue)
            {
                // inlclue time info
                if (t.GanzTaegig || t.Start.RemoveMiSecs() != item.Start.DateTime.Value.RemoveMiSecs() || t.SaveEnd.RemoveMiSecs() != item.End.DateTime.Value.RemoveMiSecs())
                {
                    t.GanzTaegig = false;
                    t.Start = item.Start.DateTime.Value.RemoveMiSecs();
                    t.Ende = item.End.DateTime.Value.RemoveMiSecs();
                    wasChanged = true;
                }
            }
            else if (item.Start.DateTime==null && item.End.DateTime==null)
            {
                // Exclude time info: Date only
                if (!t.GanzTaegig)
                {
                    t.GanzTaegig = true;
                    wasChanged = true;
                }

                DateTime start;
                DateTime end;
                try
                {
                    // Date-only values are parsed with the invariant culture, so the result does
                    // not depend on the machine's regional settings.
                    start = DateTime.Parse(item.Start.Date, DateTimeFormatInfo.InvariantInfo).Date;
                    end = DateTime.Parse(item.End.Date, DateTimeFormatInfo.InvariantInfo).Date;
                }
                catch(Exception ex)
                {
                    __logger.Error(String.Format("Error parsing start or end date {0}, {1}", item.Start.Date, item.End.Date), ex);
                    throw;
                }


                // Compared against SaveEnd, which corresponds to Google's exclusive end. Example:
                // a one-day event from day D with Google end D+1 gives Start = D and Ende = D,
                // whose SaveEnd is again D+1, so a second import sees no change.
                if (t.Start.RemoveMiSecs() != start.RemoveMiSecs() || t.SaveEnd.RemoveMiSecs() != end.RemoveMiSecs())
                {
                    t.Start = start.RemoveMiSecs();
                    // Google's end date is exclusive, Ende is the last day (SaveEnd = Ende + 1)
                    t.Ende = end.AddDays(-1).RemoveMiSecs();
                    wasChanged = true;
                }
            }
            else
            {
                __logger.Error(String.Format("Unknown date format {0}, {1}", item.Start.Date, item.End.Date));
                throw new Exception("Unkown date format. Cannot import google event.");
            }

            if (t.ID != item.Id)
            {
                t.ID = item.Id;
                wasChanged = true;
            }

            // Null and empty are treated as equal, so a null location on one side and an empty one
            // on the other is not reported as a change; the same rule is used for name and
            // description below.
            if (t.Ort != item.Location && (!(String.IsNullOrEmpty(t.Ort) && String.IsNullOrEmpty(item.Location))))
            {
                t.Ort = item.Location;
                wasChanged = true;
            }
            if (t.Name != item.Summary && (!(String.IsNullOrEmpty(t.Name) && String.IsNullOrEmpty(item.Summary))))
            {
                t.Name = item.Summary;
                wasChanged = true;
            }
            if (t.Details != item.Description && (!(String.IsNullOrEmpty(t.Details) && String.IsNullOrEmpty(item.Description))))
            {
                t.Details = item.Description;
                wasChanged = true;
            }
            return wasChanged;
        }

        /// <summary>
        /// Applies the basic values and then attendees, reminder, color, creator data, visibility,
        /// modification time and, if requested, the import rules. The returned flag covers only
        /// fields that count as content changes: Created, CreatedBy and LastModified are updated
        /// without setting it.
        /// </summary>
        private bool SetZeitplanerTerminValues(Termin t, Event item, int recurrenceNumber, bool execImportRules, bool isNewCreatedTermin)
        {
            var wasChanged = SetZeitplanerTerminBasicIdentificationValues(t, item, recurrenceNumber);
            
            // Attendees
            if (item.Attendees != null)
            {
                // Attendees are only added, never removed, and only when a local person with that
                // e-mail address exists; unknown addresses are skipped.
                foreach (var attendee in item.Attendees)
                {
                    var email = attendee.Email;
                    if (!String.IsNullOrEmpty(email))
                    {
                        var person = DataContainer.Instance.Persons.FindByEmail(email);
                        if (person != null)
                        {
                            try
                            {
                                if (!t.Attendees.Contains(person))
                                {
                                    t.Attendees.Add(person);
                                    wasChanged = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                __logger.Error("Error adding person to event attendees", ex);
                            }
                        }
                        
                    }
                }
            }

            // Reminder
            if (item.Reminders != null && t.Start > DateTime.Now)
            {
                if (t.Alarm == null)
                {
                    t.Alarm = new AlarmAbsolut();
                    wasChanged = true;
                }
                // Google's default reminder is mapped to fixed local values: a 30-minute
                // pre-warning repeated every 15 minutes.
                if (item.Reminders.UseDefault.HasValue && item.Reminders.UseDefault.Value)
                {
                    var preWarningTimeSpan = new TimeSpan(0, 30, 0);
                    var repeatTimeSpan = new TimeSpan(0, 15, 0);

                    if (t.Alarm.PreWarningTimeSpan != preWarningTimeSpan || t.Alarm.RepeatTimeSpan != repeatTimeSpan || !t.Alarm.IsActive)
                    {
                        t.Alarm.PreWarningTimeSpan = preWarningTimeSpan;
                        t.Alarm.RepeatTimeSpan = repeatTimeSpan;
                        t.Alarm.IsActive = true;

                        wasChanged = true;
                    }
                }
                else if (item.Reminders.Overrides != null && item.Reminders.Overrides.Count > 0)
                {
                    // Only the first override is used. The pre-warning is at least 10 minutes and
                    // the repeat is half the pre-warning once it exceeds 20 minutes. Examples: 60
                    // gives 60 and 30, 15 gives 15 and 10, 5 gives 10 and 10.
                    var eventReminder = item.Reminders.Overrides[0];
                    if (eventReminder.Minutes.HasValue)
                    {
                        var preWarnMinutes = 10;
                        var repeatMinutes = 10;

                        if (eventReminder.Minutes.Value > 10)
                        {
                            preWarnMinutes = eventReminder.Minutes.Value;
                        }
                        if (eventReminder.Minutes.Value > 20)
                        {
                            repeatMinutes = eventReminder.Minutes.Value / 2;
                        }

                        var preWarningTimeSpan = new TimeSpan(0, preWarnMinutes, 0);
                        var repeatTimeSpan = new TimeSpan(0, repeatMinutes, 0);
                        if (t.Alarm.PreWarningTimeSpan != preWarningTimeSpan || t.Alarm.RepeatTimeSpan != repeatTimeSpan || !t.Alarm.IsActive)
                        {
                            t.Alarm.PreWarningTimeSpan = preWarningTimeSpan;
                            t.Alarm.RepeatTimeSpan = repeatTimeSpan;
                            t.Alarm.IsActive = true;

                            wasChanged = true;
                        }
                    }
                }
            }
            else
            {
                if (t.Alarm != null)
                {
                    t.Alarm = null;
                    wasChanged = true;
                }
            }

            // Color
            if (!String.IsNullOrEmpty(item.ColorId))
            {
                // The color is looked up among the colors fetched in this run; an ID missing from
                // that list leaves the appointment's color untouched.
                var gFarbe = _googleColors.FirstOrDefault(x => x.Id == item.ColorId);
                if (gFarbe != null)
                {
                    var farbe = DataContainer.Instance.Farben.GetFarbeByGoogleId(item.ColorId);
                    if (farbe == null)
                    {
                        farbe = gFarbe.ConvertToNewFarbe();
                        DataContainer.Instance.Farben.Add(farbe);
                        _changedData = true;
                    }
                    // A local color whose Google parent color already has this ID is kept, so a
                    // more specific local color is not replaced by the generic Google one.
                    if (t.Farbe != null && t.Farbe.GoogleSuperFarbe != null && t.Farbe.GoogleSuperFarbe.GoogleId == item.ColorId)
                    {
                        // no change
                    }
                    else if (t.Farbe != farbe)
                    {
                        t.Farbe = farbe;
                        wasChanged = true;
                    }
                }
            }

            // Created Date/Creator
            if (item.Created.HasValue && t.Created != item.Created.Value)
            {
                t.Created = item.Created.Value;
            }
            if (item.Creator != null && !String.IsNullOrEmpty(item.Creator.DisplayName) && t.CreatedBy != item.Creator.DisplayName)
            {
                t.CreatedBy = item.Creator.DisplayName;
            }

            // is private
            var isPrivate = item.Visibility != null && (item.Visibility == "private" || item.Visibility == "confidential");
            if (t.IsPrivate != isPrivate)
            {
                t.IsPrivate = isPrivate;
                wasChanged = true;
            }

            // Last Modified
            if (item.Updated.HasValue && t.LastModified.RemoveMiSecs() != item.Updated.Value.RemoveMiSecs())
            {
                t.LastModified = item.Updated.Value.RemoveMiSecs();
            }

            // check and execute import rules
            if (execImportRules)
            {
                if (CheckAndExecuteImportRules(t))
                {
                    wasChanged = true;
                }
            }
            return wasChanged;
        }

        /// <summary>
        /// Applies only the first import rule that matches the appointment and returns what that
        /// rule reports; later rules are not checked, even when the first one changes nothing.
        /// </summary>
        protected bool CheckAndExecuteImportRules(Termin termin)
        {
            foreach (ImportRule rule in DataContainer.Instance.ImportRules)
            {
                if (rule.Matches(termin))
                {
                    return rule.SetRuleData(termin);
                }
            }

            return false;
        }

        /// <summary>
        /// Walks all local appointments and, for those in range and not handled during import,
        /// inserts a new Google event or updates the matching one. Any exception ends the remaining
        /// export, sets ErrorCreate and lets DoSynchronisation continue with the deletion.
        /// </summary>
        private void ExportTermine(GoogleSyncData data)
        {
            __logger.Debug("Exportieren der Termine nach Google...");
            try
            {
                // Export all termine
                int maxItems = DataContainer.Instance.Termine.Count;
                int count = 0;
                foreach (var t in DataContainer.Instance.Termine)
                {
                    count++;
                    ReportProgress("Termine im Zeitplaner auf Änderungen prüfen", count, maxItems);
                    // IDs recorded during import belong to appointments that Google deleted or
                    // changed more recently; skipping them keeps the Google version.
                    if (!TerminIds.Contains(t.ID))
                    {
                        if (data.ExportAllTermine || (t.Start >= data.ExportTerminStart && t.Start <= data.ExportTerminEnd))
                        {
                            // A match is searched only among the events fetched by the import, so
                            // with a limited import window an appointment outside it counts as new
                            // and is inserted.
                            var ev = FindGoogleEvent(t);
                            if (ev == null)
                            {
                                InsertGoogleEvent(t, data, count, maxItems);
                            }
                            else
                            {
                                SyncExportTermin(t, ev, data, count, maxItems);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                __logger.Error("Error creating google events", ex);
                ErrorState |= CalendarSyncResultState.ErrorCreate;
            }

            __logger.Debug("...Exportieren der Termine abgeschlossen.");
        }

        /// <summary>
        /// Inserts the appointment as a new Google event that keeps the local ID, so later runs can
        /// match both by ID. IDs outside the allowed character set are only logged and never
        /// exported.
        /// </summary>
        private void InsertGoogleEvent(Termin t, GoogleSyncData data, int count, int maxItems)
        {
            if (_googleIdRegex.IsMatch(t.ID))
            {
                ReportProgress("Neuer Termin in Google Kalender exportieren", count, maxItems);
                IncRequestCount();

                var gEvent = CreateNewEvent(t.ID);
                SetGoogleEventValues(gEvent, t, data);

                try
                {
                    var insertR = _service.Events.Insert(gEvent, data.CalendarId);
                    if (_execAsync)
                    {
                        insertR.ExecuteAsync();
                    }
                    else
                    {
                        insertR.Execute();
                    }

                    __logger.DebugFormat("Termin wurde nach Google exportiert: {0}", t.ToString());
                }
                catch (Exception ex)
                {
                    __logger.Error(String.Format("Error inserting event {0} with id {1}", t, t.ID), ex);
                    ErrorState |= CalendarSyncResultState.ErrorCreate;
                }
            }
            else
            {
                __logger.WarnFormat("Id {0} does not match GoogleCalenderId pattern, Termin will not exported to google: {1}.", t.ID, t);
            }
        }

        /// <summary>
        /// Start and End are created empty so that SetGoogleEventValues can set their fields
        /// directly.
        /// </summary>
        private Event CreateNewEvent(string eventId)
        {
            return new Event
            {
                Id = eventId,
                Start = new EventDateTime(),
                End = new EventDateTime()
            };
        }

        /// <summary>
        /// Writes the appointment's values into the event and returns whether any content field
        /// differed; the event's Updated and Created times are set without affecting the result.
        /// </summary>
        private bool SetGoogleEventValues(Event ev, Termin t, GoogleSyncData data)
        {
            bool hasUpdated = false;

            // All-day appointments are written as dates, with SaveEnd as the exclusive end date
            // that Google expects; this is the reverse of the conversion done on import.
            if (t.GanzTaegig)
            {
                if (ev.Start.Date != t.Start.ToString("yyyy-MM-dd"))
                {
                    ev.Start.Date = t.Start.ToString("yyyy-MM-dd");
                    hasUpdated = true;
                }
                if (ev.End.Date != t.SaveEnd.ToString("yyyy-MM-dd"))
                {
                    ev.End.Date = t.SaveEnd.ToString("yyyy-MM-dd");
                    hasUpdated = true;
                }
            }
            else
            {
                // Timed appointments use Ende directly, since timed Google events carry their real
                // end time.
                if (ev.Start.DateTime.RemoveMiSecs() != t.Start.RemoveMiSecs())
                {
                    ev.Start.DateTime = t.Start.RemoveMiSecs();
                    hasUpdated = true;
                }
                if (ev.End.DateTime.RemoveMiSecs() != t.Ende.RemoveMiSecs())
                {
                    ev.End.DateTime = t.Ende.RemoveMiSecs();
                    hasUpdated = true;
                }
            }

            // Time Zone
            if (ev.Start.TimeZone != data.IanaTimeZoneName)
            {
                ev.Start.TimeZone = data.IanaTimeZoneName;
                hasUpdated = true;
            }
            if (ev.End.TimeZone != data.IanaTimeZoneName)
            {
                ev.End.TimeZone = data.IanaTimeZoneName; ;
                hasUpdated = true;
            }

            // Name
            if (ev.Summary != t.Name)
            {
                ev.Summary = t.Name;
                hasUpdated = true;
            }

            // Details
            if (ev.Description != t.Details && (!(String.IsNullOrEmpty(ev.Description) && String.IsNullOrEmpty(t.Details))))
            {
                ev.Description = t.Details;
                hasUpdated = true;
            }

            // Location
            var locationStr = t.LocationAdressString();
            if (ev.Location != locationStr && (!(String.IsNullOrEmpty(ev.Location) && String.IsNullOrEmpty(locationStr))))
            {
                ev.Location = t.LocationAdressString();
                hasUpdated = true;
            }

            // Reminder
            if (t.Alarm != null && t.Alarm.IsActive)
            {
                if (ev.Reminders == null)
                {
                    ev.Reminders = new Event.RemindersData();
                }
                if (ev.Reminders.Overrides == null)
                {
                    ev.Reminders.Overrides = new List<EventReminder>();
                }
                if (ev.Reminders.Overrides.Count == 0)
                {
                    ev.Reminders.Overrides.Add(new EventReminder { Minutes = (int)t.Alarm.PreWarningTimeSpan.TotalMinutes, Method = "popup" });
                    hasUpdated = true;
                }
                else
                {
                    var min = ev.Reminders.Overrides[0].Minutes;
                    if (min != (int)t.Alarm.PreWarningTimeSpan.TotalMinutes)
                    {
                        ev.Reminders.Overrides[0].Minutes = ((int)t.Alarm.PreWarningTimeSpan.TotalMinutes);
                        hasUpdated = true;
                    }
                }
                // Custom overrides are ignored by Google while UseDefault is true, so it is
                // switched off whenever an alarm is exported.
                if (!ev.Reminders.UseDefault.HasValue || ev.Reminders.UseDefault.Value)
                {
                    ev.Reminders.UseDefault = false;
                    hasUpdated = true;
                }
            }

            // The appointment's own Google color ID takes precedence; otherwise the parent color's
            // ID is used, and without either the event's color is left alone.
            if (t.Farbe != null)
            {
                if (!String.IsNullOrEmpty(t.Farbe.GoogleId))
                {
                    if (ev.ColorId != t.Farbe.GoogleId)
                    {
                        ev.ColorId = t.Farbe.GoogleId;
                        hasUpdated = true;
                    }
                }
                else if (t.Farbe.GoogleSuperFarbe != null && (!String.IsNullOrEmpty(t.Farbe.GoogleSuperFarbe.GoogleId)))
                {
                    if (ev.ColorId != t.Farbe.GoogleSuperFarbe.GoogleId)
                    {
                        ev.ColorId = t.Farbe.GoogleSuperFarbe.GoogleId;
                        hasUpdated = true;
                    }
                }
            }

            // Private appointments become "private"; otherwise any visibility other than empty or
            // "default" is reset to "default", so "confidential" set in Google is overwritten.
            if (t.IsPrivate)
            {
                if (ev.Visibility != "private")
                {
                    ev.Visibility = "private";
                    hasUpdated = true;
                }
            }
            else
            {
                if (!String.IsNullOrEmpty(ev.Visibility) && ev.Visibility != "default")
                {
                    ev.Visibility = "default";
                    hasUpdated = true;
                }
            }

            // Updated is set from the local modification time for every call, whether or not
            // anything else changed.
            ev.Updated = t.LastModified.RemoveMiSecs();
            if (!ev.Created.HasValue)
            {
                ev.Created = t.Created.RemoveMiSecs();
            }

            return hasUpdated;
        }

        /// <summary>
        /// Matches by ID first or by equal name and exact start time; all-day Google events have no
        /// DateTime and can only match by ID.
        /// </summary>
        private Event FindGoogleEvent(Termin t)
        {
            foreach (var e in _googleEvents)
            {
                if (e.Id == t.ID || (e.Summary == t.Name && (e.Start.DateTime.HasValue && e.Start.DateTime.Value == t.Start)))
                {
                    return e;
                }
            }
            return null;
        }

        private Event FindGoogleEventById(string id)
        {
            foreach (var e in _googleEvents)
            {
                if (e.Id == id)
                {
                    return e;
                }
            }
            return null;
        }

        /// <summary>
        /// Pushes local values only when Google has no Updated time or the local LastModified is
        /// more than 5 seconds later. Example: Google 10:00:00, local 10:00:04 sends nothing; local
        /// 10:00:06 updates the event.
        /// </summary>
        private void SyncExportTermin(Termin t, Event ev, GoogleSyncData data, int count, int maxItems)
        {
            if (!ev.Updated.HasValue || ev.Updated.Value.RemoveMiSecs().AddSeconds(5) < t.LastModified.RemoveMiSecs())
            {
                UpdateGoogleTerminValues(ev, t, data, count, maxItems);
            }
        }

        private void UpdateGoogleTerminValues(Event ev, Termin t, GoogleSyncData data, int count, int maxItems)
        {
            // A request is sent only when at least one content field differed, so unchanged
            // appointments cost no API call.
            var wasUpdated = SetGoogleEventValues(ev, t, data);
            if (wasUpdated)
            {
                ReportProgress("Termin im Google Kalender aktualisieren", count, maxItems);
                IncRequestCount();

                try
                {
                    var updateR = _service.Events.Update(ev, data.CalendarId, ev.Id);
                    if (_execAsync)
                    {
                        updateR.ExecuteAsync();
                    }
                    else
                    {
                        updateR.Execute();
                    }

                    __logger.DebugFormat("Termin wurde in Google aktualisiert: {0}", t.ToString());
                }
                catch (Exception ex)
                {
                    __logger.Error(String.Format("Error updating event {0} with id {1} in Google", t, t.ID), ex);
                    // An update failure is reported with the same flag as a failed insert.
                    ErrorState |= CalendarSyncResultState.ErrorCreate;
                }
            }
        }

        /// <summary>
        /// Handles IDs of appointments deleted locally. An ID whose Google event is found and not
        /// cancelled is deleted in Google and then removed from the list; if that request fails,
        /// the ID stays for the next run. IDs without a fetched event, or whose event is already
        /// cancelled, are removed without a request.
        /// </summary>
        private void DeleteGoogleEvents(GoogleSyncData data)
        {
            var count = 0;
            var deletedTerminIds = DataContainer.Instance.Termine.GetDeletedTerminIds;
            // maxItems counts all deleted IDs while count rises only for real delete requests, so
            // the progress can end below the total.
            var maxItems = deletedTerminIds.Count();
            foreach (string terminId in deletedTerminIds)
            {
                var googleEvent = FindGoogleEventById(terminId);
                if (googleEvent != null && googleEvent.Status != "cancelled")
                {
                    count++;
                    ReportProgress("Termin im Google Kalender löschen", count, maxItems);
                    IncRequestCount();

                    var requestDelete = _service.Events.Delete(data.CalendarId, terminId);
                    string delResult = "";
                    try
                    {
                        delResult = requestDelete.Execute();
                        DataContainer.Instance.Termine.RemoveDeletedTerminId(terminId);
                        _changedData = true;
                        __logger.DebugFormat("Termin wurde in Google gelöscht {0}", terminId);
                    }
                    catch (Exception ex)
                    {
                        __logger.Error(String.Format("Error deleting google Event with id {0}, result: {1}", terminId, delResult), ex);
                    }
                }
                else
                {
                    // Also applies to events outside the fetched import window, since they are not
                    // in _googleEvents; their IDs are dropped without deleting anything in Google.
                    DataContainer.Instance.Termine.RemoveDeletedTerminId(terminId);
                    _changedData = true;
                }
            }
        }
    }
}
