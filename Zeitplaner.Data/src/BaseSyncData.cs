/*
 * Holds the import and export settings of a sync run as a plain data object whose properties only
 * read and write their backing fields, with no checks. Import and export each have their own flags
 * per item kind, an "all" flag and two start/end date ranges. The ignore list is the only member
 * the constructor sets up, so every other flag starts false and every date starts at
 * DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace Zeitplaner.Data
{
    public class BaseSyncData
    {
        /// <summary>
        /// Import flags per item kind; the class never ties them to the "all" flags or the date
        /// ranges, so any mix of values can be stored.
        /// </summary>
        private bool importTerms;
        private bool importTasks;

        private bool importNotes;
        private bool importContacts;
        private bool importAllTerms;
        private bool importAllTasks;
        /// <summary>
        /// The import date bounds are never checked against each other, so a start later than its
        /// end is kept as given.
        /// </summary>
        private DateTime importTerminStart;
        private DateTime importTerminEnd;
        private DateTime importAufgabenStart;
        private DateTime importAufgabenEnd;
        private bool importAllDayTerms;
        private bool exportTerms;
        private bool exportTasks;
        private bool exportTodos;
        private bool exportNotes;
        private bool exportPersons;
        private bool exportOrgs;
        private bool exportAllTerms;
        private bool exportAllTasks;
        /// <summary>
        /// Like the import bounds, these stay at DateTime.MinValue until something assigns them.
        /// </summary>
        private DateTime exportTerminStart;
        private DateTime exportTerminEnd;
        private DateTime exportAufgabenStart;
        private DateTime exportAufgabenEnd;
        private bool exportAllDayTerms;
        /// <summary>
        /// Sync and delete switches that are separate from the per-kind flags above; this class
        /// only stores them.
        /// </summary>
        private bool importSync;
        private bool exportSync;
        private bool deleteCancelledEvents;
        private bool deleteGoogleEvents;
        private bool execImportRules;
        /// <summary>
        /// Created empty by the constructor, so a fresh instance never returns null here.
        /// </summary>
        private List<string> ignoreList;
        public bool ImportTermine { get { return this.importTerms; } set { importTerms = value; } }
        public bool ImportAufgaben { get { return this.importTasks; } set {importTasks = value; } }
        public bool ImportNotes { get { return this.importNotes; } set { importNotes = value; } }
        public bool ImportContacts { get { return this.importContacts; } set { importContacts = value; } }
        public bool ImportAllTermine { get { return this.importAllTerms; } set { importAllTerms = value; } }
        public bool ImportAllAufgaben { get { return this.importAllTasks; } set { importAllTasks = value; } }
        public DateTime ImportTerminStart { get { return this.importTerminStart; } set { importTerminStart = value; } }
        public DateTime ImportTerminEnd { get { return this.importTerminEnd; } set { importTerminEnd = value; } }
        public DateTime ImportAufgabenStart { get { return this.importAufgabenStart; } set { importAufgabenStart = value; } }
        public DateTime ImportAufgabenEnd { get { return this.importAufgabenEnd; } set { importAufgabenEnd = value; } }
        public bool ImportAllDayTermine { get { return this.importAllDayTerms; } set { importAllDayTerms= value; } }
        public bool ExportTermine { get { return this.exportTerms; } set { exportTerms = value; } }
        public bool ExportAufgaben { get { return this.exportTasks; } set { exportTasks= value; } }
        public bool ExportTodos { get { return this.exportTodos; } set { exportTodos = value; } }
        public bool ExportNotes { get { return this.exportNotes; } set { exportNotes = value; } }
        public bool ExportPersons { get { return this.exportPersons; } set { exportPersons = value; } }
        public bool ExportOrgs { get { return this.exportOrgs; } set { exportOrgs = value; } }
        public bool ExportAllTermine { get { return this.exportAllTerms; } set { exportAllTerms = value; } }
        public bool ExportAllAufgaben { get { return this.exportAllTasks; } set { exportAllTasks = value; } }
        public DateTime ExportTerminStart { get { return this.exportTerminStart; } set { exportTerminStart = value; } }
        public DateTime ExportTerminEnd { get { return this.exportTerminEnd; } set { exportTerminEnd = value; } }
        public DateTime ExportAufgabenStart { get { return this.exportAufgabenStart; } set { exportAufgabenStart = value; } }
        public DateTime ExportAufgabenEnd { get { return this.exportAufgabenEnd; } set { exportAufgabenEnd = value; } }
        public bool ExportAllDayTermine { get { return this.exportAllDayTerms;} set { exportAllDayTerms = value; } }
        public bool ImportSync { get { return this.importSync; } set { importSync = value; } }
        public bool ExportSync { get { return this.exportSync; } set { exportSync = value;} }
        public bool DeleteCancelledEvents { get { return this.deleteCancelledEvents; } set { deleteCancelledEvents = value; } }
        public bool DeleteGoogleEvents { get { return this.deleteGoogleEvents; } set { deleteGoogleEvents = value; } }
        public bool ExecImportRules { get { return this.execImportRules; } set { execImportRules = value; } }
        /// <summary>
        /// The setter stores whatever list it gets, including null, and keeps the caller's list
        /// object rather than a copy, so later changes through either reference are seen by both.
        /// </summary>
        public List<string> IgnoreList { get { return this.ignoreList; } set { ignoreList = value; } }

        /// <summary>
        /// Only the list needs setting up here; the bool and DateTime fields already have their
        /// default values.
        /// </summary>
        public BaseSyncData()
        {
            IgnoreList = new List<string>();
        }
    }
}
