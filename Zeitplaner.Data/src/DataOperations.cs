/*
 * Keeps the planner's shared data in step when entries are deleted, moved or re-stated, and when
 * day texts or address book items change. Every operation edits the singleton DataContainer and
 * then raises that list's change notification before the container-wide NotifyDataChanged. Termin
 * and Aufgabe changes also maintain the calendar days' colour markers: GetDates turns an entry
 * into the days it covers, and ChangeTagesFarben compares old and new day sets and colours to add,
 * remove or swap TagesFarbe entries. Deletes and moves clear an entry's day connections before its
 * colours are recomputed, and a move registers them again afterwards.
 */
using System;
using Zeitplaner.Business;
using System.Collections.Generic;
using System.Linq;
using Zeitplaner.Business.DataLists;
using Zeitplaner.Business.Adressen;
using Zeitplaner.Business.CalendarCalc;

namespace Zeitplaner.Data
{
    /// <summary>
    /// the place to centralize all data manipulation operations. Use these operations instead of manipulating the data directly.
    /// </summary>
    public static class DataOperations
    {
        #region change data
        #region delete operations
        /// <summary>
        /// permanently deletes a single termin
        /// </summary>
        public static void DeleteSingleTermin(Termin termin, bool notify = true)
        {
            // The returned list of affected days is kept so that the same days can be refreshed
            // once the deletion is complete.
            var changedDates = DataContainer.Instance.Tage.TerminVerbindungenLoeschen(termin);
            var dates = GetDates(termin);
            // Passing null as the new dates and new colour sends ChangeTagesFarben down its
            // removal path only, so the termin's colour is taken off each day it covered unless
            // another entry there still uses it. This runs before Remove so the termin is still
            // there when the day colours are recomputed.
            ChangeTagesFarben(termin, dates, null, termin.Farbe, null);
            DataContainer.Instance.Termine.Remove(termin);
            // With notify false the caller can delete several entries and raise the notifications
            // once afterwards.
            if (notify)
            {
                DataContainer.Instance.Tage.NotifyTagesDatenChanged(changedDates);
                DataContainer.Instance.Termine.NotifyTerminListeChanged();
                DataContainer.Instance.NotifyDataChanged();
            }
        }
        /// <summary>
        /// permanently deletes a single Aufgabe
        /// </summary>
        public static void DeleteSingleAufgabe(Aufgabe aufgabe, bool notify = true)
        {
            // Same sequence as DeleteSingleTermin: release the day connections, drop the colour
            // from the covered days, then remove the entry from the list.
            var changedDates = DataContainer.Instance.Tage.AufgabenVerbindungenLoeschen(aufgabe);
            var dates = GetDates(aufgabe);
            ChangeTagesFarben(aufgabe, dates, null, aufgabe.Farbe, null);
            DataContainer.Instance.Aufgaben.Remove(aufgabe);
            if (notify)
            {
                DataContainer.Instance.Tage.NotifyTagesDatenChanged(changedDates);
                DataContainer.Instance.Aufgaben.NotifyAufgabenListeChanged();
                DataContainer.Instance.NotifyDataChanged();
            }
        }
        #endregion

        #region status change
        /// <summary>
        /// changes the status of a single termin
        /// </summary>
        public static void ChangeTerminStatus(Termin t, Status newStatus)
        {
            // Assigning the same status again is a no-op and raises no notification.
            if (t.Status != newStatus)
            {
                t.Status = newStatus;
                t.SetChanged();
                // Only this termin is passed, so listeners get the changed item rather than a
                // whole-list refresh.
                DataContainer.Instance.Termine.NotifyTerminListeChanged(t);
                DataContainer.Instance.NotifyDataChanged();
            }
        }
        /// <summary>
        /// changes the status of a single aufgabe
        /// </summary>
        public static void ChangeAufgabenStatus(Aufgabe a, Status newStatus)
        {
            if (a.Status != newStatus)
            {
                a.Status = newStatus;
                a.SetChanged();
                DataContainer.Instance.Aufgaben.NotifyAufgabenListeChanged(a);
                DataContainer.Instance.NotifyDataChanged();
            }
        }
        /// <summary>
        /// changes the status of a single todo
        /// </summary>
        public static void ChangeTodoStatus(ToDo t, Status newStatus)
        {
            if (t.Status != newStatus)
            {
                t.Status = newStatus;
                t.SetChanged();
                DataContainer.Instance.ToDos.NotifyDataListChanged(t);
                DataContainer.Instance.NotifyDataChanged();
            }
        }
        /// <summary>
        /// changes the status of all termine that are either overdue or planned for today
        /// </summary>
        /// <param name="newStatus">the status that should be set</param>
        public static void ChangeAllPastAndAnstehendeTermineStatus(Status newStatus)
        {
            // Tracks whether any entry changed, so the list and container notifications fire at
            // most once, after the loop, and not at all when nothing changed.
            var changed = false;
            foreach (Termin t in DataContainer.Instance.Termine)
            {
                // An entry qualifies if it is overdue and not done or is due today; entries
                // already carrying the new status are skipped, so SetChanged is not called for
                // them.
                if ((t.IsPastAndUnDone || t.IsAnstehend) && t.Status != newStatus)
                {
                    t.Status = newStatus;
                    changed = true;
                    t.SetChanged();
                }
            }
            if (changed)
            {
                DataContainer.Instance.Termine.NotifyTerminListeChanged();
                DataContainer.Instance.NotifyDataChanged();
            }
        }
        /// <summary>
        /// changes the status of all termine (regardless of state) that end before the given date
        /// </summary>
        /// <param name="newStatus">the new status</param>
        /// <param name="date">all termine that end before this date will get the new status</param>
        public static void ChangeAllTermineStatusBeforeDate(Status newStatus, DateTime date)
        {
            var changed = false;
            foreach (Termin t in DataContainer.Instance.Termine)
            {
                // The comparison is strict: a termin whose end equals the given date keeps its
                // status.
                if (t.Status != newStatus && t.Ende < date)
                {
                    t.Status = newStatus;
                    changed = true;
                    t.SetChanged();
                }
            }
            if (changed)
            {
                DataContainer.Instance.Termine.NotifyTerminListeChanged();
                DataContainer.Instance.NotifyDataChanged();
            }
        }
        /// <summary>
        /// changes the status of all aufgaben that are either overdue or planned for today
        /// </summary>
        public static void ChangeAllPastAndAnstehendeAufgabenStatus(Status newStatus)
        {
            var changed = false;
            foreach (Aufgabe a in DataContainer.Instance.Aufgaben)
            {
                if ((a.IsPastAndUnDone || a.IsAnstehend) && a.Status != newStatus)
                {
                    a.Status = newStatus;
                    changed = true;
                    a.SetChanged();
                }
            }
            if (changed)
            {
                DataContainer.Instance.Aufgaben.NotifyAufgabenListeChanged();
                DataContainer.Instance.NotifyDataChanged();
            }
        }
        /// <summary>
        /// changes the status of all aufgaben (regardless of state) that end before the given date
        /// </summary>
        /// <param name="newStatus">the new status</param>
        /// <param name="date">all tasks that end before this date will get the new status</param>
        public static void ChangeAllAufgabenStatusBeforeDate(Status newStatus, DateTime date)
        {
            var changed = false;
            foreach (Aufgabe a in DataContainer.Instance.Aufgaben)
            {
                // Same rule as for termine: only aufgaben ending strictly before the date are
                // changed, whatever their current status.
                if (a.Status != newStatus && a.Ende < date)
                {
                    a.Status = newStatus;
                    changed = true;
                    a.SetChanged();
                }
            }
            if (changed)
            {
                DataContainer.Instance.Aufgaben.NotifyAufgabenListeChanged();
                DataContainer.Instance.NotifyDataChanged();
            }
        }
        /// <summary>
        /// changes the status of all todos
        /// </summary>
        public static void ChangeAllTodoStatus(Status newStatus)
        {
            var changed = false;
            foreach (ToDo a in DataContainer.Instance.ToDos)
            {
                if (a.Status != newStatus)
                {
                    a.Status = newStatus;
                    changed = true;
                    a.SetChanged();
                }
            }
            if (changed)
            {
                DataContainer.Instance.ToDos.NotifyDataListChanged();
                DataContainer.Instance.NotifyDataChanged();
            }
        }
        #endregion

        #region move interactions
        /// <summary>
        /// moves a termin by the time span between its start and the given time. Sets all 
        /// existing relations correct.
        /// </summary>
        public static void MoveTermin(Termin t, DateTime newDateTime)
        {
            // Day connections are removed before the move because they belong to the termin's old
            // days; the returned dates begin the list of days to refresh.
            var notify = DataContainer.Instance.Tage.TerminVerbindungenLoeschen(t);
            // The old day set must be captured before MoveTo changes Start and Ende.
            var oldDates = GetDates(t);
            t.MoveTo(newDateTime);
            var newDates = GetDates(t);
            // The colour is the same on both sides, so ChangeTagesFarben only removes it from days
            // left behind and adds it to newly covered days; shared days are not touched.
            ChangeTagesFarben(t, oldDates, newDates, t.Farbe, t.Farbe);
            // The days gained by re-registering are appended, so one notification covers both the
            // vacated and the new days.
            notify.AddRange(DataContainer.Instance.Tage.TerminVerbindungenEintragen(t));
            DataContainer.Instance.Tage.NotifyTagesDatenChanged(notify);
            DataContainer.Instance.Termine.NotifyTerminListeChanged(t);
            DataContainer.Instance.NotifyDataChanged();
        }
        #endregion

        #region other day level changes
        /// <summary>
        /// sets the tageinfos of the current day.
        /// </summary>
        /// <param name="date">the day to change</param>
        /// <param name="newTagesInfo">the text to set the tagesinfo to</param>
        public static void SetTagesInfo(DateTime date, string newTagesInfo)
        {
            // Days are stored under a day number computed from the date rather than under the
            // DateTime itself.
            var nr = Kalender.KalenderTagesNr(date);
            if (!DataContainer.Instance.Tage.ContainsKey(nr))
            {
                // The day entry is created even if the text turns out to equal the current one,
                // since the check comes afterwards.
                DataContainer.Instance.Tage.Add(nr, new KalenderTag(date));
            }
            if (DataContainer.Instance.Tage[nr].Tagesinfo != newTagesInfo)
            {
                DataContainer.Instance.Tage[nr].Tagesinfo = newTagesInfo;
                // The modification time is set only when the text really changes.
                DataContainer.Instance.Tage[nr].LastModifiedTagesInfo = DateTime.Now;
                // notify change in tagesdata
                List<DateTime> dates = new List<DateTime>();
                // Listeners get the date without its time part.
                dates.Add(date.Date);
                DataContainer.Instance.Tage.NotifyTagesDatenChanged(dates);
                DataContainer.Instance.NotifyDataChanged();
            }
        }
        #endregion

        #region address operations
        /// <summary>
        /// moves an address book item to another group (if it is not already there)
        /// </summary>
        public static void MoveAddressbookItemToOtherGroup(AddressGroup sourceGroup,AddressGroup destinationGroup, BaseAddressBookItem item)
        {
            // Nothing happens when there is no source group or the item is already in the
            // destination; destinationGroup is dereferenced and must not be null.
            if (sourceGroup != null && !destinationGroup.Items.Contains(item))
            {
                sourceGroup.Items.Remove(item);
                destinationGroup.Items.Add(item);
                // Both groups are notified because each group's item list has changed.
                DataContainer.Instance.AddressGroups.NotifyAddressGroupItemMoved(sourceGroup);
                DataContainer.Instance.AddressGroups.NotifyAddressGroupItemMoved(destinationGroup);
                DataContainer.Instance.NotifyDataChanged();
            }
        }
        /// <summary>
        /// Deletes an item permanently from the Datacontainer based on its BaseAddressBookItem (Person or Organization)
        /// </summary>
        public static void DeleteAddressbookItem(BaseAddressBookItem item)
        {
            // The item is first taken out of every group that holds it, so no group is left
            // referring to a deleted item.
            foreach (AddressGroup ag in DataContainer.Instance.AddressGroups)
            {
                if (ag.Items.Contains(item))
                {
                    ag.Items.Remove(item);
                }
            }
            if (item is Person)
            {
                DataContainer.Instance.Persons.Remove((Person)item);
                DataContainer.Instance.Persons.NotifyDataListChanged();
            }
            else if (item is Organization)
            {
                DataContainer.Instance.Organizations.Remove((Organization)item);
                DataContainer.Instance.Organizations.NotifyDataListChanged();
            }
            else
            {
                // Only Person and Organization are supported; at this point the item has already
                // been removed from its groups.
                throw new ArgumentException("BaseAddressBookItem is neither a person nor an organization");
            }
            DataContainer.Instance.NotifyDataChanged();
        }
        #endregion

        #endregion
        #region color propagation
        /// <summary>
        /// gets all dates of the days a zeiteintrag affects
        /// </summary>
        public static IList<DateTime> GetDates(ZeitEintrag zeiteintrag)
        {
            // Builds one date per day the entry covers, starting from Start and keeping Start's
            // time of day in each element.
            IList<DateTime> dates = new List<DateTime>();
            // An entry without a start date covers no days and gets an empty list.
            if (zeiteintrag.Start == DateTime.MinValue)
            {
                return dates;
            }
            dates.Add(zeiteintrag.Start);
            // An end on the last possible day is treated as open-ended, and only the start day is
            // returned.
            if (zeiteintrag.Ende.Date == DateTime.MaxValue.Date)
            {
                return dates;
            }
            // Example: with SpanningDays 3 the loop adds Start+1 and Start+2, giving three dates;
            // with 1 or less only Start is returned.
            int days = zeiteintrag.SpanningDays;
      
            for (int i = 1; i < days; i++)
            {
                dates.Add(zeiteintrag.Start.AddDays(i));
            }
            return dates;
        }

        /// <summary>
        /// Updates the colour markers of calendar days after an entry's colour or covered days
        /// change; either side may be null, meaning the entry had no such colour or dates before or
        /// has none afterwards.
        /// </summary>
        public static void ChangeTagesFarben(ZeitEintrag z, IList<DateTime> oldDates, IList<DateTime> newDates, Farbe oldFarbe, Farbe newFarbe)
        {

            // Entries whose FarbeToJa flag is off contribute no day colours, so there is nothing
            // to update.
            if (!z.FarbeToJa)
                return;
            var t = z as Termin;
            var a = z as Aufgabe;
            // The drawing type and ID come from whether the entry is a Termin or an Aufgabe; the
            // ID is used to ignore the entry itself when checking whether others still use a
            // colour.
            TypeOfDrawing type = TypeOfDrawing.Other;
            string tid = "";
            string aid = "";
            if (t != null)
            {
                tid = t.ID;
                type = TypeOfDrawing.Termin;
            }
            if (a != null)
            {
                aid = a.ID;
                type = TypeOfDrawing.Aufgabe;
            }
            if (oldDates == null)
            {
                oldDates = new List<DateTime>();
            }
            if (newDates == null)
            {
                newDates = new List<DateTime>();
            }
            IList<DateTime> oldUnique = new List<DateTime>();
            IList<DateTime> newUnique = new List<DateTime>();
            var intersect = new List<DateTime>();
            // With no colour on either side there is nothing to add or remove.
            if (oldFarbe == null && newFarbe == null)
            {
                return;
            }
            else if (oldFarbe == null && newFarbe != null)
            {
                // When only one side has a colour, its whole date list is used as given, without
                // removing duplicates.
                newUnique = newDates;
            }
            else if (oldFarbe != null && newFarbe == null)
            {
                oldUnique = oldDates;
            }
            else
            {
                // With both colours set, the dates are split without duplicates. Example: old
                // {1,2} and new {2,3} give oldUnique {1}, newUnique {3} and intersect {2}.
                foreach (var d in oldDates)
                {
                    if (newDates.Contains(d))
                    {
                        if (!intersect.Contains(d))
                        {
                            intersect.Add(d);
                        }
                    }
                    else
                    {
                        if (!oldUnique.Contains(d))
                        {
                            oldUnique.Add(d);
                        }
                    }
                }
                foreach (var d in newDates)
                {
                    if (oldDates.Contains(d))
                    {
                        if (!intersect.Contains(d))
                        {
                            intersect.Add(d);
                        }
                    }
                    else
                    {
                        if (!newUnique.Contains(d))
                        {
                            newUnique.Add(d);
                        }
                    }
                }
            }
            if (oldFarbe != null)
            {

            // Days the entry no longer covers lose the old colour, unless another termin or
            // aufgabe with FarbeToJa on still uses a colour with the same ID there.
            foreach (var d in oldUnique)
            {
                var tagid = Kalender.KalenderTagesNr(d);
                if (DataContainer.Instance.Tage.ContainsKey(tagid))
                {
                    var colors = DataContainer.Instance.Tage[tagid].Farben;
                    if (colors.Contains(oldFarbe))
                    {
                        // The matching entry itself is excluded by comparing IDs with the termin
                        // ID taken from this entry.
                        var termineContain = DataContainer.Instance.Tage[tagid].Termine.Any(x => x.Farbe != null && x.Farbe.ID == oldFarbe.ID && x.ID != tid && x.FarbeToJa == true);
                        var aufgabenContain = DataContainer.Instance.Tage[tagid].Aufgaben.Any(x => x.Farbe != null && x.Farbe.ID == oldFarbe.ID && x.ID != tid && x.FarbeToJa == true);
                        if (!termineContain && !aufgabenContain)
                        {
                            colors.Remove(oldFarbe);
                        }
                    }
                }
            }
            }
            if (newFarbe != null)
            {
            foreach (var d in newUnique)
            {
                var tagid = Kalender.KalenderTagesNr(d);
                // A newly covered day may not exist yet and is created so that its colour can be
                // recorded.
                if (!DataContainer.Instance.Tage.ContainsKey(tagid))
                {
                    DataContainer.Instance.Tage.Add(tagid,new KalenderTag(d));
                }
                    var colors = DataContainer.Instance.Tage[tagid].Farben;
                    // The colour is added only if the day does not already list it, so each colour
                    // appears once per day.
                    if (!colors.Contains(newFarbe))
                    {
                        DataContainer.Instance.Tage[tagid].Farben.Add(new TagesFarbe(newFarbe, type));
                    }

            }
            }
            // Shared days need work only when the colour actually changes, which is judged by ID;
            // a move with an unchanged colour skips this block.
            if(newFarbe != null && oldFarbe != null && newFarbe.ID != oldFarbe.ID)
            {
            // For each shared day, the old colour's entry is replaced by the new colour, or the
            // new colour is appended if other entries on that day still use the old one, so their
            // marker is kept.
            foreach (var d in intersect)
            {
                var tagid = Kalender.KalenderTagesNr(d);
                if (!DataContainer.Instance.Tage.ContainsKey(tagid))
                {
                    DataContainer.Instance.Tage.Add(tagid, new KalenderTag(d));
                }
                    var colors = DataContainer.Instance.Tage[tagid].Farben;
                // The loop condition reads Count again on every pass, so any entries added at 457
                // are included in later passes.
                for (int i = 0; i < DataContainer.Instance.Tage[tagid].Farben.Count; i++)
                {
                    if(DataContainer.Instance.Tage[tagid].Farben[i].ID == oldFarbe.ID)
                    {
                        var termineContain = DataContainer.Instance.Tage[tagid].Termine.Any(x => x.Farbe != null && x.Farbe.ID == oldFarbe.ID && x.ID != tid && x.FarbeToJa == true);
                        var aufgabenContain = DataContainer.Instance.Tage[tagid].Aufgaben.Any(x => x.Farbe != null && x.Farbe.ID == oldFarbe.ID && x.ID != tid && x.FarbeToJa == true);
                            if (termineContain || aufgabenContain)
                            {
                                DataContainer.Instance.Tage[tagid].Farben.Add(new TagesFarbe(newFarbe, type));
                            }
                            else
                            {
                                DataContainer.Instance.Tage[tagid].Farben[i] = new TagesFarbe(newFarbe, type);
                            }
                    }
                }
            }
            }
        }
        #endregion
    }
}
