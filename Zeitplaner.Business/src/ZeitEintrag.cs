using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Zeitplaner.Business.Adressen;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Eintrag mit Zeitraum (Termin, Aufgabe, Aktion), ggf. Teil einer Fortschreibung
    /// </summary>
    public abstract class ZeitEintrag : Eintrag
    {
        protected ZeitEintrag()
        {
            AgendaItems = new List<AgendaItem>();
        }

        public DateTime Start { get; set; }
        public DateTime Ende { get; set; }
        public bool GanzTaegig { get; set; }
        public Fortschreibung Fortschreibung { get; set; }
        public Alarm Alarm { get; set; }

        /// <summary>
        /// die Farbe des Eintrags wird auch in die Tage eingetragen
        /// </summary>
        public bool FarbeToJa { get; set; }
        public bool FarbeToJaAllDays { get; set; }
        public bool PauseInMinuten { get; set; }
        public int PausenDauerMin { get; set; }
        public List<AgendaItem> AgendaItems { get; private set; }

        public TimeSpan Dauer
        {
            get { return Ende - Start; }
        }

        /// <summary>
        /// Anzahl der Kalendertage von Start bis Ende, beide eingeschlossen
        /// </summary>
        public int SpanningDays
        {
            get { return (Ende.Date - Start.Date).Days + 1; }
        }

        /// <summary>
        /// vorbei und nicht erledigt
        /// </summary>
        public bool IsPastAndUnDone
        {
            get { return Status != Status.Finished && Ende < DateTime.Now; }
        }

        /// <summary>
        /// heute geplant und nicht erledigt
        /// </summary>
        public bool IsAnstehend
        {
            get { return Status != Status.Finished && Start.Date <= DateTime.Today && Ende.Date >= DateTime.Today; }
        }

        /// <summary>
        /// Zusatz zum Namen in der Anzeige; hier der Name der Adresse
        /// </summary>
        public virtual string AdditionalName
        {
            get { return Address != null ? Address.Name : null; }
        }

        public abstract object Clone();

        /// <summary>
        /// kopiert die Daten dieses Eintrags in target (ohne ID und Status) und gibt target zurück
        /// </summary>
        public T Clone<T>(T target) where T : ZeitEintrag
        {
            CopyTo(target);
            target.Start = Start;
            target.Ende = Ende;
            return target;
        }

        /// <summary>
        /// übernimmt die Werte des Fortschreibungseintrags source; das Datum bleibt, die Uhrzeit
        /// und die Dauer kommen von source
        /// </summary>
        public void CopyValuesForFortschreibung(ZeitEintrag source)
        {
            DateTime tag = Start.Date;
            source.CopyTo(this);
            Start = tag.Add(source.Start.TimeOfDay);
            Ende = Start.Add(source.Dauer);
            SetChanged();
        }

        /// <summary>
        /// kopiert alle Werte außer ID, Status, Start und Ende
        /// </summary>
        protected virtual void CopyTo(ZeitEintrag target)
        {
            target.Name = Name;
            target.Details = Details;
            target.Ort = Ort;
            target.Prioritaet = Prioritaet;
            target.Farbe = Farbe;
            target.Kategorie = Kategorie;
            target.Link = Link;
            target.Address = Address;
            target.Attendees.Clear();
            target.Attendees.AddRange(Attendees);
            target.GanzTaegig = GanzTaegig;
            target.Fortschreibung = Fortschreibung;
            target.Alarm = Alarm != null ? Alarm.Copy() : null;
            target.FarbeToJa = FarbeToJa;
            target.FarbeToJaAllDays = FarbeToJaAllDays;
            target.PauseInMinuten = PauseInMinuten;
            target.PausenDauerMin = PausenDauerMin;
            target.AgendaItems.Clear();
            target.AgendaItems.AddRange(AgendaItems);
        }

        public string ToString(DateTime date, bool showStart, bool showEnd)
        {
            return ToString(date, showStart, showEnd, false, false, false, null, false, false, false, false);
        }

        /// <summary>
        /// Anzeigetext für den Tag date: Beginn nur am Starttag, Ende nur am Endtag (nicht bei
        /// ganztägigen Einträgen), dann Name, Dauer, Kategorie, Ort/Adresse (mit preLocText davor)
        /// und Teilnehmer; inTwoLines setzt Ort und Teilnehmer in eigene Zeilen
        /// </summary>
        public string ToString(DateTime date, bool showStart, bool showEnd, bool showLocation, bool showAdr,
            bool showPreLoc, string preLocText, bool inTwoLines, bool showDuration, bool showCat, bool showParticipants)
        {
            StringBuilder sb = new StringBuilder();
            if (!GanzTaegig)
            {
                if (showStart && Start.Date == date.Date)
                    sb.Append(Start.ToString("t", CultureInfo.CurrentCulture));
                if (showEnd && Ende.Date == date.Date)
                    sb.Append("-").Append(Ende.ToString("t", CultureInfo.CurrentCulture));
                if (sb.Length > 0)
                    sb.Append(" ");
            }
            sb.Append(Name);
            string zusatz = AdditionalName;
            if (!string.IsNullOrEmpty(zusatz))
                sb.Append(" (").Append(zusatz).Append(")");
            if (showDuration)
                sb.AppendFormat(CultureInfo.CurrentCulture, " [{0}:{1:00} h]", (int)Dauer.TotalHours, Math.Abs(Dauer.Minutes));
            if (showCat && Kategorie != null)
                sb.Append(" - ").Append(Kategorie.Name);

            string trenner = inTwoLines ? Environment.NewLine : " ";
            List<string> orte = new List<string>();
            if (showLocation && !string.IsNullOrEmpty(Ort))
                orte.Add(Ort);
            if (showAdr && Address != null)
                orte.Add(AdressText(Address));
            orte.RemoveAll(string.IsNullOrEmpty);
            if (orte.Count > 0)
            {
                if (showPreLoc)
                    sb.Append(preLocText);
                sb.Append(trenner).Append(string.Join(", ", orte));
            }
            if (showParticipants && Attendees.Count > 0)
                sb.Append(trenner).Append("(").Append(string.Join(", ", Attendees.Select(a => a.Name))).Append(")");
            return sb.ToString();
        }

        /// <summary>
        /// "Straße Nr, PLZ Ort" der Adresse
        /// </summary>
        internal static string AdressText(Address a)
        {
            string strasse = (a.Street + " " + a.StreetNumber).Trim();
            string ort = (a.Plz + " " + a.City).Trim();
            return string.Join(", ", new[] { strasse, ort }.Where(s => s.Length > 0));
        }
    }

    public class Termin : ZeitEintrag
    {
        public bool IsPrivate { get; set; }

        /// <summary>
        /// ID des Termins in Outlook
        /// </summary>
        public string OID { get; set; }

        /// <summary>
        /// Ende für den Export: bei ganztägigen Terminen der Tag nach dem letzten Tag (exklusiv)
        /// </summary>
        public DateTime SaveEnd
        {
            get { return GanzTaegig ? Ende.Date.AddDays(1) : Ende; }
        }

        /// <summary>
        /// verschiebt den Termin auf den neuen Beginn, die Dauer bleibt
        /// </summary>
        public void MoveTo(DateTime newStart)
        {
            TimeSpan dauer = Dauer;
            Start = newStart;
            Ende = newStart.Add(dauer);
        }

        /// <summary>
        /// Ort und Adresse als ein Text, z.B. "Büro, Hauptstr. 1, 12345 Stadt"
        /// </summary>
        public string LocationAdressString()
        {
            List<string> teile = new List<string>();
            if (!string.IsNullOrEmpty(Ort))
                teile.Add(Ort);
            if (Address != null)
                teile.Add(AdressText(Address));
            teile.RemoveAll(string.IsNullOrEmpty);
            return string.Join(", ", teile);
        }

        protected override void CopyTo(ZeitEintrag target)
        {
            base.CopyTo(target);
            Termin termin = target as Termin;
            if (termin != null)
                termin.IsPrivate = IsPrivate;
        }

        public override object Clone()
        {
            return Clone(new Termin());
        }
    }

    public class Aufgabe : ZeitEintrag
    {
        /// <summary>
        /// ohne Beginn (Start = DateTime.MinValue)
        /// </summary>
        public bool HasOpenStart
        {
            get { return Start.Date == DateTime.MinValue.Date; }
        }

        /// <summary>
        /// ohne Ende (Ende = DateTime.MaxValue)
        /// </summary>
        public bool HasOpenEnd
        {
            get { return Ende.Date == DateTime.MaxValue.Date; }
        }

        public override object Clone()
        {
            return Clone(new Aufgabe());
        }
    }

    public class Aktion : ZeitEintrag
    {
        public override object Clone()
        {
            return Clone(new Aktion());
        }
    }

    /// <summary>
    /// Tagesordnungspunkt eines Eintrags mit seiner Dauer
    /// </summary>
    public class AgendaItem : BaseItem
    {
        public string Name { get; set; }
        public TimeSpan Duration { get; set; }
    }
}
