/*
 * Base class for calendar synchronization that collects the IDs of appointments, tasks, notes and
 * contacts seen during a sync and lets subclasses report progress through an event. Each Save
 * method appends an ID to its list only if it is not already there, and all but the appointment
 * one log which case occurred. Progress reports reach subscribers of SyncProgressChanged.
 */
#region

using System;
using System.Collections.Generic;
using log4net;
using Zeitplaner.Business;

#endregion

namespace Zeitplaner.Data
{
    public class BaseCalendarSync
    {
        #region Felder

        /// <summary>
        /// The four ID lists are not created here, so a subclass must assign them before any Save
        /// method runs.
        /// </summary>
        protected List<string> TerminIds;
        protected List<string> AufgabenIds;
        protected List<string> NoteIds;
        protected List<string> ContactIds;
        public event EventHandler<SyncProgressEventArgs> SyncProgressChanged;
        protected bool Connected = false;

        #endregion

        #region .ctor

        #endregion

        #region Public Methods

        protected void ReportProgress(string s, int c, int max)
        {
            // With no subscribers the event is null and nothing is raised.
            if (SyncProgressChanged != null)
            {
                SyncProgressChanged(this, new SyncProgressEventArgs(s, c, max));
            }
        }

        #endregion

        #region Private Methods

        protected void SaveTerminId(string id)
        {
            // Contains scans the list linearly, so saving "A" twice keeps a single entry.
            if (!TerminIds.Contains(id))
            {
                TerminIds.Add(id);
            }
        }

        protected void SaveAufgabenId(string id)
        {
            if (!AufgabenIds.Contains(id))
            {
                __logger.Debug("Aufgaben ID wird gespeichert");
                AufgabenIds.Add(id);
            }
            else
            {
                __logger.Debug("Aufgaben ID ist schon gespeichert");
            }
        }

        protected void SaveNotizId(string id)
        {
            if (!NoteIds.Contains(id))
            {
                __logger.Debug("Notiz ID wird gespeichert");
                NoteIds.Add(id);
            }
            else
            {
                __logger.Debug("Notiz ID existiert schon");
            }
        }

        protected void SaveKontaktId(string id)
        {
            if (!ContactIds.Contains(id))
            {
                __logger.Debug("Person ID speichern");
                ContactIds.Add(id);
            }
            else
            {
                __logger.Debug("Person ID ist schon gespeichert");
            }
        }

        #endregion

        #region Variables

        private static readonly ILog __logger = LogManager.GetLogger(typeof(BaseCalendarSync));

        /// <summary>
        /// This is static, so one value is shared by every instance; it starts as Successful.
        /// </summary>
        protected static CalendarSyncResultState ErrorState = CalendarSyncResultState.Successful;

        #endregion
    }
}
