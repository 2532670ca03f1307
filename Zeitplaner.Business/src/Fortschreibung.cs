using System;
using System.Linq;
using Zeitplaner.Business.CalendarCalc;
using System.Collections.Generic;
using Zeitplaner.Business.DataLists;
using System.Globalization;

namespace Zeitplaner.Business
{
    /// <summary>
    /// Beschreibt alle Fortschreibungen
    /// </summary>
    public class Fortschreibung : VersionableBaseItem, ICloneable
    {
        #region members

        private DateTime _start;
        private DateTime _ende;
        private FortschreibungsArt _art = FortschreibungsArt.None;
        private bool _mitWiederholung = false;
        private int _anzahlEintraege = 0;
        private int _benutzerTage = 1;
        private bool _nurBeiFarbe = false;
        private Farbe _farbWahl;
        private bool _anWorkingFeiertagen = true;
        private bool _anWorkingFreeFeiertagen = false;
        private bool _anWochenenden = false;
        private bool _anSamstagen = false;
        private bool _anSonntagen = false;
        private bool _anFerien = false;
        private bool _changed = false;
        private int _schema = 0;
        private int _movedays = 0;
        private bool _fixSats = false;
        private bool _fixSuns = false;
        private bool _separateWeeks = false;
        private List<ZeitEintrag> _zeitEintraege;
        private string _parentId;

        #endregion

        #region Constructors

        /// <summary>
        /// Erzeugt eine neue Instanz der Klasse <see cref="Fortschreibung">Fortschreibung</see>.
        /// </summary>
        public Fortschreibung()
            : base()
        {
            _zeitEintraege = new List<ZeitEintrag>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gibt das Startdatum an
        /// </summary>
        public virtual DateTime Start
        {
            get
            {
                return _start;
            }
            set
            {
                // _changed is overwritten, not combined, by every setter. It reflects only whether
                // the most recent assignment changed its value.
                _changed = (this._start != value.Date);
                // Only the weekly schema, no rule, or a first assignment take the date as given.
                // Every other rule snaps the date onto its grid through CorrectNewStartDate.
                // Because of this, Art should be set before Start to get the intended behaviour.
                if (Art == FortschreibungsArt.None || Art == FortschreibungsArt.Wochenfortschreibung || _start == DateTime.MinValue)
                {
                    _start = value.Date;
                }
                else
                {
                    _start = CorrectNewStartDate(value.Date);
                }
            }
        }

        /// <summary>
        /// Gibt das Endedatum an
        /// </summary>
        public virtual DateTime Ende
        {
            get
            {
                return _ende;
            }
            set
            {
                _changed = (this._ende != value.Date);
                _ende = value.Date;
            }
        }

        /// <summary>
        /// Gibt die Art der Fortschreibung an
        /// </summary>
        public virtual FortschreibungsArt Art
        {
            get
            {
                return _art;
            }
            set
            {
                _changed = (this._art != value);
                _art = value;
            }
        }

        /// <summary>
        /// Gibt an ob alle Zeiteinträge mit Wiederholung angelegt werden sollen
        /// </summary>
        public virtual bool MitWiederholung
        {
            get
            {
                return _mitWiederholung;
            }
            set
            {
                _changed = (this._mitWiederholung != value);
                _mitWiederholung = value;
            }
        }

        /// <summary>
        /// Gibt die Anzahl zu generierender Eintraege an
        /// </summary>
        public virtual int AnzahlEintraege
        {
            get
            {
                return _anzahlEintraege;
            }
            set
            {
                _changed = (this._anzahlEintraege != value);
                _anzahlEintraege = value;
            }
        }

        /// <summary>
        /// Gibt die vom Benutzer bestimmte Tageszahl an
        /// </summary>
        public virtual int BenutzerTage
        {
            get
            {
                return _benutzerTage;
            }
            set
            {
                _changed = (this._benutzerTage != value);
                _benutzerTage = value;
            }
        }

        /// <summary>
        /// Fortschreibung wird nur durchgeführt wenn Farbfeld im Kalender eingefärbt ist
        /// </summary>
        public virtual bool NurBeiFarbe
        {
            get
            {
                return _nurBeiFarbe;
            }
            set
            {
                _changed = (this._nurBeiFarbe != value);
                _nurBeiFarbe = value;
            }
        }

        /// <summary>
        /// Gibt die Farbe an, auf die bei NurBeiFarbe geprüft wird
        /// </summary>
        public virtual Farbe FarbWahl
        {
            get
            {
                return _farbWahl;
            }
            set
            {
                _changed = (this._farbWahl != value);
                _farbWahl = value;
            }
        }

        /// <summary>
        /// Gibt an ob die Fortschreibung auch an Feiertagen stattfinden soll an denen nicht gearbeitet wird
        /// </summary>
        public virtual bool AnWorkingFeiertagen
        {
            get
            {
                return _anWorkingFeiertagen;
            }
            set
            {
                _changed = (this._anWorkingFeiertagen != value);
                _anWorkingFeiertagen = value;
            }
        }

        /// <summary>
        /// Gibt an ob die Fortschreibung auch an Feiertagen stattfinden soll an denen nicht gearbeitet wird, jedoch arbeitsfrei ist
        /// </summary>
        public virtual bool AnWorkingFreeFeiertagen
        {
            get
            {
                return _anWorkingFreeFeiertagen;
            }
            set
            {
                _changed = (this._anWorkingFreeFeiertagen != value);
                _anWorkingFreeFeiertagen = value;
            }
        }

        /// <summary>
        /// Gibt an ob die Fortschreibung auch an dem Wochenenden stattfinden soll
        /// </summary>
        public virtual bool AnWochenEnden
        {
            get
            {
                return _anWochenenden;
            }
            set
            {
                _changed = (this._anWochenenden != value);
                _anWochenenden = value;
            }
        }

        /// <summary>
        /// Gibt an ob die Fortschreibung auch an den Samstagen stattfinden soll
        /// </summary>
        public virtual bool AnSamstagen
        {
            get
            {
                return _anSamstagen;
            }
            set
            {
                _changed = (this._anSamstagen != value);
                _anSamstagen = value;
            }
        }

        /// <summary>
        /// Gibt an ob die Fortschreibung auch an den Sonntagen stattfinden soll
        /// </summary>
        public virtual bool AnSonntagen
        {
            get
            {
                return _anSonntagen;
            }
            set
            {
                _changed = (this._anSonntagen != value);
                _anSonntagen = value;
            }
        }

        /// <summary>
        /// Gibt an ob die Fortschreibung auch an Ferientagen stattfinden soll
        /// </summary>
        public virtual bool AnFerien
        {
            get
            {
                return _anFerien;
            }
            set
            {
                _changed = (this._anFerien != value);
                _anFerien = value;
            }
        }

        /// <summary>
        /// Gibt an ob die Fortschreibung geändert wurde
        /// </summary>
        public virtual bool Changed
        {
            get
            {
                return _changed;
            }
            set
            {
                _changed = value;
            }
        }

        /// <summary>
        /// Gibt die Nr. des benutzerdefinierten Fortschreibungsschemas an.
        /// </summary>
        public virtual int Schema
        {
            get
            {
                return _schema;
            }
            set
            {
                _changed = (this._schema != value);
                _schema = value;
            }
        }

        /// <summary>
        /// Gibt die Anzahl der Tage an, um die sich der Termin pro Fortschreibung verschiebt.
        /// </summary>
        public virtual int MoveDays
        {
            get
            {
                return _movedays;
            }
            set
            {
                _changed = (this._movedays != value);
                _movedays = value;
            }
        }

        /// <summary>
        /// Samstage fixieren - wenn true, werden an allen Samstagen keine Fortschreibungen ersellt
        /// </summary>
        public virtual Boolean FixSats
        {
            get
            {
                return _fixSats;
            }
            set
            {
                _changed = (this._fixSats != value);
                _fixSats = value;
            }
        }

        /// <summary>
        /// Sonntage fixieren - wenn true, werden an allen Sonntagen keine Fortschreibungen ersellt
        /// </summary>
        public virtual Boolean FixSuns
        {
            get
            {
                return _fixSuns;
            }
            set
            {
                _changed = (this._fixSuns != value);
                _fixSuns = value;
            }
        }

        public virtual Boolean SeparateWeeks
        {
            get
            {
                return _separateWeeks;
            }
            set
            {
                _changed = (this._separateWeeks != value);
                _separateWeeks = value;
            }
        }

        /// <summary>
        /// Parent-Id der Fortschreibung
        /// </summary>
        public virtual string ParentId
        {
            get => _parentId;
            set => _parentId = value;
        }

        /// <summary>
        /// Ermöglicht den Zugriff auf die erzeugten Zeiteinträge
        /// </summary>
        public List<ZeitEintrag> ZeitEintraege
        {
            // The setter replaces the list without touching _changed.
            get { return _zeitEintraege; }
            set { _zeitEintraege = value; }
        }

        /// <summary>
        /// These values are derived from Start on every read, so they follow any later change of
        /// Start.
        /// </summary>
        public int StartLastDay
        {
            get
            {
                return Kalender.LastDayNumberInMonth(Start);
            }
        }

        public int StartWeekDay
        {
            get
            {
                return Kalender.Wochentag(Start);
            }
        }

        public int StartWeekDayNumber
        {
            get
            {
                return Kalender.WeekDayNumberInMonth(Start);
            }
        }

        public int StartLastWeekDayNumber
        {
            get
            {
                return Kalender.LastWeekDayNumberInMonth(Start);
            }
        }

        #endregion
        
        #region Methods

        /// <summary>
        /// Erzeugt die einzelnen ZeitEintraege und gibt die ZeitEintraege als Liste zurück
        /// Bei Bedarf wird die bisherige Liste mit den ZeitEintraegen überschrieben
        /// </summary>
        /// <param name="zeitEintrag">ZeitEintrag (Termin, Aufgabe, Aktion)</param>
        /// <param name="feiertage">Feiertagsliste</param>
        /// <param name="ferientermine">Ferienterminliste</param>
        /// <param name="tage">TagesDatenListe</param>
        /// <param name="useCurrentInstanceFortschreibung">Bei True wird die bisherige Liste mit ZeitEintraegen in der Instance überschrieben. </param>
        /// <returns></returns>
        public List<ZeitEintrag> CreateEintraege(ZeitEintrag zeitEintrag, FeiertagsListe feiertage, 
            FerienterminListe ferientermine, TagesDatenListe tage, bool useCurrentInstanceFortschreibung = false)
        {
            // The rule comes from the template unless useCurrentInstanceFortschreibung is set.
            // Then this instance's rule is used, and the result is not stored back into it.
            Fortschreibung fortschreibung = zeitEintrag.Fortschreibung;
            if (useCurrentInstanceFortschreibung)
            {
                fortschreibung = this;
            }

            List<ZeitEintrag> zeitEintragL = new List<ZeitEintrag>();

            TimeSpan dauer = zeitEintrag.Dauer;     // Termin- bzw. Aufagenlänge


            DateTime neuStart = fortschreibung.Start;
            TimeSpan span;

            #region Terminzeit an das Fortschreibungsdatum anpassen für Wochenfortschreibung
            // For the weekly schema, the template itself is moved onto the series start at its
            // original time of day. This keeps its end at the same distance as before. Because of
            // this, the template is changed as a side effect.
            if (fortschreibung != null &&
                fortschreibung.Art == FortschreibungsArt.Wochenfortschreibung)
            {
                span = zeitEintrag.Start.TimeOfDay;
                zeitEintrag.Start = neuStart.Add(span);
                zeitEintrag.Ende = zeitEintrag.Start.Add(dauer);
            }
            #endregion Terminzeit an das Fortschreibungsdatum anpassen für Wochenfortschreibung

            int forCount = 0; // Zählervariable zum loop
            int localBenutzerTage = fortschreibung.BenutzerTage;

            while (neuStart != DateTime.MinValue)  // Prüfung ob überhaupt gültiges Datum
            {
                if (neuStart != DateTime.MinValue)
                {
                    neuStart = neuStart.Date;
                    neuStart = neuStart.AddMinutes(zeitEintrag.Start.TimeOfDay.TotalMinutes);
                    ZeitEintrag newZeiteintrag = null;
                    if (zeitEintrag is Termin)
                        newZeiteintrag = (Termin)zeitEintrag.Clone();
                    else if (zeitEintrag is Aufgabe)
                        newZeiteintrag = (Aufgabe)zeitEintrag.Clone();
                    else if (zeitEintrag is Aktion)
                        newZeiteintrag = (Aktion)zeitEintrag.Clone();
                    else
                        throw new UnknownClassException(string.Format(CultureInfo.CurrentCulture, "Zeiteintrag {0} ist weder Termin noch Aufgabe noch Aktion.", zeitEintrag.ToString()));
                    
                    // When a clone falls exactly on the template's start, it takes over the
                    // template's ID and status, so the series keeps the identity of the original
                    // entry.
                    if(neuStart == zeitEintrag.Start)
                    {
                        // beim ersten neuen Termin, der gleich zur Originalzeitspanne hat, werden
                        // ID und Status vom Original übernommen
                        newZeiteintrag.ID = zeitEintrag.ID;
                        newZeiteintrag.Status = zeitEintrag.Status;
                    }

                    newZeiteintrag.Start = neuStart;
                    newZeiteintrag.Ende = newZeiteintrag.Start.Add(dauer);

                    // Only on the first pass of a weekly schema does a hit on the template's own
                    // start get skipped. Moving one day back makes the next search start before
                    // that date, not after it.
                    if (forCount == 0 && neuStart == zeitEintrag.Start && 
                        fortschreibung != null && 
                        fortschreibung.Art == FortschreibungsArt.Wochenfortschreibung)
                    {
                        neuStart = neuStart.AddDays(-1);
                        // Beim Wochenschema ist der erste Termin, der auf den Originaltermin fällt,
                        // der Originaltermin selbst, also nicht hinzufügen.
                    }
                    else
                    {
                        zeitEintragL.Add(newZeiteintrag);
                    }

                    forCount++;

                    // forCount is passed as the number of entries already produced. Once it
                    // reaches AnzahlEintraege in repetition mode, the next call returns MinValue.
                    // localBenutzerTage is advanced by reference, so each call continues from the
                    // previous period.
                    neuStart = GetNextFortschreibungsDate(fortschreibung, neuStart, forCount, ref localBenutzerTage, feiertage, ferientermine, tage);
                }
            }

            // The rule's stored entry list is replaced only when the template's rule was used. A
            // fresh list is assigned, so any list object handed out earlier keeps its old
            // contents.
            if (!useCurrentInstanceFortschreibung)
            {
                fortschreibung.ZeitEintraege = new List<ZeitEintrag>();
                fortschreibung.ZeitEintraege.Clear();
                foreach (ZeitEintrag item in zeitEintragL)
                {
                    fortschreibung.ZeitEintraege.Add(item);
                }
            }
            return zeitEintragL;
        }

        /// <summary>
        /// Gibt eine Liste von Daten bis einschließlich zum endDate an an denen der Zeiteintrag auf Basis der Fortschreibung aufgesetzt wird.
        /// </summary>
        /// <param name="zeitEintrag">wird hier aber nur als template verwendet und enthält somit die Zeit-Angaben</param>
        /// <param name="fStart">Startdatum</param>
        /// <param name="addStartDate">Soll das Startdatum auch in die Liste aufgenommen werden?</param>
        /// <param name="fEnd">Endedatum der Fortschreibung</param>
        /// <param name="maxCount">maximale Anzahl an Terminen (kleiner 0 f. keine Begrenzung)</param>
        /// <returns>Datumsliste der berechneten Termin-Starttermine</returns>
        public List<DateTime> GetFortschreibungsDateList(ZeitEintrag zeitEintrag, DateTime fStart, bool addStartDate, DateTime fEnd,
            int maxCount, FeiertagsListe feiertage, FerienterminListe ferientermine, TagesDatenListe tage)
        {
            List<DateTime> d = new List<DateTime>();
            int count = 0;
            // addPeriod starts at BenutzerTage, so the first computed date is one interval after fStart.
            // GetNextFortschreibungsDate then raises it by BenutzerTage on each call.
            int addPeriod = zeitEintrag.Fortschreibung.BenutzerTage;
            DateTime fDate = fStart.Date;
            fDate = fDate.AddMinutes(zeitEintrag.Start.TimeOfDay.TotalMinutes);

            if (addStartDate && IsNextDateValid(zeitEintrag.Fortschreibung, fDate, feiertage, ferientermine, tage) &&
                fDate != DateTime.MinValue && fDate.Date <= fEnd.Date && (count < maxCount || maxCount < 0))
            {
                count++;
                d.Add(fDate);
            }

            // Both the end date and maxCount are checked again after each step. This is because
            // GetNextFortschreibungsDate applies the rule's own end or count, not fEnd or
            // maxCount.
            while (fDate != DateTime.MinValue && fDate.Date <= fEnd.Date && (count < maxCount || maxCount < 0))
            {
                fDate = GetNextFortschreibungsDate(zeitEintrag.Fortschreibung, fDate, count, ref addPeriod, feiertage, ferientermine, tage);
                if (fDate.Date != DateTime.MinValue
                    && fDate.Date <= fEnd.Date
                    && (count < maxCount || maxCount < 0))
                {
                    count++;
                    d.Add(fDate);
                }
            }

            return d;
        }

        /// <summary>
        /// Moves a new start date onto the series grid, stepping one interval at a time away from
        /// the current start until it reaches or passes the requested date. The last real series
        /// date found is returned. Example: weekly with BenutzerTage 1, current start Monday the
        /// 3rd, requested Thursday the 6th. One step gives the 10th, which is at or after the 6th,
        /// so the 10th is returned.
        /// </summary>
        private DateTime CorrectNewStartDate(DateTime newStartDate)
        {
            DateTime testFDate = Start.Date;
            DateTime lastFDate = Start.Date;

            int addPeriod;

            if (newStartDate.Date < Start.Date)
            {
                addPeriod = 0;
                while (testFDate.Date > newStartDate.Date)
                {
                    addPeriod--;
                    testFDate = CalcNextFDate(this, lastFDate, addPeriod);
                    // The sentinels are swapped so a failed step is never kept as lastFDate. Only
                    // real dates replace it.
                    if (testFDate == DateTime.MinValue)
                        testFDate = DateTime.MaxValue;
                    if (testFDate != DateTime.MinValue && testFDate != DateTime.MaxValue)
                    {
                        lastFDate = testFDate;
                    }
                }
            }
            else if (newStartDate.Date > Start.Date)
            {
                addPeriod = 0;
                while (testFDate.Date < newStartDate.Date)
                {
                    addPeriod++;
                    testFDate = CalcNextFDate(this, lastFDate, addPeriod);
                    if (testFDate == DateTime.MaxValue)
                        testFDate = DateTime.MinValue;
                    if (testFDate != DateTime.MinValue && testFDate != DateTime.MaxValue)
                    {
                        lastFDate = testFDate;
                    }
                }
            }
            return lastFDate;
        }

        /// <summary>
        /// Ändert ggf. bereits anglelegte Fortschreibungstermine
        /// </summary>
        /// <param name="zeitEintrag">der als Fortschreibung zu verwendende Zeiteintrag</param>
        /// <param name="feiertage">die Liste der zu berücksichtigenden Feiertage</param>
        /// <param name="ferientermine">die Liste der zu berücksichtigenden Ferientermine</param>
        /// <param name="tage">Tagesdatenliste zur Berücksichtigung von Farben</param>
        /// <param name="oldStartDate">bisheriges Startdatum als Vergleich zur Änderung des Startdatums</param>
        /// <param name="oldEndDate">bisheriges Endedatum als zum ursprünglich bestehenden Fortschreibungseintrag-Datum</param>
        /// <param name="oldRepeatTimes">die alte Anzahl an Wiederholungen</param>
        /// <param name="modify">wenn das Ergebnis direkt in den Fortschreibungseintrag zu übernehmen ist, setze auf true</param>
        /// <returns></returns>
        public List<ZeitEintrag> ChangeFortschreibung(ZeitEintrag zeitEintrag, FeiertagsListe feiertage, FerienterminListe ferientermine, TagesDatenListe tage,
            DateTime oldStartDate, DateTime oldEndDate, int oldRepeatTimes, bool modify)
        {

            List<ZeitEintrag> zeitEintragList = new List<ZeitEintrag>();
            List<ZeitEintrag> zeitEintragListEndDatChange = new List<ZeitEintrag>();

            TimeSpan dauer = zeitEintrag.Dauer;     // Termin- bzw. Aufagenlänge

            //.............. create new entries
            DateTime endDat = DateTime.MaxValue.Date;
            // A count of -1 disables the count limit in GetFortschreibungsDateList. The MaxValue
            // date removes the end limit when the series is count-based.
            int cnt = -1;
            if (zeitEintrag.Fortschreibung.MitWiederholung)
            {
                cnt = zeitEintrag.Fortschreibung.AnzahlEintraege;
            }
            else
            {
                endDat = zeitEintrag.Fortschreibung.Ende;
            }
            List<DateTime> d = GetFortschreibungsDateList(zeitEintrag, zeitEintrag.Fortschreibung.Start, true,
                endDat, cnt, feiertage, ferientermine, tage);


            #region creating neu ZEIT and save delta ZEitEintraege to list
            // firstDate and lastDate mark the range of the stored entries. They are used only if
            // entries exist, which eintraegeVorhanden records.
            DateTime firstDate = DateTime.MaxValue;
            DateTime lastDate = DateTime.MaxValue;
            bool eintraegeVorhanden = false;
            if(zeitEintrag.Fortschreibung != null && 
                zeitEintrag.Fortschreibung.ZeitEintraege.Count > 0)
            {
                firstDate = zeitEintrag.Fortschreibung.ZeitEintraege[0].Start.Date;
                lastDate = zeitEintrag.Fortschreibung.ZeitEintraege[zeitEintrag.Fortschreibung.ZeitEintraege.Count - 1].Start.Date;
                eintraegeVorhanden = true;
            }
            foreach (DateTime item in d)
            {
                // ohne Wiederholung nur erzeugen, wenn item vor oldStartDate oder nach oldEndDate liegt,
                // mit Wiederholung nur, wenn item außerhalb der bestehenden Einträge liegt,
                // ODER wenn noch keine Einträge bestehen
                if ((!zeitEintrag.Fortschreibung.MitWiederholung && (item.Date < oldStartDate || item.Date > oldEndDate))
                 || (zeitEintrag.Fortschreibung.MitWiederholung && eintraegeVorhanden && (item.Date < firstDate || item.Date > lastDate))
                 || !eintraegeVorhanden)
                {
                    ZeitEintrag newZeiteintrag = null;
                    if (zeitEintrag is Termin)
                        newZeiteintrag = (Termin)zeitEintrag.Clone();
                    else if (zeitEintrag is Aufgabe)
                        newZeiteintrag = (Aufgabe)zeitEintrag.Clone();
                    else if (zeitEintrag is Aktion)
                        newZeiteintrag = (Aktion)zeitEintrag.Clone();
                    else
                        throw new UnknownClassException(string.Format(CultureInfo.CurrentCulture, "Zeiteintrag {0} ist weder Termin noch Aufgabe noch Aktion.", zeitEintrag.ToString()));

                    newZeiteintrag.Start = item;
                    newZeiteintrag.Ende = newZeiteintrag.Start.Add(dauer);

                    // Clones after the old end go into a separate list. They are not counted
                    // against the slots that old entries may fill below.
                    if (item.Date > oldEndDate)
                        zeitEintragListEndDatChange.Add(newZeiteintrag);
                    else
                        zeitEintragList.Add(newZeiteintrag);
                }
            }
            #endregion

            // This is the number of slots left for old entries in count mode. It can be zero or
            // negative, in which case no old entries are kept.
            int cnt2 = zeitEintrag.Fortschreibung.AnzahlEintraege - zeitEintragList.Count - zeitEintragListEndDatChange.Count;
            #region alte Zeiteinträge kopieren

            foreach (ZeitEintrag oldItem in zeitEintrag.Fortschreibung.ZeitEintraege)
            {
                // Old entries are kept only from the new start onward, and either up to the new
                // end or while slots remain. In count mode they fill the slots in list order.
                if (oldItem.Start.Date >= zeitEintrag.Fortschreibung.Start &&
                    ((!zeitEintrag.Fortschreibung.MitWiederholung && oldItem.Start.Date <= zeitEintrag.Fortschreibung.Ende.Date)
                     || zeitEintrag.Fortschreibung.MitWiederholung && cnt2 > 0))
                {
                    cnt2--;
                    zeitEintragList.Add(oldItem);
                }
            }

            // zum Mengenkorrekturmenge den EndDat.Änderungen anfügen
            zeitEintragList.AddRange(zeitEintragListEndDatChange);
            // nach Startdatum sortieren
            zeitEintragList.Sort(ZeitEintragsComparer);
            #endregion

            // A fresh list replaces the stored one, so any list object handed out earlier is not
            // updated.
            if (modify)
            {
                zeitEintrag.Fortschreibung.ZeitEintraege = new List<ZeitEintrag>();
                zeitEintrag.Fortschreibung.ZeitEintraege.Clear();
                foreach (ZeitEintrag item in zeitEintragList)
                {
                    zeitEintrag.Fortschreibung.ZeitEintraege.Add(item);
                }
            }

            return zeitEintragList;
        }

        private int ZeitEintragsComparer(ZeitEintrag a, ZeitEintrag b)
        {
            return a.Start.CompareTo(b.Start);
        }

        #region private methods

        /// <summary>
        /// wendet die vorgesehene FortschreibungsArt an um zum übergebenen Datum addPeriod-Zeitabstände wegzugehen.
        /// </summary>
        /// <param name="f"></param>
        /// <param name="lastDate">Basisdatum</param>
        /// <param name="addPeriod">Anzahl an FortschreibungsArt Intervallen</param>
        /// <returns>Datum zum Intervall</returns>
        private DateTime CalcNextFDate(Fortschreibung f, DateTime lastDate, int addPeriod)
        {
            // Daily, user-defined and weekly rules step from lastDate and use only the sign of
            // addPeriod. Their step size comes from BenutzerTage. Monthly, yearly and the
            // X...InMonth rules instead count addPeriod intervals from the rule's Start, ignoring
            // lastDate.
            DateTime tmpDate;
            if (f.Art == FortschreibungsArt.Dayly || f.Art == FortschreibungsArt.DaylyOnlyChangeExisting || f.Art == FortschreibungsArt.UserDefined)
            {
                if (addPeriod < 0)
                    tmpDate = lastDate.AddDays(-f.BenutzerTage);
                else
                    tmpDate = lastDate.AddDays(f.BenutzerTage);
            }
            else if (f.Art == FortschreibungsArt.Weekly)
            {
                if (addPeriod < 0)
                    tmpDate = lastDate.AddDays(-7 * f.BenutzerTage);
                else
                    tmpDate = lastDate.AddDays(7 * f.BenutzerTage);
            }
            else if (f.Art == FortschreibungsArt.Monthly)
            {
                // DateTime.AddMonths clamps to the month's last day. Example: Start 31 January
                // with addPeriod 1 gives 28 or 29 February, and addPeriod 2 gives 31 March again,
                // because every date is computed from Start.
                tmpDate = f.Start.AddMonths(addPeriod);
            }
            else if (f.Art == FortschreibungsArt.Yearly)
            {
                // AddYears clamps 29 February to 28 February in non-leap years.
                tmpDate = f.Start.AddYears(addPeriod);
            }
            else if (f.Art == FortschreibungsArt.XDayInMonth)
            {
                tmpDate = Kalender.NextXDayInMonth(f.Start, addPeriod);
            }
            else if (f.Art == FortschreibungsArt.XLastDayInMonth)
            {
                tmpDate = Kalender.NextXLastDayInMonth(f.Start, addPeriod);
            }
            else if (f.Art == FortschreibungsArt.XWeekdayInMonth)
            {
                tmpDate = Kalender.NextXWeekdayInMonth(f.Start, addPeriod);
            }
            else if (f.Art == FortschreibungsArt.XLastWeekdayInMonth)
            {
                // This rule reads f.Start, like the other X...InMonth rules.
                tmpDate = Kalender.NextXLastWeekdayInMonth(f.Start, addPeriod);
            }
            else if (f.Art == FortschreibungsArt.Wochenfortschreibung)
            {
                // The schema is built from this instance's fields, not from f. The schema computes
                // dates only, so the time of day from lastDate is added back afterwards.
                WochenfortSchema w = new WochenfortSchema()
                {
                    Start = this._start,
                    End = this._ende,
                    Schema = this._schema,
                    SeparateWeeks = this._separateWeeks,
                    FixSaturday = this._fixSats,
                    FixSunday = this._fixSuns,
                    NumberOfDays = this._movedays
                };

                tmpDate = w.GetNextDate(lastDate);
                // es wird nur das Datum ohne Zeit berechnet, deshalb muss die Zeit wieder angefügt werden
                if (tmpDate != DateTime.MinValue && tmpDate != DateTime.MaxValue)
                {
                    tmpDate = tmpDate.Date;
                    tmpDate = tmpDate.AddMinutes(lastDate.TimeOfDay.TotalMinutes);
                }
            }
            else
            {
                // An unknown Art yields MinValue, which ends any series loop.
                tmpDate = DateTime.MinValue;
            }

            return tmpDate;
        }

        /// <summary>
        /// Returns the next date after lastDate that passes the filters and stays within the end
        /// date or entry count, or MinValue when there is none. addPeriod is passed by reference so
        /// the caller resumes from where this call stopped.
        /// </summary>
        DateTime GetNextFortschreibungsDate(Fortschreibung f, DateTime lastDate, int count, ref int addPeriod, FeiertagsListe feiertage, FerienterminListe ferientermine, TagesDatenListe tage)
        {
            DateTime datStart = DateTime.MinValue;
            do
            {
                datStart = CalcNextFDate(f, lastDate, addPeriod);

                // iterieren, wenn datStart kleiner oder aktuellem Datum, aber nicht Fehler liefert (MinValue/MaxValue) und kein Fortsetzungsabstand pro Intervall gegeben ist
                if (datStart.Date <= lastDate && datStart != DateTime.MinValue && datStart != DateTime.MaxValue && lastDate != DateTime.MinValue && lastDate != DateTime.MaxValue)
                {
                    while (datStart.Date <= lastDate && datStart != DateTime.MinValue && datStart != DateTime.MaxValue && lastDate != DateTime.MinValue && lastDate != DateTime.MaxValue)
                    {
                        addPeriod += f.BenutzerTage;
                        datStart = CalcNextFDate(f, datStart, addPeriod);
                    }
                }
                lastDate = datStart;

                if (!f.MitWiederholung)
                {
                    // MaxValue is left alone here so the loop can stop on the validity check. The
                    // final check after the loop turns it into MinValue.
                    if (datStart.Date > f.Ende.Date && datStart.Date != DateTime.MaxValue.Date)
                    {
                        // Enddatum überschritten
                        datStart = DateTime.MinValue;
                    }
                }
                else
                {
                    if (count >= f.AnzahlEintraege)
                    {
                        // AnzahlEintraege überschritten
                        datStart = DateTime.MinValue;
                    }
                }

                // The period is advanced even when the date is rejected, so the next attempt moves
                // on to the following interval.
                addPeriod += f.BenutzerTage;
            } while (datStart != DateTime.MinValue && !IsNextDateValid(f, datStart, feiertage, ferientermine, tage));


            // The limits are checked again after the loop, because the loop can also end on a
            // valid date that passed the checks inside it.
            if (!f.MitWiederholung)
            {
                if (datStart.Date > f.Ende.Date)
                {
                    // Enddatum überschritten
                    datStart = DateTime.MinValue;
                }
            }
            else
            {
                if (count >= f.AnzahlEintraege)
                {
                    // AnzahlEintraege überschritten
                    datStart = DateTime.MinValue;
                }
            }
            return datStart;
        }

        /// <summary>
        /// Prüft ob genannter Termin evtl. außerhalb von Workingtageterminen liegt und gibt dann false zurück
        /// </summary>
        static bool IsNextDateValid(Fortschreibung f, DateTime date, FeiertagsListe feiertage, FerienterminListe ferientermine, TagesDatenListe tage)
        {
            if (f.AnWochenEnden == false || (f.AnWochenEnden && f.AnSamstagen == false))
            {
                if (date.DayOfWeek == DayOfWeek.Saturday)
                    return false;
            }

            if (f.AnWochenEnden == false || (f.AnWochenEnden && f.AnSonntagen == false))
            {
                if (date.DayOfWeek == DayOfWeek.Sunday)
                    return false;
            }

            if (f.AnWorkingFeiertagen == false)
            {
                if (feiertage.IsWorkingFeierTag(date) == true)
                {
                    return false;
                }
            }

            if (f.AnWorkingFreeFeiertagen == false)
            {
                if (feiertage.IsArbeitsfreierFeierTag(date) == true)
                {
                    return false;
                }
            }

            if (f.AnFerien == false)
            {
                if (ferientermine.IsFerienAtDate(date) == true)
                {
                    return false;
                }
            }

            int kalenderTagesNr = Kalender.KalenderTagesNr(date);

            // nur bei Farbe prüfen und wenn die Tagesdaten-Liste die entsprechenden Einträge auch enthält
            if (f.NurBeiFarbe)
            {
                if (f.FarbWahl != null &&
                    tage.ContainsKey(kalenderTagesNr) &&
                    tage[kalenderTagesNr].Farben.Contains(f.FarbWahl) ||
                    f.FarbWahl == null && !tage.ContainsKey(kalenderTagesNr)
                    ||
                    f.FarbWahl == null &&
                      tage.ContainsKey(kalenderTagesNr) &&
                      tage[kalenderTagesNr].Farben.Count == 0)
                {
                    // weiterverarbeiten
                }
                else
                {
                    return false;
                }
            }

            return true;
        }


        #endregion

        #region other overrides

        /// <summary>
        /// erzeugt den Stringwert zum Fortschreibungsobjekt
        /// </summary>
        /// <returns>einen StringWert</returns>
        public override string ToString()
        {
            if (Art == FortschreibungsArt.None)
            {
                return "Keine Fortschreibung";
            }
            else if (Art == FortschreibungsArt.Dayly || Art == FortschreibungsArt.UserDefined)
            {
                if (_benutzerTage == 1)
                    return "Täglich";
                else
                    return string.Format(CultureInfo.CurrentCulture, "Alle {0} Tage", _benutzerTage);
            }
            else if (Art == FortschreibungsArt.Weekly)
            {
                if (_benutzerTage == 1)
                    return string.Format(CultureInfo.CurrentCulture, "Wöchentlich {0}", Kalender.WochentagsNameAdj(_start));
                else
                    return string.Format(CultureInfo.CurrentCulture, "Alle {0} Wochen {1}", _benutzerTage, Kalender.WochentagsNameAdj(_start));
            }
            else if (Art == FortschreibungsArt.Monthly || Art == FortschreibungsArt.XDayInMonth)
            {
                if (_benutzerTage == 1)
                    return string.Format(CultureInfo.CurrentCulture, "Jeden {0}. Tag im Monat", _start.Day);
                else
                    return string.Format(CultureInfo.CurrentCulture, "Alle {0} Monate jeden {1}. Tag", _benutzerTage, _start.Day);
            }
            else if (Art == FortschreibungsArt.Yearly)
            {
                // In the format "dd/MM/", the slash is the current culture's date separator, so
                // the output varies by culture.
                if (_benutzerTage == 1)
                    return string.Format(CultureInfo.CurrentCulture, "Jährlich am {0}", _start.ToString("dd/MM/", CultureInfo.CurrentCulture));
                else
                    return string.Format(CultureInfo.CurrentCulture, "Alle {0} Jahre am {1}", _benutzerTage, _start.ToString("dd/MM/", CultureInfo.CurrentCulture));
            }
            else if (Art == FortschreibungsArt.XLastDayInMonth)
            {
                if (_benutzerTage == 1)
                    return string.Format(CultureInfo.CurrentCulture, "Jeden {0}. letzten Tag im Monat", StartLastDay);
                else
                    return string.Format(CultureInfo.CurrentCulture, "Alle {0} Monate jeden {1}. letzten Tag", _benutzerTage, StartLastDay);
            }
            else if (Art == FortschreibungsArt.XWeekdayInMonth)
            {
                if (_benutzerTage == 1)
                    return string.Format(CultureInfo.CurrentCulture, "Jeden {0}. {1} im Monat", StartWeekDayNumber, Kalender.WochentagsName(_start));
                else
                    return string.Format(CultureInfo.CurrentCulture, "Alle {0} Monate jeden {1}. {2}", _benutzerTage, StartWeekDayNumber, Kalender.WochentagsName(_start));
            }
            else if (Art == FortschreibungsArt.XLastWeekdayInMonth)
            {
                if (_benutzerTage == 1)
                    return string.Format(CultureInfo.CurrentCulture, "Jeden {0}. letzten {1} im Monat", StartLastWeekDayNumber, Kalender.WochentagsName(_start));
                else
                    return string.Format(CultureInfo.CurrentCulture, "Alle {0} Monate jeden {1}. letzten {2}", _benutzerTage, StartLastWeekDayNumber, Kalender.WochentagsName(_start));
            }
            else if (Art == FortschreibungsArt.Wochenfortschreibung)
            {
                return "schemabasierte Wochenfortschreibung";
            }
            else if (Art == FortschreibungsArt.DaylyOnlyChangeExisting)
            {
                return "Täglich (nur bestehende Einträge geändert)";
            }
            return base.ToString();
        }

        /// <summary>
        /// vergleicht zwei Fortschreibungsinstanzen
        /// </summary>
        /// <param name="obj">das andere Fortschreibungsobjekt</param>
        /// <returns><b>true</b> wenn beide gleich sind</returns>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// erstellt den Hashcode
        /// </summary>
        /// <returns>den Hashcode</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Clone-Methode
        /// </summary>
        /// <returns>eine neue Fortschreibung</returns>
        public object Clone()
        {
            // A memberwise copy shares the ZeitEintraege list and the colour object with the
            // original. Changes to the list's contents are visible in both.
            return this.MemberwiseClone();
        }

        #endregion
        #endregion
    }
}
