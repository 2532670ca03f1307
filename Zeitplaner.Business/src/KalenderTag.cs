using System;
using System.Collections.Generic;
using System.Linq;
using Zeitplaner.Business.CalendarCalc;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Daten eines Kalendertags: Tagesfarben, Tagesinfo und die Einträge, die den Tag berühren
    /// </summary>
    public class KalenderTag
    {
        public KalenderTag(DateTime datum)
        {
            Datum = datum.Date;
            Farben = new List<IFarbe>();
            Termine = new List<Termin>();
            Aufgaben = new List<Aufgabe>();
            Aktionen = new List<Aktion>();
        }

        public DateTime Datum { get; private set; }
        public List<IFarbe> Farben { get; private set; }
        public string Tagesinfo { get; set; }
        public DateTime LastModifiedFarben { get; set; }
        public DateTime LastModifiedTagesInfo { get; set; }
        public List<Termin> Termine { get; private set; }
        public List<Aufgabe> Aufgaben { get; private set; }
        public List<Aktion> Aktionen { get; private set; }
    }

    /// <summary>
    /// Ereignisdaten: die Tagesfarben haben sich geändert
    /// </summary>
    public class TagesFarbEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Die Kalendertage, Schlüssel ist Kalender.KalenderTagesNr(datum). Ein Tag wird angelegt,
    /// sobald er Farben oder Einträge bekommt.
    /// </summary>
    public class TagesDatenListe : Dictionary<int, KalenderTag>
    {
        public event EventHandler<DateListEventArgs> TagesDatenChanged;
        public event EventHandler<TagesFarbEventArgs> TagesFarbenChanged;

        /// <summary>
        /// meldet geänderte Tage (null: alle Tage)
        /// </summary>
        public void NotifyTagesDatenChanged(List<DateTime> dates)
        {
            EventHandler<DateListEventArgs> handler = TagesDatenChanged;
            if (handler != null)
                handler(this, new DateListEventArgs(dates));
        }

        #region Farben

        /// <summary>
        /// fügt dem Tag die Farbe hinzu, wenn er sie noch nicht hat; true bei Änderung
        /// </summary>
        public bool AddFarbe(int tagesNr, DateTime datum, Farbe farbe, TypeOfDrawing typeOfDrawing, TagesfarbenValue tagesfarbenValue, bool notify)
        {
            KalenderTag tag = GetOrCreateTag(tagesNr, datum);
            if (tag.Farben.Contains(farbe))
                return false;
            if (tagesfarbenValue != null)
                tag.Farben.Add(new TagesFarbe(farbe, typeOfDrawing, tagesfarbenValue.Value, tagesfarbenValue.DrawingType));
            else
                tag.Farben.Add(new TagesFarbe(farbe, typeOfDrawing));
            FarbenChanged(tag, notify);
            return true;
        }

        /// <summary>
        /// entfernt die Farbe vom Tag; true bei Änderung
        /// </summary>
        public bool DeleteFarbe(int tagesNr, DateTime datum, Farbe farbe, bool notify)
        {
            KalenderTag tag;
            if (!TryGetValue(tagesNr, out tag) || !tag.Farben.Remove(farbe))
                return false;
            FarbenChanged(tag, notify);
            return true;
        }

        /// <summary>
        /// ersetzt alle Farben des Tags durch die neue Farbe; true bei Änderung
        /// </summary>
        public bool FarbeNeu(int tagesNr, DateTime datum, Farbe farbe, TypeOfDrawing typeOfDrawing, TagesfarbenValue tagesfarbenValue)
        {
            bool changed = AlleFarbenLoeschen(tagesNr, datum, false);
            changed |= AddFarbe(tagesNr, datum, farbe, typeOfDrawing, tagesfarbenValue, false);
            if (changed)
                FarbenChanged(this[tagesNr], true);
            return changed;
        }

        /// <summary>
        /// entfernt alle Farben des Tags; true bei Änderung
        /// </summary>
        public bool AlleFarbenLoeschen(int tagesNr, DateTime datum, bool notify)
        {
            KalenderTag tag;
            if (!TryGetValue(tagesNr, out tag) || tag.Farben.Count == 0)
                return false;
            tag.Farben.Clear();
            FarbenChanged(tag, notify);
            return true;
        }

        private void FarbenChanged(KalenderTag tag, bool notify)
        {
            tag.LastModifiedFarben = DateTime.Now;
            if (!notify)
                return;
            EventHandler<TagesFarbEventArgs> handler = TagesFarbenChanged;
            if (handler != null)
                handler(this, new TagesFarbEventArgs());
            NotifyTagesDatenChanged(new List<DateTime> { tag.Datum });
        }

        #endregion

        #region Verbindungen der Einträge zu den Tagen

        /// <summary>
        /// trägt den Termin in alle Tage von Start bis Ende ein; liefert diese Tage
        /// </summary>
        public List<DateTime> TerminVerbindungenEintragen(Termin termin)
        {
            return Eintragen(termin, tag => tag.Termine);
        }

        /// <summary>
        /// entfernt den Termin aus allen Tagen; liefert die Tage, die ihn hatten
        /// </summary>
        public List<DateTime> TerminVerbindungenLoeschen(Termin termin)
        {
            return Loeschen(termin, tag => tag.Termine);
        }

        public List<DateTime> AufgabenVerbindungenEintragen(Aufgabe aufgabe)
        {
            return Eintragen(aufgabe, tag => tag.Aufgaben);
        }

        public List<DateTime> AufgabenVerbindungenLoeschen(Aufgabe aufgabe)
        {
            return Loeschen(aufgabe, tag => tag.Aufgaben);
        }

        public List<DateTime> AktionsVerbindungenEintragen(Aktion aktion)
        {
            return Eintragen(aktion, tag => tag.Aktionen);
        }

        public List<DateTime> AktionsVerbindungenLoeschen(Aktion aktion)
        {
            return Loeschen(aktion, tag => tag.Aktionen);
        }

        /// <summary>
        /// Tage von Start bis Ende; ohne Beginn (MinValue) keiner, ohne Ende (MaxValue) nur der Starttag
        /// </summary>
        private List<DateTime> Eintragen<T>(T eintrag, Func<KalenderTag, List<T>> liste) where T : ZeitEintrag
        {
            List<DateTime> tage = new List<DateTime>();
            if (eintrag.Start == DateTime.MinValue)
                return tage;
            int anzahl = eintrag.Ende.Date == DateTime.MaxValue.Date ? 1 : Math.Max(eintrag.SpanningDays, 1);
            for (int i = 0; i < anzahl; i++)
            {
                DateTime datum = eintrag.Start.Date.AddDays(i);
                List<T> eintraege = liste(GetOrCreateTag(Kalender.KalenderTagesNr(datum), datum));
                if (!eintraege.Contains(eintrag))
                    eintraege.Add(eintrag);
                tage.Add(datum);
            }
            return tage;
        }

        private List<DateTime> Loeschen<T>(T eintrag, Func<KalenderTag, List<T>> liste) where T : ZeitEintrag
        {
            List<DateTime> tage = new List<DateTime>();
            foreach (KalenderTag tag in Values)
            {
                if (liste(tag).Remove(eintrag))
                    tage.Add(tag.Datum);
            }
            return tage;
        }

        #endregion

        private KalenderTag GetOrCreateTag(int tagesNr, DateTime datum)
        {
            KalenderTag tag;
            if (!TryGetValue(tagesNr, out tag))
            {
                tag = new KalenderTag(datum);
                Add(tagesNr, tag);
            }
            return tag;
        }
    }

    /// <summary>
    /// Tage mit Farben oder Tagesinfo zum Speichern und Laden
    /// </summary>
    public class TagesDatenSpeicherListe : List<KalenderTag>
    {
    }

    /// <summary>
    /// Auswertungen der Termine und Aufgaben eines Tags für die Jahresansicht
    /// </summary>
    public static class KalenderTagExtensions
    {
        /// <summary>
        /// es gibt Termine und alle sind erledigt
        /// </summary>
        public static bool AllTermineAreFinished(this IEnumerable<Termin> termine)
        {
            return termine.Any() && termine.All(t => t.Status == Status.Finished);
        }

        public static bool AtLeastOneNotFinishedTerminExists(this IEnumerable<Termin> termine)
        {
            return termine.Any(t => t.Status != Status.Finished);
        }

        /// <summary>
        /// es gibt Aufgaben und alle sind erledigt
        /// </summary>
        public static bool AllAufgabenAreFinished(this IEnumerable<Aufgabe> aufgaben)
        {
            return aufgaben.Any() && aufgaben.All(a => a.Status == Status.Finished);
        }

        public static bool AtLeastOneNotFinishedAufgabeExists(this IEnumerable<Aufgabe> aufgaben)
        {
            return aufgaben.Any(a => a.Status != Status.Finished);
        }
    }
}
