using System;
using System.Collections.Generic;
using System.Linq;
using Zeitplaner.Business;
using Zeitplaner.Business.CalendarCalc;

namespace Zeitplaner.Data
{
    /// <summary>
    /// Stateless helpers that all share one scan pattern. Reject an inverted range, build the
    /// optional sub-item list, walk one DataContainer collection, and accumulate matches. Changing
    /// one method's filter usually means changing its siblings too.
    /// </summary>
    public static class Statistic
    {
        /// <summary>
        /// Collects every color from DataContainer.Instance.Farben for which farbe.HasSubItem
        /// returns true, in the container's order. A null farbe yields an empty list rather than an
        /// exception, so callers can pass the result straight to Contains.
        /// </summary>
        public static List<IFarbe> GetSubFarbenList(Farbe farbe)
        {
            List<IFarbe> farben = new List<IFarbe>();
            // Without this check a null farbe would fail on the HasSubItem call. With it, the
            // hierarchy part of every caller's filter simply never matches.
            if (farbe != null)
            {
                foreach (var f in DataContainer.Instance.Farben)
                {
                    // The Contains guard keeps a color that appears twice in Farben from being
                    // listed twice. Callers only test membership, so a duplicate would be harmless
                    // but would make each lookup slower.
                    if(!farben.Contains(f) && farbe.HasSubItem(f))
                        farben.Add(f);
                }
            }

            return farben;
        }

        /// <summary>
        /// Counts how often farbe, and with countHierarchy its sub-colors, is attached to days from
        /// start to ende inclusive. Days are looked up by their calendar day number rather than by
        /// scanning entries. A day carrying the color twice contributes 2.
        /// </summary>
        public static int CountTagesFarben(Farbe farbe, DateTime start, DateTime ende, bool countHierarchy)
        {
            // This compares full DateTime values, time of day included. So start 10:00 and ende
            // 09:00 on the same date return 0, although the day-number range alone would cover
            // that one day.
            if (ende < start) return 0;

            int counter = 0;
            // Both ends are turned into day numbers that serve as keys of
            // DataContainer.Instance.Tage. The loop below can then step day by day with a plain
            // integer.
            int tagesNrStart = Kalender.KalenderTagesNr(start);
            int tagesNrEnd = Kalender.KalenderTagesNr(ende);

            List<IFarbe> subFarbenList = new List<IFarbe>();
            // When countHierarchy is false the list stays empty, so only colors equal to farbe
            // itself are counted.
            if (countHierarchy)
            {
                subFarbenList = GetSubFarbenList(farbe);
            }

            // Both bounds are inclusive. Start and ende on the same date still examine exactly one
            // day number.
            for (int i = tagesNrStart; i <= tagesNrEnd; i++)
            {
                // Days with no entry in Tage are skipped, so a range over unused days returns 0
                // instead of throwing on the indexer.
                if (DataContainer.Instance.Tage.ContainsKey(i))
                {
                    foreach (var c in DataContainer.Instance.Tage[i].Farben)
                    {
                        // Equals is called on farbe, so farbe must not be null here, unlike in
                        // GetSubFarbenList. The sub-color list is only consulted when the direct
                        // comparison fails.
                        if (farbe.Equals(c) || subFarbenList.Contains(c))
                            counter++;
                    }
                }
            }

            return counter;
        }

        /// <summary>
        /// Works like CountTagesFarben but sums a weight per match instead of adding 1. The result
        /// is a double and is returned without rounding.
        /// </summary>
        public static double CountTagesFarbenValues(Farbe farbe, DateTime start, DateTime ende, bool countHierarchy)
        {
            if (ende < start) return 0;

            double counter = 0;
            int tagesNrStart = Kalender.KalenderTagesNr(start);
            int tagesNrEnd = Kalender.KalenderTagesNr(ende);

            List<IFarbe> subFarbenList = new List<IFarbe>();
            if (countHierarchy)
            {
                subFarbenList = GetSubFarbenList(farbe);
            }
            for (int i = tagesNrStart; i <= tagesNrEnd; i++)
            {
                if (DataContainer.Instance.Tage.ContainsKey(i))
                {
                    foreach (var c in DataContainer.Instance.Tage[i].Farben)
                    {
                        if (farbe.Equals(c) || subFarbenList.Contains(c))
                        {
                            // Only TagesFarbe instances carry their own Value. Example: one
                            // matching TagesFarbe with Value 0.5 plus one other matching color on
                            // the same day adds 0.5 + 1 = 1.5.
                            TagesFarbe tFarbe = c as TagesFarbe;
                            if (tFarbe != null)
                            {
                                counter += tFarbe.Value;
                            }
                            else
                            {
                                counter++; //alle anderen Farben haben den Werte 1
                            }
                        }
                    }
                }
            }

            return counter;
        }

        /// <summary>
        /// Counts Termine whose start date lies in the range and whose Farbe is farbe or, with
        /// countHierarchy, one of its sub-colors. Colors are compared with == here, not with Equals
        /// as in the day-color methods.
        /// </summary>
        public static int CountTerminFarben(Farbe farbe, DateTime start, DateTime ende, bool countHierarchy)
        {
            if (ende < start) return 0;

            int counter = 0;

            List<IFarbe> subFarbenList = new List<IFarbe>();
            if (countHierarchy)
            {
                subFarbenList = GetSubFarbenList(farbe);
            }

            foreach (var t in DataContainer.Instance.Termine)
            {
                // Only the date part of the entry's start is tested, against the dates of start
                // and ende, both inclusive. A Termin beginning the day before the range is not
                // counted even if it runs into it.
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date && //Datum stimmt
                    (t.Farbe == farbe || subFarbenList.Contains(t.Farbe))) //Farbe stimmt
                    counter++;
            }

            return counter;
        }

        /// <summary>
        /// Sums the Dauer of the same Termine that CountTerminFarben would count and returns the
        /// total in hours.
        /// </summary>
        public static double CountTerminDauerFarben(Farbe farbe, DateTime start, DateTime ende, bool countHierarchy)
        {
            if (ende < start) return 0;

            double counter = 0;

            List<IFarbe> subFarbenList = new List<IFarbe>();
            if (countHierarchy)
            {
                subFarbenList = GetSubFarbenList(farbe);
            }

            foreach (var t in DataContainer.Instance.Termine)
            {
                // The whole duration is added even when the Termin runs past ende, because only
                // its start date decides membership.
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date && //Datum stimmt
                    (t.Farbe == farbe || subFarbenList.Contains(t.Farbe))) //Farbe stimmt
                    counter += t.Dauer.TotalMinutes;
            }

            // Minutes are converted to hours and rounded to two decimals. Example: 90 + 45 = 135
            // minutes gives 2.25. 100 minutes gives 1.666… and is returned as 1.67.
            return Math.Round(counter / 60, 2);
        }

        /// <summary>
        /// Same filter and counting as CountTerminFarben, applied to
        /// DataContainer.Instance.Aufgaben.
        /// </summary>
        public static int CountAufgabenFarben(Farbe farbe, DateTime start, DateTime ende, bool countHierarchy)
        {
            if (ende < start) return 0;

            int counter = 0;

            List<IFarbe> subFarbenList = new List<IFarbe>();
            if (countHierarchy)
            {
                subFarbenList = GetSubFarbenList(farbe);
            }

            foreach (var t in DataContainer.Instance.Aufgaben)
            {
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date && //Datum stimmt
                    (t.Farbe == farbe || subFarbenList.Contains(t.Farbe))) //Farbe stimmt
                    counter++;
            }

            return counter;
        }

        /// <summary>
        /// Hours of matching Aufgaben, summed and rounded exactly like CountTerminDauerFarben.
        /// </summary>
        public static double CountAufgabenDauerFarben(Farbe farbe, DateTime start, DateTime ende, bool countHierarchy)
        {
            if (ende < start) return 0;

            double counter = 0;

            List<IFarbe> subFarbenList = new List<IFarbe>();
            if (countHierarchy)
            {
                subFarbenList = GetSubFarbenList(farbe);
            }

            foreach (var t in DataContainer.Instance.Aufgaben)
            {
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date && //Datum stimmt
                    (t.Farbe == farbe || subFarbenList.Contains(t.Farbe))) //Farbe stimmt
                    counter += t.Dauer.TotalMinutes;
            }

            return Math.Round(counter / 60, 2);
        }

        /// <summary>
        /// Same filter and counting as CountTerminFarben, applied to
        /// DataContainer.Instance.Aktionen.
        /// </summary>
        public static int CountAktionsFarben(Farbe farbe, DateTime start, DateTime ende, bool countHierarchy)
        {
            if (ende < start) return 0;

            int counter = 0;

            List<IFarbe> subFarbenList = new List<IFarbe>();
            if (countHierarchy)
            {
                subFarbenList = GetSubFarbenList(farbe);
            }

            foreach (var t in DataContainer.Instance.Aktionen)
            {
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date && //Datum stimmt
                    (t.Farbe == farbe || subFarbenList.Contains(t.Farbe))) //Farbe stimmt
                    counter++;
            }

            return counter;
        }

        /// <summary>
        /// Hours of matching Aktionen, summed and rounded exactly like CountTerminDauerFarben.
        /// </summary>
        public static double CountAktionsDauerFarben(Farbe farbe, DateTime start, DateTime ende, bool countHierarchy)
        {
            if (ende < start) return 0;

            double counter = 0;

            List<IFarbe> subFarbenList = new List<IFarbe>();
            if (countHierarchy)
            {
                subFarbenList = GetSubFarbenList(farbe);
            }

            foreach (var t in DataContainer.Instance.Aktionen)
            {
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date && //Datum stimmt
                    (t.Farbe == farbe || subFarbenList.Contains(t.Farbe))) //Farbe stimmt
                    counter += t.Dauer.TotalMinutes;
            }

            return Math.Round(counter / 60, 2);
        }

        /// <summary>
        /// Notizen carry no date filter, so this counts every note in the container whose Farbe
        /// matches directly or through the hierarchy.
        /// </summary>
        public static int CountNotizFarben(Farbe farbe, bool countHierarchy)
        {
            int counter = 0;

            List<IFarbe> subFarbenList = new List<IFarbe>();
            if (countHierarchy)
            {
                subFarbenList = GetSubFarbenList(farbe);
            }

            foreach (var t in DataContainer.Instance.Notizen)
            {
                if (t.Farbe == farbe || subFarbenList.Contains(t.Farbe)) //Farbe stimmt
                    counter++;
            }

            return counter;
        }

        public static int CountTodoFarben(Farbe farbe, bool countHierarchy)
        {
            int counter = 0;

            List<IFarbe> subFarbenList = new List<IFarbe>();
            if (countHierarchy)
            {
                subFarbenList = GetSubFarbenList(farbe);
            }

            foreach (var t in DataContainer.Instance.ToDos)
            {
                if (t.Farbe == farbe || subFarbenList.Contains(t.Farbe)) //Farbe stimmt
                    counter++;
            }

            return counter;
        }

        /// <summary>
        /// Category counterpart of GetSubFarbenList. It returns every Kategorie in
        /// DataContainer.Instance.Kategorien that kat reports through HasSubItem, without
        /// duplicates, or an empty list for a null kat.
        /// </summary>
        public static List<Kategorie> GetSubKatList(Kategorie kat)
        {
            List<Kategorie> katsList = new List<Kategorie>();
            if (kat != null)
            {
                foreach (var t in DataContainer.Instance.Kategorien)
                {
                    if (!katsList.Contains(t) && kat.HasSubItem(t))
                        katsList.Add(t);
                }
            }

            return katsList;
        }

        /// <summary>
        /// Counts Termine in the date range whose Kategorie is kat or, with countHierarchy, one of
        /// its sub-categories. The date test and its edge cases are the same as in the color-based
        /// methods.
        /// </summary>
        public static int CountTerminKategorien(Kategorie kat, DateTime start, DateTime ende, bool countHierarchy)
        {
            if (ende < start) return 0;

            int counter = 0;

            List<Kategorie> subKatList = new List<Kategorie>();
            if (countHierarchy)
            {
                subKatList = GetSubKatList(kat);
            }

            foreach (var t in DataContainer.Instance.Termine)
            {
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date && //Datum stimmt
                    (t.Kategorie == kat || subKatList.Contains(t.Kategorie))) //Kat stimmt
                    counter++;
            }

            return counter;
        }

        /// <summary>
        /// Hours of the Termine that CountTerminKategorien would count. Minutes are summed and
        /// divided by 60 with two-decimal rounding.
        /// </summary>
        public static double CountTerminDauerKategerien(Kategorie kat, DateTime start, DateTime ende, bool countHierarchy)
        {
            if (ende < start) return 0;

            double counter = 0;

            List<Kategorie> subKatList = new List<Kategorie>();
            if (countHierarchy)
            {
                subKatList = GetSubKatList(kat);
            }

            foreach (var t in DataContainer.Instance.Termine)
            {
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date && //Datum stimmt
                    (t.Kategorie == kat || subKatList.Contains(t.Kategorie))) //Kat stimmt
                    counter += t.Dauer.TotalMinutes;
            }

            return Math.Round(counter / 60, 2);
        }

        /// <summary>
        /// Category filter as in CountTerminKategorien, applied to Aufgaben.
        /// </summary>
        public static int CountAufgabenKategerien(Kategorie kat, DateTime start, DateTime ende, bool countHierarchy)
        {
            if (ende < start) return 0;

            int counter = 0;

            List<Kategorie> subKatList = new List<Kategorie>();
            if (countHierarchy)
            {
                subKatList = GetSubKatList(kat);
            }

            foreach (var t in DataContainer.Instance.Aufgaben)
            {
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date && //Datum stimmt
                    (t.Kategorie == kat || subKatList.Contains(t.Kategorie))) //Kat stimmt
                    counter++;
            }

            return counter;
        }

        /// <summary>
        /// Hours of Aufgaben matching the category filter, rounded to two decimals.
        /// </summary>
        public static double CountAufgabenDauerKategerien(Kategorie kat, DateTime start, DateTime ende, bool countHierarchy)
        {
            if (ende < start) return 0;

            double counter = 0;

            List<Kategorie> subKatList = new List<Kategorie>();
            if (countHierarchy)
            {
                subKatList = GetSubKatList(kat);
            }

            foreach (var t in DataContainer.Instance.Aufgaben)
            {
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date && //Datum stimmt
                    (t.Kategorie == kat || subKatList.Contains(t.Kategorie))) //Kat stimmt
                    counter += t.Dauer.TotalMinutes;
            }

            return Math.Round(counter / 60, 2);
        }

        /// <summary>
        /// Category filter as in CountTerminKategorien, applied to Aktionen.
        /// </summary>
        public static int CountAktionsKategerien(Kategorie kat, DateTime start, DateTime ende, bool countHierarchy)
        {
            if (ende < start) return 0;

            int counter = 0;

            List<Kategorie> subKatList = new List<Kategorie>();
            if (countHierarchy)
            {
                subKatList = GetSubKatList(kat);
            }

            foreach (var t in DataContainer.Instance.Aktionen)
            {
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date && //Datum stimmt
                    (t.Kategorie == kat || subKatList.Contains(t.Kategorie))) //Kat stimmt
                    counter++;
            }

            return counter;
        }

        /// <summary>
        /// Hours of Aktionen matching the category filter, rounded to two decimals.
        /// </summary>
        public static double CountAktionsDauerKategerien(Kategorie kat, DateTime start, DateTime ende, bool countHierarchy)
        {
            if (ende < start) return 0;

            double counter = 0;

            List<Kategorie> subKatList = new List<Kategorie>();
            if (countHierarchy)
            {
                subKatList = GetSubKatList(kat);
            }

            foreach (var t in DataContainer.Instance.Aktionen)
            {
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date && //Datum stimmt
                    (t.Kategorie == kat || subKatList.Contains(t.Kategorie))) //Kat stimmt
                    counter += t.Dauer.TotalMinutes;
            }

            return Math.Round(counter / 60, 2);
        }

        /// <summary>
        /// Counts all Notizen whose Kategorie matches directly or through the hierarchy. There is
        /// no date range, so no early return is needed.
        /// </summary>
        public static int CountNotizKategerien(Kategorie kat, bool countHierarchy)
        {
            int counter = 0;

            List<Kategorie> subKatList = new List<Kategorie>();
            if (countHierarchy)
            {
                subKatList = GetSubKatList(kat);
            }

            foreach (var t in DataContainer.Instance.Notizen)
            {
                if (t.Kategorie == kat || subKatList.Contains(t.Kategorie)) //Kat stimmt
                    counter++;
            }

            return counter;
        }

        public static int CountTodoKategerien(Kategorie kat, bool countHierarchy)
        {
            int counter = 0;

            List<Kategorie> subKatList = new List<Kategorie>();
            if (countHierarchy)
            {
                subKatList = GetSubKatList(kat);
            }

            foreach (var t in DataContainer.Instance.ToDos)
            {
                if (t.Kategorie == kat || subKatList.Contains(t.Kategorie)) //Kat stimmt
                    counter++;
            }

            return counter;
        }

        /// <summary>
        /// Counts Termine that pass the date test and both the color and the category filter. The
        /// three conditions are joined with AND, so an entry matching only one of farbe and kat is
        /// not counted.
        /// </summary>
        public static int CountTermine(Farbe farbe, Kategorie kat, DateTime start, DateTime ende, bool countHierarchy)
        {
            if (ende < start) return 0;

            int counter = 0;

            List<IFarbe> subFarbenList = new List<IFarbe>();
            List<Kategorie> subKatList = new List<Kategorie>();
            if (countHierarchy)
            {
                // One flag controls both lists. Hierarchy matching is either applied to color and
                // category together or to neither.
                subFarbenList = GetSubFarbenList(farbe);
                subKatList = GetSubKatList(kat);
            }

            foreach (var t in DataContainer.Instance.Termine)
            {
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date && //Datum stimmt
                    (t.Farbe == farbe || subFarbenList.Contains(t.Farbe)) && //Farbe stimmt
                    (t.Kategorie == kat || subKatList.Contains(t.Kategorie))) //Kat stimmt
                    counter++;
            }

            return counter;
        }

        /// <summary>
        /// Hours of Termine passing the combined date, color and category filter, summed in minutes
        /// and rounded to two decimals.
        /// </summary>
        public static double CountTerminDauer(Farbe farbe, Kategorie kat, DateTime start, DateTime ende, bool countHierarchy)
        {
            if (ende < start) return 0;

            double counter = 0;

            List<IFarbe> subFarbenList = new List<IFarbe>();
            List<Kategorie> subKatList = new List<Kategorie>();
            if (countHierarchy)
            {
                subFarbenList = GetSubFarbenList(farbe);
                subKatList = GetSubKatList(kat);
            }

            foreach (var t in DataContainer.Instance.Termine)
            {
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date && //Datum stimmt
                    (t.Farbe == farbe || subFarbenList.Contains(t.Farbe)) && //Farbe stimmt
                    (t.Kategorie == kat || subKatList.Contains(t.Kategorie))) //Kat stimmt
                    counter += t.Dauer.TotalMinutes;
            }

            return Math.Round(counter / 60, 2);
        }

        /// <summary>
        /// Combined color-and-category count, as in CountTermine, over Aufgaben.
        /// </summary>
        public static int CountAufgaben(Farbe farbe, Kategorie kat, DateTime start, DateTime ende, bool countHierarchy)
        {
            if (ende < start) return 0;

            int counter = 0;

            List<IFarbe> subFarbenList = new List<IFarbe>();
            List<Kategorie> subKatList = new List<Kategorie>();
            if (countHierarchy)
            {
                subFarbenList = GetSubFarbenList(farbe);
                subKatList = GetSubKatList(kat);
            }

            foreach (var t in DataContainer.Instance.Aufgaben)
            {
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date && //Datum stimmt
                    (t.Farbe == farbe || subFarbenList.Contains(t.Farbe)) && //Farbe stimmt
                    (t.Kategorie == kat || subKatList.Contains(t.Kategorie))) //Kat stimmt
                    counter++;
            }

            return counter;
        }

        /// <summary>
        /// Combined color-and-category hours, as in CountTerminDauer, over Aufgaben.
        /// </summary>
        public static double CountAufgabenDauer(Farbe farbe, Kategorie kat, DateTime start, DateTime ende, bool countHierarchy)
        {
            if (ende < start) return 0;

            double counter = 0;

            List<IFarbe> subFarbenList = new List<IFarbe>();
            List<Kategorie> subKatList = new List<Kategorie>();
            if (countHierarchy)
            {
                subFarbenList = GetSubFarbenList(farbe);
                subKatList = GetSubKatList(kat);
            }

            foreach (var t in DataContainer.Instance.Aufgaben)
            {
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date && //Datum stimmt
                    (t.Farbe == farbe || subFarbenList.Contains(t.Farbe)) && //Farbe stimmt
                    (t.Kategorie == kat || subKatList.Contains(t.Kategorie))) //Kat stimmt
                    counter += t.Dauer.TotalMinutes;
            }

            return Math.Round(counter / 60, 2);
        }

        /// <summary>
        /// Combined color-and-category count, as in CountTermine, over Aktionen.
        /// </summary>
        public static int CountAktionen(Farbe farbe, Kategorie kat, DateTime start, DateTime ende, bool countHierarchy)
        {
            if (ende < start) return 0;

            int counter = 0;

            List<IFarbe> subFarbenList = new List<IFarbe>();
            List<Kategorie> subKatList = new List<Kategorie>();
            if (countHierarchy)
            {
                subFarbenList = GetSubFarbenList(farbe);
                subKatList = GetSubKatList(kat);
            }

            foreach (var t in DataContainer.Instance.Aktionen)
            {
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date && //Datum stimmt
                    (t.Farbe == farbe || subFarbenList.Contains(t.Farbe)) && //Farbe stimmt
                    (t.Kategorie == kat || subKatList.Contains(t.Kategorie))) //Kat stimmt
                    counter++;
            }

            return counter;
        }

        /// <summary>
        /// Combined color-and-category hours, as in CountTerminDauer, over Aktionen.
        /// </summary>
        public static double CountAktionsDauer(Farbe farbe, Kategorie kat, DateTime start, DateTime ende, bool countHierarchy)
        {
            if (ende < start) return 0;

            double counter = 0;

            List<IFarbe> subFarbenList = new List<IFarbe>();
            List<Kategorie> subKatList = new List<Kategorie>();
            if (countHierarchy)
            {
                subFarbenList = GetSubFarbenList(farbe);
                subKatList = GetSubKatList(kat);
            }

            foreach (var t in DataContainer.Instance.Aktionen)
            {
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date && //Datum stimmt
                    (t.Farbe == farbe || subFarbenList.Contains(t.Farbe)) && //Farbe stimmt
                    (t.Kategorie == kat || subKatList.Contains(t.Kategorie))) //Kat stimmt
                    counter += t.Dauer.TotalMinutes;
            }

            return Math.Round(counter / 60, 2);
        }

        /// <summary>
        /// Counts Notizen matching both farbe and kat, directly or through their hierarchies. There
        /// is no date filter.
        /// </summary>
        public static int CountNotizen(Farbe farbe, Kategorie kat, bool countHierarchy)
        {
            int counter = 0;

            List<IFarbe> subFarbenList = new List<IFarbe>();
            List<Kategorie> subKatList = new List<Kategorie>();
            if (countHierarchy)
            {
                subFarbenList = GetSubFarbenList(farbe);
                subKatList = GetSubKatList(kat);
            }

            foreach (var t in DataContainer.Instance.Notizen)
            {
                if ((t.Farbe == farbe || subFarbenList.Contains(t.Farbe)) && //Farbe stimmt
                    (t.Kategorie == kat || subKatList.Contains(t.Kategorie))) //Kat stimmt
                    counter++;
            }

            return counter;
        }

        public static int CountTodos(Farbe farbe, Kategorie kat, bool countHierarchy)
        {
            int counter = 0;

            List<IFarbe> subFarbenList = new List<IFarbe>();
            List<Kategorie> subKatList = new List<Kategorie>();
            if (countHierarchy)
            {
                subFarbenList = GetSubFarbenList(farbe);
                subKatList = GetSubKatList(kat);
            }

            foreach (var t in DataContainer.Instance.ToDos)
            {
                if ((t.Farbe == farbe || subFarbenList.Contains(t.Farbe)) && //Farbe stimmt
                    (t.Kategorie == kat || subKatList.Contains(t.Kategorie))) //Kat stimmt
                    counter++;
            }

            return counter;
        }

        /// <summary>
        /// Counts every Termin whose start date lies in the range, with no color or category
        /// filter. It still returns 0 when ende is earlier than start by time of day on the same
        /// date.
        /// </summary>
        public static int CountAllTermine(DateTime start, DateTime ende)
        {
            if (ende < start) return 0;

            int counter = 0;

            foreach (var t in DataContainer.Instance.Termine)
            {
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date) //Datum stimmt
                    counter++;
            }

            return counter;
        }

        /// <summary>
        /// Total hours of all Termine starting within the range, summed in minutes and rounded to
        /// two decimals.
        /// </summary>
        public static double CountAllTerminDauer(DateTime start, DateTime ende)
        {
            if (ende < start) return 0;

            double counter = 0;

            foreach (var t in DataContainer.Instance.Termine)
            {
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date) //Datum stimmt
                    counter += t.Dauer.TotalMinutes;
            }

            return Math.Round(counter / 60, 2);
        }

        /// <summary>
        /// Counts every Aufgabe starting within the range, unfiltered by color or category.
        /// </summary>
        public static int CountAllAufgaben(DateTime start, DateTime ende)
        {
            if (ende < start) return 0;

            int counter = 0;

            foreach (var t in DataContainer.Instance.Aufgaben)
            {
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date) //Datum stimmt
                    counter++;
            }

            return counter;
        }

        /// <summary>
        /// Total hours of all Aufgaben starting within the range, rounded to two decimals.
        /// </summary>
        public static double CountAllAufgabenDauer(DateTime start, DateTime ende)
        {
            if (ende < start) return 0;

            double counter = 0;

            foreach (var t in DataContainer.Instance.Aufgaben)
            {
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date) //Datum stimmt
                    counter += t.Dauer.TotalMinutes;
            }

            return Math.Round(counter / 60, 2);
        }

        /// <summary>
        /// Counts every Aktion starting within the range, unfiltered by color or category.
        /// </summary>
        public static int CountAllAktionen(DateTime start, DateTime ende)
        {
            if (ende < start) return 0;

            int counter = 0;

            foreach (var t in DataContainer.Instance.Aktionen)
            {
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date) //Datum stimmt
                    counter++;
            }

            return counter;
        }

        /// <summary>
        /// Total hours of all Aktionen starting within the range, rounded to two decimals.
        /// </summary>
        public static double CountAllAktionsDauer(DateTime start, DateTime ende)
        {
            if (ende < start) return 0;

            double counter = 0;

            foreach (var t in DataContainer.Instance.Aktionen)
            {
                if (t.Start.Date >= start.Date && t.Start.Date <= ende.Date) //Datum stimmt
                    counter += t.Dauer.TotalMinutes;
            }

            return Math.Round(counter / 60, 2);
        }

        /// <summary>
        /// Returns the size of the whole Notizen collection, without any filter or scan.
        /// </summary>
        public static int CountAllNotizen()
        {
            return DataContainer.Instance.Notizen.Count;
        }

        public static int CountAllTodos()
        {
            return DataContainer.Instance.ToDos.Count;
        }
    }
}
