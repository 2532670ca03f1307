// Stands in for Outlook (Microsoft.Office.Interop.Outlook): an appointment of the calendar folder,
// single or a series with its recurrence pattern, or one occurrence of a series.
using System;

namespace Microsoft.Office.Interop.Outlook
{
    public class AppointmentItem
    {
        private readonly ItemDaten _daten = new ItemDaten(OlDefaultFolders.olFolderCalendar);
        private RecurrencePattern _muster;

        // bei einem Vorkommen: die Serie und der Beginn, den das Muster ihm gibt
        private AppointmentItem _serie;
        private DateTime _originalStart;

        internal AppointmentItem()
        {
            Start = OutlookStore.KeinDatum;
            End = OutlookStore.KeinDatum;
            Subject = Location = Body = Categories = ReminderSoundFile = string.Empty;
            Importance = OlImportance.olImportanceNormal;
        }

        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Subject { get; set; }
        public string Location { get; set; }
        public string Body { get; set; }
        public bool AllDayEvent { get; set; }
        public OlImportance Importance { get; set; }
        public bool ReminderSet { get; set; }
        public int ReminderMinutesBeforeStart { get; set; }
        public bool ReminderPlaySound { get; set; }
        public string ReminderSoundFile { get; set; }
        public string Categories { get; set; }

        /// <summary>
        /// The user who saved the appointment first.
        /// </summary>
        public string Organizer { get; private set; }

        public string EntryID { get { return _daten.EntryID; } }
        public DateTime CreationTime { get { return _daten.CreationTime; } }
        public DateTime LastModificationTime { get { return _daten.LastModificationTime; } }

        /// <summary>
        /// True once the appointment has a recurrence pattern (and for its occurrences).
        /// </summary>
        public bool IsRecurring
        {
            get { return _muster != null; }
        }

        /// <summary>
        /// The pattern of the series; as in Outlook a single appointment becomes a series by
        /// asking for it (weekly from its start day on, without end, until changed).
        /// </summary>
        public RecurrencePattern GetRecurrencePattern()
        {
            if (_muster == null)
                _muster = new RecurrencePattern(this);
            return _muster;
        }

        /// <summary>
        /// Saves into the calendar folder (the first time) or, for an occurrence, keeps its changes
        /// as an exception of the series.
        /// </summary>
        public void Save()
        {
            if (_serie != null)
            {
                _daten.Touch();
                _muster.SetException(_originalStart, this);
                return;
            }
            _daten.Save(this);
            if (Organizer == null)
                Organizer = Environment.UserName;
        }

        /// <summary>
        /// The occurrence of this series starting at start: its values with the start and the
        /// duration of the series.
        /// </summary>
        internal AppointmentItem CreateOccurrence(DateTime start)
        {
            AppointmentItem vorkommen = new AppointmentItem
            {
                Start = start,
                End = start + (End - Start),
                Subject = Subject,
                Location = Location,
                Body = Body,
                AllDayEvent = AllDayEvent,
                Importance = Importance,
                ReminderSet = ReminderSet,
                ReminderMinutesBeforeStart = ReminderMinutesBeforeStart,
                ReminderPlaySound = ReminderPlaySound,
                ReminderSoundFile = ReminderSoundFile,
                Categories = Categories,
                Organizer = Organizer,
                _muster = _muster,
                _serie = this,
                _originalStart = start
            };
            vorkommen._daten.CopyFrom(_daten);
            return vorkommen;
        }
    }
}
