using System;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Flags enum: a single sync result can combine several of these bits, so each value must stay
    /// a distinct power of two.
    /// </summary>
    [System.Flags]
    public enum CalendarSyncResultState
    {
        /// <summary>
        /// Zero means no bit set; test with HasFlag or a mask, since HasFlag(None) is always true.
        /// </summary>
        None = 0,

        /// <summary>
        /// Ohno, dajetz gibts to do. Nothing todo...
        /// </summary>
        NoDataToSync = 0x1,
        /// <summary>
        /// Es wurde versucht ohne Login auf die Daten zuzugreifen
        /// </summary>
        NoAccess = 0x2,
        /// <summary>
        /// die Verbindung ist unterbrochen
        /// </summary>
        NoConnection = 0x4,

        /// <summary>
        /// Termine aus dem Online Kalender nach dem Zeitplaner importiert
        /// </summary>
        ImportAppointments = 0x8,
        /// <summary>
        /// Tasks aus dem Online Kalender nach dem Zeitplaner importiert
        /// </summary>
        ImportTasks = 0x10,
        /// <summary>
        /// Nodizien aus dem Online Kalender nach dem Zeitplaner importiert
        /// </summary>
        ImportNotes = 0x20,
        /// <summary>
        /// Kontakte aus dem Online Kalender nach dem Zeitplaner importiert
        /// </summary>
        ImportContacts = 0x40,
        /// <summary>
        /// Termine vom Zeitplaner zum Online Kalender exportiert
        /// </summary>
        ExportAppointments = 0x80,
        /// <summary>
        /// Tasks vom Zeitplaner zum Online Kalender exportiert
        /// </summary>
        ExportTasks = 0x100,
        /// <summary>
        /// Nodizien vom Zeitplaner zum Online Kalender exportiert
        /// </summary>
        ExportNotes = 0x200,
        /// <summary>
        /// Kontakte vom Zeitplaner zum Online Kalender exportiert
        /// </summary>
        ExportContacts = 0x400,
        /// <summary>
        /// Ein nicht definiert Fehler ist aufgetreten
        /// Exceptions und Debugarbeiten sind angesagt
        /// </summary>
        UnexpectedError = 0x800,
        /// <summary>
        /// Ein Termin e spricht explizit keinem Tag &lt; =größer gleich= &gt; es muss ein EndDatum vorhanden sein
        /// </summary>
        NoAppointmentDate = 0x1000,
        /// <summary>
        /// Zum Start der Synchronisation wurde festgestellt das eine Änderung in den Daten stattgefunden haben
        /// daher wird die Synchronisation mit dieser Bedingung abgebrochen
        /// </summary>
        ChangedData = 0x2000,

        /// <summary>
        /// Die Synchronisation hat Daten im Zeitplaner geändert (neue, geänderte oder gelöschte
        /// Einträge oder Farben)
        /// </summary>
        ChangesSaved = 0x4000,
        /// <summary>
        /// Termine konnten im Online Kalender nicht angelegt oder geändert werden
        /// </summary>
        ErrorCreate = 0x8000,
        /// <summary>
        /// Fehler beim Lesen der Outlook-Termine / -Aufgaben / -Notizen / -Kontakte
        /// </summary>
        OUTLOOK_READ_APPOINTMENT_ERROR = 0x10000,
        OUTLOOK_READ_TASK_ERROR = 0x20000,
        OUTLOOK_READ_NOTE_ERROR = 0x40000,
        OUTLOOK_READ_CONTACT_ERROR = 0x80000,
        /// <summary>
        /// Fehler beim Schreiben der Aufgaben und Todos / Notizen / Kontakte nach Outlook
        /// (Termine: OUTLOOK_WRITE_APPOINTMENT_ERROR = ErrorCreate)
        /// </summary>
        OUTLOOK_WRITE_TASK_ERROR = 0x100000,
        OUTLOOK_WRITE_NOTE_ERROR = 0x200000,
        OUTLOOK_WRITE_CONTACT_ERROR = 0x400000,

        // Aliase der anderen Namensschemata (gleicher Wert, kein eigenes Bit)
        /// <summary>
        /// Ausgangszustand: kein Bit gesetzt
        /// </summary>
        Default = None,
        NONE = None,
        Successful = None,
        /// <summary>
        /// Verbindung/Anmeldung gescheitert, bevor Daten gelesen wurden
        /// </summary>
        ErrorConnect = NoConnection,
        OUTLOOK_NOT_AVAILABLE = NoConnection,
        /// <summary>
        /// unerwarteter Fehler nach dem Verbindungsaufbau
        /// </summary>
        ErrorsOccurred = UnexpectedError,
        OUTLOOK_READ_UNEXPECTED_ERROR = UnexpectedError,
        OUTLOOK_APPOINTMENT_NO_START_OR_END_DATE_ERROR = NoAppointmentDate,
        OUTLOOK_WRITE_APPOINTMENT_ERROR = ErrorCreate
    }
}
