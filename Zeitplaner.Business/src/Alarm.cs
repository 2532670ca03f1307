/*
 * Describes a reminder for an entry: whether it is active, how long before it fires, how often it
 * repeats and which sound file plays. AlarmAbsolut adds a name and day-based warning options, and
 * MusicFile takes its display name from the file path.
 */
using System;
using System.IO;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Erinnerung eines Zeiteintrags: Vorwarnzeit, Wiederholungsabstand und Musikdatei
    /// </summary>
    public class Alarm : BaseItem
    {
        public bool IsActive { get; set; }
        public TimeSpan PreWarningTimeSpan { get; set; }
        public TimeSpan RepeatTimeSpan { get; set; }
        public MusicFile MusicFile { get; set; }

        /// <summary>
        /// Kopie mit neuer ID (für kopierte Zeiteinträge)
        /// </summary>
        internal Alarm Copy()
        {
            // MemberwiseClone is shallow, so the copy shares the same MusicFile object; only the
            // ID is made new through RenewId.
            Alarm copy = (Alarm)MemberwiseClone();
            copy.RenewId();
            return copy;
        }
    }

    public class AlarmAbsolut : Alarm
    {
        public string Name { get; set; }
        public bool AlarmInTagen { get; set; }
        public int AnzahlTageVorwarnung { get; set; }
        public bool StopAtBegin { get; set; }
        public bool StopAtEnd { get; set; }
    }

    /// <summary>
    /// Musikdatei für Erinnerungen
    /// </summary>
    public class MusicFile : BaseItem
    {
        public MusicFile(string fileName)
        {
            FileName = fileName;
            // For example "sounds/gong.wav" gives the name "gong"; Name can be changed later,
            // FileName only here.
            Name = Path.GetFileNameWithoutExtension(fileName);
        }

        public string FileName { get; private set; }
        public string Name { get; set; }
    }
}
