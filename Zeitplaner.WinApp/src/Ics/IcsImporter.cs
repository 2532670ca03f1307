/*
 * Reads an iCalendar file as holiday entries. The text is unfolded into logical lines, and each
 * line is split into a property name, parameters and a value. The top-level properties of each
 * VEVENT are then converted into a Ferientermin whose colours and hatch pattern are copied from
 * the template. Each read starts by clearing the collected entries and error lines and then
 * refills them, so GetTerminData and GetErrorData report only the most recent ImportDemo or
 * ImportEventsAsFerien call. ImportEventsAsFerien reads the file again and changes the shared
 * DataContainer only when the result is Success.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using log4net;
using Zeitplaner.Business;
using Zeitplaner.Data;

namespace Zeitplaner.WinApp.Ics
{
    /// <summary>
    /// Liest die VEVENTs einer iCalendar-Datei (RFC 5545) als Ferientermine: SUMMARY wird der
    /// Name, DESCRIPTION die Beschreibung, DTSTART/DTEND (oder DURATION) der Zeitraum. Farben und
    /// Muster kommen von der Vorlage. Bei ganztägigen Terminen (VALUE=DATE) ist DTEND exklusiv,
    /// der letzte Ferientag ist also der Tag davor.
    /// </summary>
    public class IcsImporter
    {
        private static readonly ILog __logger = LogManager.GetLogger(typeof(IcsImporter));

        private readonly string _file;
        private readonly Ferientermin _vorlage;
        /// <summary>
        /// Filled by Lesen and read by GetTerminData and ImportEventsAsFerien; stays empty until a
        /// read has run.
        /// </summary>
        private readonly List<Ferientermin> _ferien = new List<Ferientermin>();
        /// <summary>
        /// One line per failed event, or a single exception message when the whole file failed.
        /// </summary>
        private readonly List<string> _fehler = new List<string>();

        public IcsImporter(string file, Ferientermin template)
        {
            _file = file;
            _vorlage = template;
        }

        /// <summary>
        /// Liest die Datei nur (für die Vorschau in GetTerminData und GetErrorData).
        /// </summary>
        public ImportIcsResult ImportDemo()
        {
            return Lesen();
        }

        /// <summary>
        /// Die Termine, die nicht gelesen werden konnten, eine Zeile je Termin.
        /// </summary>
        public string GetErrorData()
        {
            return string.Join(Environment.NewLine, _fehler);
        }

        /// <summary>
        /// Die gelesenen Ferientermine, eine Zeile je Termin: "Name: Start - Ende".
        /// </summary>
        public string GetTerminData()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Ferientermin f in _ferien)
            {
                // The "d" format uses the current culture's short date pattern, so "Sommer:
                // 14.07.2025 - 25.07.2025" under a German culture.
                sb.AppendFormat(CultureInfo.CurrentCulture, "{0}: {1:d} - {2:d}", f.Name, f.Start, f.Ende).AppendLine();
            }
            return sb.ToString();
        }

        /// <summary>
        /// Liest die Datei und fügt die Termine den Ferienterminen im DataContainer hinzu.
        /// </summary>
        public ImportIcsResult ImportEventsAsFerien()
        {
            ImportIcsResult result = Lesen();
            if (result != ImportIcsResult.Success)
                return result;
            // Sorting and both change notifications follow the AddRange so that lists and day
            // views built from the container pick up the new entries.
            DataContainer.Instance.Ferientermine.AddRange(_ferien);
            DataContainer.Instance.Ferientermine.Sortieren();
            DataContainer.Instance.Ferientermine.NotifyDataListChanged(null);
            DataContainer.Instance.Tage.NotifyTagesDatenChanged(null);
            return ImportIcsResult.Success;
        }

        private ImportIcsResult Lesen()
        {
            _ferien.Clear();
            _fehler.Clear();
            try
            {
                // Any exception here, whether from reading the file or from parsing, turns into
                // Error. Events parsed before the failure stay in _ferien for the preview but are
                // not imported.
                Parse(File.ReadAllText(_file));
            }
            catch (Exception ex)
            {
                __logger.Error("Die Ics-Datei konnte nicht gelesen werden: " + _file, ex);
                _fehler.Add(ex.Message);
                return ImportIcsResult.Error;
            }
            // A file whose events all failed also yields NoEvents, with the reasons in _fehler.
            return _ferien.Count > 0 ? ImportIcsResult.Success : ImportIcsResult.NoEvents;
        }

        /// <summary>
        /// Geht die entfalteten Zeilen durch; nur die Eigenschaften direkt im VEVENT zählen, nicht
        /// die eingebetteter Komponenten (z.B. VALARM).
        /// </summary>
        private void Parse(string text)
        {
            // ev is null outside a VEVENT. tiefe counts nested BEGIN blocks inside it, such as
            // VALARM, so that their END does not close the event.
            Dictionary<string, IcsProperty> ev = null;
            int tiefe = 0;
            int nr = 0;
            foreach (string zeile in Entfalten(text))
            {
                IcsProperty p = IcsProperty.Parse(zeile);
                if (p == null) continue;
                if (p.Name == "BEGIN")
                {
                    // BEGIN:VCALENDAR or BEGIN:VTIMEZONE outside an event is ignored. Names are
                    // already upper-cased, but the value is compared case-insensitively.
                    if (ev == null && p.Value.Equals("VEVENT", StringComparison.OrdinalIgnoreCase))
                    {
                        ev = new Dictionary<string, IcsProperty>();
                        tiefe = 0;
                        // The event number starts at 1 and appears in error lines so the user can
                        // locate the entry; failed events still count.
                        nr++;
                    }
                    else if (ev != null)
                        tiefe++;
                }
                else if (p.Name == "END" && ev != null)
                {
                    // An END at depth 0 closes the event whatever its value. A VEVENT with no
                    // closing END before end of file is dropped without an error line.
                    if (tiefe > 0)
                        tiefe--;
                    else
                    {
                        EventLesen(ev, nr);
                        ev = null;
                    }
                }
                else if (ev != null && tiefe == 0 && !ev.ContainsKey(p.Name))
                {
                    ev.Add(p.Name, p);
                }
            }
        }

        private void EventLesen(Dictionary<string, IcsProperty> ev, int nr)
        {
            // The name is read before the try block so that the error line can still show it.
            string name = ev.ContainsKey("SUMMARY") ? Unescape(ev["SUMMARY"].Value) : "";
            try
            {
                if (!ev.ContainsKey("DTSTART"))
                    throw new FormatException("DTSTART fehlt");
                bool ganzTaegig;
                // Example: DTSTART;VALUE=DATE:20250714 with DTEND;VALUE=DATE:20250726 gives an end
                // of 26.07 at 00:00. That end is after the start and falls at midnight, so it
                // becomes 25.07.
                DateTime start = DatumLesen(ev["DTSTART"], out ganzTaegig);
                DateTime ende;
                if (ev.ContainsKey("DTEND"))
                {
                    bool endeGanzTaegig;
                    ende = DatumLesen(ev["DTEND"], out endeGanzTaegig);
                }
                else if (ev.ContainsKey("DURATION"))
                    ende = start + DauerLesen(ev["DURATION"].Value);
                else
                    ende = ganzTaegig ? start.AddDays(1) : start;

                // Das Ende ist exklusiv: ganztägig der Folgetag, sonst ein Zeitpunkt; endet ein
                // Termin um 0 Uhr, ist der Tag davor sein letzter.
                if (ende > start && ende.TimeOfDay == TimeSpan.Zero)
                    ende = ende.AddDays(-1);
                // With neither DTEND nor DURATION, an all-day event becomes start plus 1 day and
                // is moved back to the same day. A timed event gets ende equal to start and is
                // left unchanged.
                if (ende < start)
                    throw new FormatException("DTEND liegt vor DTSTART");

                // Only the date parts are stored, so times within the day are lost.
                _ferien.Add(new Ferientermin
                {
                    Name = name,
                    Description = ev.ContainsKey("DESCRIPTION") ? Unescape(ev["DESCRIPTION"].Value) : "",
                    Start = start.Date,
                    Ende = ende.Date,
                    BackColor = _vorlage.BackColor,
                    ForeColor = _vorlage.ForeColor,
                    WithHatch = _vorlage.WithHatch,
                    HatchNumber = _vorlage.HatchNumber,
                    NoBackColor = _vorlage.NoBackColor
                });
            }
            catch (FormatException ex)
            {
                // Produces lines such as "Termin 3 (Sommer): DTSTART fehlt".
                _fehler.Add(string.Format(CultureInfo.CurrentCulture, "Termin {0} ({1}): {2}", nr, name, ex.Message));
            }
        }

        /// <summary>
        /// DATE ("20250714") oder DATE-TIME ("20250714T080000", mit "Z" in UTC, das in Ortszeit
        /// umgerechnet wird). Eine Zeit mit TZID gilt als Ortszeit.
        /// </summary>
        private static DateTime DatumLesen(IcsProperty p, out bool ganzTaegig)
        {
            string v = p.Value.Trim();
            string art;
            // An 8-character value counts as a date even without VALUE=DATE. VALUE=DATE combined
            // with a date-time value fails the parse below.
            ganzTaegig = (p.Parameter.TryGetValue("VALUE", out art) && art.Equals("DATE", StringComparison.OrdinalIgnoreCase))
                         || v.Length == 8;
            DateTime d;
            if (ganzTaegig)
            {
                if (!DateTime.TryParseExact(v, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                    throw new FormatException("ungültiges Datum '" + v + "' in " + p.Name);
                return d;
            }
            // TZID is not consulted, so a value without "Z" keeps DateTimeKind.Unspecified.
            bool utc = v.EndsWith("Z", StringComparison.OrdinalIgnoreCase);
            if (utc) v = v.Substring(0, v.Length - 1);
            if (!DateTime.TryParseExact(v, "yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                throw new FormatException("ungültiges Datum '" + p.Value + "' in " + p.Name);
            // Converting to local time can move the date: 20250713T230000Z becomes 14.07 01:00 on
            // a machine at UTC+2.
            return utc ? DateTime.SpecifyKind(d, DateTimeKind.Utc).ToLocalTime() : d;
        }

        /// <summary>
        /// DURATION wie "P5D", "P2W" oder "PT12H".
        /// </summary>
        private static TimeSpan DauerLesen(string wert)
        {
            string v = wert.Trim().TrimStart('+');
            try
            {
                // XmlConvert parses xs:duration, which has no week designator, so weeks are
                // handled here: "P2W" takes the substring "2" and returns 14 days.
                if (v.EndsWith("W", StringComparison.OrdinalIgnoreCase))
                    return TimeSpan.FromDays(7 * int.Parse(v.Substring(1, v.Length - 2), CultureInfo.InvariantCulture));
                return XmlConvert.ToTimeSpan(v);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is ArgumentException)
            {
                // Every parse failure is rethrown as FormatException, so EventLesen records it as
                // an event error instead of aborting the whole file.
                throw new FormatException("ungültige Dauer '" + wert + "'");
            }
        }

        /// <summary>
        /// RFC 5545 3.1: eine Zeile, die mit Leerzeichen oder Tab beginnt, setzt die vorige fort.
        /// </summary>
        internal static IEnumerable<string> Entfalten(string text)
        {
            StringBuilder zeile = null;
            // CRLF and lone CR are normalised to LF before splitting.
            foreach (string roh in text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
            {
                // A continuation line drops only its first space or tab and is appended directly.
                // The first physical line can never be a continuation.
                if (zeile != null && roh.Length > 0 && (roh[0] == ' ' || roh[0] == '\t'))
                {
                    zeile.Append(roh, 1, roh.Length - 1);
                    continue;
                }
                // Empty lines, including the one produced by a trailing newline, are yielded as
                // empty strings; IcsProperty.Parse rejects them.
                if (zeile != null) yield return zeile.ToString();
                zeile = new StringBuilder(roh);
            }
            if (zeile != null) yield return zeile.ToString();
        }

        /// <summary>
        /// TEXT-Werte: \\ \; \, \n und \N.
        /// </summary>
        private static string Unescape(string wert)
        {
            StringBuilder sb = new StringBuilder(wert.Length);
            for (int i = 0; i < wert.Length; i++)
            {
                char c = wert[i];
                if (c == '\\' && i + 1 < wert.Length)
                {
                    // Any escaped character is kept literally, so "\;" gives ";" and "\\" gives
                    // "\". A lone trailing backslash is kept as is.
                    char n = wert[++i];
                    sb.Append(n == 'n' || n == 'N' ? '\n' : n);
                }
                else
                    sb.Append(c);
            }
            return sb.ToString().Trim();
        }

        /// <summary>
        /// Eine Inhaltszeile "NAME;PARAM=WERT;...:WERT"; Parameterwerte dürfen in Anführungszeichen
        /// stehen und dann ':' und ';' enthalten.
        /// </summary>
        private class IcsProperty
        {
            public string Name;
            public string Value;
            public readonly Dictionary<string, string> Parameter = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            /// <summary>
            /// Example: DTSTART;TZID="Europe/Berlin":20250714T080000 gives Name DTSTART, Parameter
            /// TZID=Europe/Berlin and Value 20250714T080000.
            /// </summary>
            public static IcsProperty Parse(string zeile)
            {
                List<string> teile = new List<string>();
                StringBuilder teil = new StringBuilder();
                bool inAnfuehrung = false;
                int i = 0;
                for (; i < zeile.Length; i++)
                {
                    char c = zeile[i];
                    // Quote characters toggle quoted mode and are not copied into the part.
                    if (c == '"') inAnfuehrung = !inAnfuehrung;
                    else if (!inAnfuehrung && (c == ';' || c == ':'))
                    {
                        teile.Add(teil.ToString());
                        teil.Clear();
                        if (c == ':') break;
                    }
                    else teil.Append(c);
                }
                // A line with no unquoted ':' returns null, and the caller skips it.
                if (i >= zeile.Length || teile.Count == 0) return null;

                // The value is everything after the first unquoted colon, untrimmed, so later
                // colons stay in it.
                IcsProperty p = new IcsProperty { Name = teile[0].Trim().ToUpperInvariant(), Value = zeile.Substring(i + 1) };
                for (int k = 1; k < teile.Count; k++)
                {
                    int gleich = teile[k].IndexOf('=');
                    // A parameter with no '=' or with an empty name is dropped. A repeated
                    // parameter name keeps the last value, matched case-insensitively.
                    if (gleich > 0) p.Parameter[teile[k].Substring(0, gleich)] = teile[k].Substring(gleich + 1);
                }
                return p;
            }
        }
    }
}
