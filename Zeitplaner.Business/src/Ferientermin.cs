using System;
using System.Drawing;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Ein Ferienzeitraum Start..Ende (beide Tage eingeschlossen) mit seiner Darstellung
    /// </summary>
    public class Ferientermin : VersionableBaseItem
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public DateTime Start { get; set; }
        public DateTime Ende { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public bool NoBackColor { get; set; }
        public bool WithHatch { get; set; }
        public int HatchNumber { get; set; }

        public bool IsAtDate(DateTime date)
        {
            return Start.Date <= date.Date && date.Date <= Ende.Date;
        }

        /// <summary>
        /// Filter der Ferienliste: unbegrenzt zeigt alles, sonst muss der Termin im Zeitraum liegen
        /// oder, mit partialValid, ihn nur überschneiden
        /// </summary>
        public bool IsInDateSpan(bool isValidInfinite, bool partialValid, DateTime start, DateTime ende)
        {
            if (isValidInfinite)
                return true;
            if (Start.Date >= start.Date && Ende.Date <= ende.Date)
                return true;
            return partialValid && Start.Date <= ende.Date && Ende.Date >= start.Date;
        }

        /// <summary>
        /// gleich bei gleicher ID (doppelte Einträge beim Einlesen)
        /// </summary>
        public override bool Equals(object obj)
        {
            Ferientermin other = obj as Ferientermin;
            return other != null && other.ID == ID;
        }

        public override int GetHashCode()
        {
            return ID == null ? 0 : ID.GetHashCode();
        }
    }
}
