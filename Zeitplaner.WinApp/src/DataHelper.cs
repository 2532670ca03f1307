/*
 * Deletes calendar entries and reference data from the shared DataContainer singleton for the
 * WinForms UI. Each public method checks, where it applies, whether the item may be removed
 * through a DataUsage check. It then asks for confirmation unless the matching Confirm flag is
 * off, removes the item, and raises the change notifications of the affected list and usually of
 * the container. Termine and Aufgaben that belong to a Fortschreibung go to DeleteFortschreibung,
 * which lets the user delete one entry, a date range or the whole series. Batch variants remove
 * items in a loop and notify once afterwards. The maintenance section removes Wartungsobjekte with
 * their protocols and either deletes or converts their linked Termine and Aufgaben, then rebuilds
 * connections and caches.
 */
using Zeitplaner.Business;
using Zeitplaner.Business.Adressen;
using Zeitplaner.Business.Wartung;
using Zeitplaner.Data;
using Zeitplaner.WinApp.Dialogs;
using Zeitplaner.WinApp.Wartung;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Holds no state of its own: every method reads and writes DataContainer.Instance, and the
    /// dialogs are modal, so each call blocks until the user has answered.
    /// </summary>
    public static class DataHelper
    {
        #region Termin, Aufgabe

        /// <summary>
        /// A Termin without Fortschreibung is confirmed and deleted with the flag true. When
        /// Confirm.DeleteTermin is false, the || short-circuits and deletion runs without any
        /// dialog. A Termin in a series skips this confirmation; the DeleteFortDialog opened by
        /// DeleteFortschreibung takes its place.
        /// </summary>
        public static void DeleteTermin(System.Windows.Forms.IWin32Window owner, Termin termin)
        {
            if (termin.Fortschreibung == null)
            {
                if (Confirm.DeleteTermin == false || MessageDialog.ShowConfirmDeleteTermin(owner, termin) == System.Windows.Forms.DialogResult.Yes)
                {
                    DataOperations.DeleteSingleTermin(termin, true);
                }
            }
            else
            {
                DeleteFortschreibung(termin);
            }
        }

        /// <summary>
        /// The first loop only decides whether the confirmation gets the series hint; it does not
        /// filter the selection. After confirmation every selected Termin is deleted, including
        /// those in a Fortschreibung, which are first taken out of their series' ZeitEintraege so
        /// the rest of the series remains.
        /// </summary>
        public static void DeleteTermine(System.Windows.Forms.IWin32Window owner, ICollection<Termin> termine)
        {
            // Da eine Fortschreibung evt. an verschiedenen Tagen hängt, und um den Code zu vereinfachen,
            // werden Termine mit Fortschreibung bei Multiselect ignoriert, d.h. sie werden nicht gelöscht,
            // weder die einzelnen, noch die mit Fortschreibung insgesamt.
            bool fortinTermine = false;
            foreach (Termin termin in termine)
            {
                if (termin.Fortschreibung != null)
                {
                    fortinTermine = true;
                }
            }
            string additionaltext = "";
            if (fortinTermine == true)
            {
                additionaltext = "Hinweis:\nMindestens ein Termin ist Teil einer Fortschreibung. Sie löschen hiermit nur die ausgewählten Termine.\nZum Löschen aller oder mehrerer Termine einer Fortschreibung müssen Sie Termine mit Fortschreibung einzeln auswählen.";
            }

            // The count in the question comes from termine.Count. With Confirm.DeleteTermin off,
            // the whole selection is deleted without any prompt, so the series hint is never
            // shown.
            if (Confirm.DeleteTermin == false || MessageDialog.ShowConfirmDeleteAllSelectedItems(owner, termine.Count, "Termine", additionaltext) == System.Windows.Forms.DialogResult.Yes)
            {
                foreach (Termin termin in termine)
                {
                    if (termin.Fortschreibung != null)
                    {
                        // Detaching from the series first means the Fortschreibung no longer lists
                        // an entry that is being removed from the data.
                        termin.Fortschreibung.ZeitEintraege.Remove(termin);
                    }
                    // The single-item paths pass true, while the batch passes false. It then
                    // raises the Tage, Termine and container notifications itself, once after the
                    // loop.
                    DataOperations.DeleteSingleTermin(termin, false);
                }
                // null is passed instead of one specific item or day, since a multiselect can span
                // several days.
                DataContainer.Instance.Tage.NotifyTagesDatenChanged(null);
                DataContainer.Instance.Termine.NotifyTerminListeChanged(null);
                DataContainer.Instance.NotifyDataChanged();
            }
        }

        /// <summary>
        /// Mirrors DeleteTermin for Aufgaben, guarded by Confirm.DeleteAufgabe, with series members
        /// routed to DeleteFortschreibung.
        /// </summary>
        public static void DeleteAufgabe(System.Windows.Forms.IWin32Window owner, Aufgabe aufgabe)
        {
            if (aufgabe.Fortschreibung == null)
            {
                if (Confirm.DeleteAufgabe == false || MessageDialog.ShowConfirmDeleteAufgabe(owner, aufgabe) == System.Windows.Forms.DialogResult.Yes)
                {
                    DataOperations.DeleteSingleAufgabe(aufgabe, true);
                }
            }
            else
            {
                DeleteFortschreibung(aufgabe);
            }
        }

        /// <summary>
        /// Same flow as DeleteTermine: the flag only adds the hint text, and all selected Aufgaben
        /// are deleted, series members after being detached from their Fortschreibung.
        /// </summary>
        public static void DeleteAufgaben(System.Windows.Forms.IWin32Window owner, ICollection<Aufgabe> aufgaben)
        {
            // Da eine Fortschreibung evt. an verschiedenen Tagen hängt, und um den Code zu vereinfachen,
            // werden Aufgaben mit Fortschreibung bei Multiselect ignoriert, d.h. sie werden nicht gelöscht,
            // weder die einzelnen, noch die mit Fortschreibung insgesamt.
            bool fortinAufgaben = false;
            foreach (Aufgabe aufgabe in aufgaben)
            {
                if (aufgabe.Fortschreibung != null)
                {
                    fortinAufgaben = true;
                }
            }
            string additionaltext = "";
            if (fortinAufgaben == true)
            {
                additionaltext = "Hinweis:\nMindestens eine Aufgabe ist Teil einer Fortschreibung. Sie löschen hiermit nur die ausgewählten Aufgaben.\nZum Löschen aller oder mehrerer Aufgaben einer Fortschreibung müssen Sie Aufgaben mit Fortschreibung einzeln auswählen.";
            }

            if (Confirm.DeleteAufgabe == false || MessageDialog.ShowConfirmDeleteAllSelectedItems(owner, aufgaben.Count, "Aufgaben", additionaltext) == System.Windows.Forms.DialogResult.Yes)
            {
                foreach (Aufgabe aufgabe in aufgaben)
                {
                    if (aufgabe.Fortschreibung != null)
                    {
                        // Removing the Aufgabe from its series list keeps the remaining series
                        // entries intact while this one is deleted.
                        aufgabe.Fortschreibung.ZeitEintraege.Remove(aufgabe);
                    }
                    // As in DeleteTermine, false here and one round of Tage, Aufgaben and
                    // container notifications after the loop.
                    DataOperations.DeleteSingleAufgabe(aufgabe, false);
                }
                DataContainer.Instance.Tage.NotifyTagesDatenChanged(null);
                DataContainer.Instance.Aufgaben.NotifyAufgabenListeChanged(null);
                DataContainer.Instance.NotifyDataChanged();
            }
        }

        /// <summary>
        /// Shared by Termin and Aufgabe. The DeleteFortDialog reports the user's choice in
        /// DeleteStatus: 1 removes only this entry, 2 deletes the series entries between StartDate
        /// and EndDate, and 3 passes DateTime.MinValue and DateTime.MaxValue so that every date of
        /// the series falls in the range. DeleteSubFortschreibungen is forwarded for 2 and 3.
        /// Cancel or any other status leaves the data unchanged.
        /// </summary>
        private static void DeleteFortschreibung(ZeitEintrag zeitEintrag)
        {
            DeleteFortDialog dlg = new DeleteFortDialog(zeitEintrag);
            System.Windows.Forms.DialogResult res = dlg.ShowDialog();
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                // Precondition: zeitEintrag.Fortschreibung is set, since every caller routes here
                // only in that case.
                if (dlg.DeleteStatus == 1)
                {
                    // Einzelnes Element
                    zeitEintrag.Fortschreibung.ZeitEintraege.Remove(zeitEintrag);
                    // Only Termin and Aufgabe are handled; any other ZeitEintrag subtype ends in a
                    // NotImplementedException.
                    if (zeitEintrag is Termin)
                    {
                        // Termin löschen
                        DataOperations.DeleteSingleTermin((Termin)zeitEintrag, true);
                    }
                    else if (zeitEintrag is Aufgabe)
                    {
                        // Aufgabe löschen
                        DataOperations.DeleteSingleAufgabe((Aufgabe)zeitEintrag, true);
                    }
                    else
                    {
                        throw new NotImplementedException("deleting fortschreibung for other data than Termin or Aufgabe is not yet implemented");
                    }
                }
                else if (dlg.DeleteStatus == 2)
                {
                    // Range löschen
                    FortData.DeleteFortschreibung(zeitEintrag, dlg.StartDate, dlg.EndDate, dlg.DeleteSubFortschreibungen);
                }
                else if (dlg.DeleteStatus == 3)
                {
                    // Komplette Fortschreibung löschen
                    FortData.DeleteFortschreibung(zeitEintrag, DateTime.MinValue, DateTime.MaxValue, dlg.DeleteSubFortschreibungen);
                }
            }
            // A form shown with ShowDialog is not disposed on closing, so it is disposed
            // explicitly here, after its properties have been read.
            dlg.Dispose();
        }

        /// <summary>
        /// Deletes every Termin on the day of date after a fixed MessageBox question; this prompt
        /// does not consult Confirm.DeleteTermin. The day is looked up by KalenderTagesNr, and a
        /// day missing from Tage means there is nothing to delete.
        /// </summary>
        public static void DeleteAllTermineAtDate(DateTime date)
        {
            DialogResult res = MessageBox.Show("Möchten Sie alle Termine dieses Tages löschen?", "Alle Termine löschen",
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                MessageBoxDefaultButton.Button1);
            if (res == DialogResult.Yes)
            {
                // The calendar day number is the key of DataContainer.Instance.Tage, so the time
                // part of date plays no role here.
                int tagnr = Zeitplaner.Business.CalendarCalc.Kalender.KalenderTagesNr(date);
                if (DataContainer.Instance.Tage.ContainsKey(tagnr))
                {
                    // Die Methoden, die einen Termin löschen, löschen den Termin auch aus den
                    // KalenderTage-Dictionaries, daher Kopie der Liste zum Iterieren machen.
                    Termin[] termineCopy = DataContainer.Instance.Tage[tagnr].Termine.ToArray();
                    foreach (Termin t in termineCopy)
                    {
                        if (t.Fortschreibung == null)
                        {
                            DataOperations.DeleteSingleTermin(t, true);
                        }
                        else
                        {
                            // Each series entry of the day opens its own DeleteFortDialog. A day
                            // with three series entries therefore shows three dialogs after the
                            // first Yes.
                            DeleteFortschreibung(t);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as DeleteAllTermineAtDate for Aufgaben. Aufgaben without Fortschreibung are
        /// not passed to DataOperations; they are removed here directly, in two steps: first their
        /// day connections, then the list entry.
        /// </summary>
        public static void DeleteAllAufgabenAtDate(DateTime date)
        {
            DialogResult res = MessageBox.Show("Möchten Sie alle Aufgaben dieses Tages löschen?", "Alle Aufgaben löschen",
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                MessageBoxDefaultButton.Button1);
            if (res == DialogResult.Yes)
            {
                int tagnr = Zeitplaner.Business.CalendarCalc.Kalender.KalenderTagesNr(date);
                if (DataContainer.Instance.Tage.ContainsKey(tagnr))
                {
                    List<DateTime> toRefresh = new List<DateTime>();
                    // Kopie der Liste zum Iterieren machen
                    Aufgabe[] aufgabenCopy = DataContainer.Instance.Tage[tagnr].Aufgaben.ToArray();
                    foreach (Aufgabe a in aufgabenCopy)
                    {
                        if (a.Fortschreibung == null)
                        {
                            // AufgabenVerbindungenLoeschen returns dates that are gathered in
                            // toRefresh, so one NotifyTagesDatenChanged after the loop refreshes
                            // just those dates.
                            toRefresh.AddRange(DataContainer.Instance.Tage.AufgabenVerbindungenLoeschen(a));
                            // Aufgabe löschen
                            DataContainer.Instance.Aufgaben.Remove(a);
                        }
                        else
                        {
                            DeleteFortschreibung(a);
                        }
                    }
                    // Notifications are raised only when the day exists. Entries handled by
                    // DeleteFortschreibung add nothing to toRefresh.
                    DataContainer.Instance.Tage.NotifyTagesDatenChanged(toRefresh);
                    DataContainer.Instance.Aufgaben.NotifyAufgabenListeChanged(null);
                    DataContainer.Instance.NotifyDataChanged();
                }
            }
        }

        #endregion

        #region Todo

        public static void DeleteTodo(System.Windows.Forms.IWin32Window owner, ToDo todo)
        {
            if (Confirm.DeleteTodo == false || MessageDialog.ShowConfirmDeleteTodo(owner, todo) == System.Windows.Forms.DialogResult.Yes)
            {
                DataContainer.Instance.ToDos.Remove(todo);
                DataContainer.Instance.ToDos.NotifyDataListChanged(todo);
                DataContainer.Instance.NotifyDataChanged();
            }
        }

        public static void DeleteTodos(System.Windows.Forms.IWin32Window owner, ICollection<ToDo> todos)
        {
            if (Confirm.DeleteTodo == false || MessageDialog.ShowConfirmDeleteAllSelectedItems(owner, todos.Count, "Todos", "") == System.Windows.Forms.DialogResult.Yes)
            {
                foreach (ToDo todo in todos)
                {
                    DataContainer.Instance.ToDos.Remove(todo);
                }
                DataContainer.Instance.ToDos.NotifyDataListChanged(null);
                DataContainer.Instance.NotifyDataChanged();
            }
        }

        #endregion

        #region Notiz

        /// <summary>
        /// NotifyNotizListeChanged also receives the owner window and two false flags. The batch
        /// version passes the same flags with null instead of a Notiz.
        /// </summary>
        public static void DeleteNotiz(System.Windows.Forms.IWin32Window owner, Notiz notiz)
        {
            if (Confirm.DeleteNotiz == false || MessageDialog.ShowConfirmDeleteNotiz(owner, notiz) == System.Windows.Forms.DialogResult.Yes)
            {
                DataContainer.Instance.Notizen.Remove(notiz);
                DataContainer.Instance.Notizen.NotifyNotizListeChanged(owner, notiz, false, false);
                DataContainer.Instance.NotifyDataChanged();
            }
        }

        public static void DeleteNotizen(System.Windows.Forms.IWin32Window owner, ICollection<Notiz> notizen)
        {
            // All selected Notizen are removed before a single list notification, which passes
            // null.
            if (Confirm.DeleteNotiz == false || MessageDialog.ShowConfirmDeleteAllSelectedItems(owner, notizen.Count, "Notizen", "") == System.Windows.Forms.DialogResult.Yes)
            {
                foreach (Notiz notiz in notizen)
                {
                    DataContainer.Instance.Notizen.Remove(notiz);
                }
                DataContainer.Instance.Notizen.NotifyNotizListeChanged(owner, null, false, false);
                DataContainer.Instance.NotifyDataChanged();
            }
        }

        #endregion

        #region Addressbook, Address

        /// <summary>
        /// Guard order: an item for which DataUsage.IsAddressBookItemUsed returns true only gets an
        /// information message and is never offered for deletion. Removal and its notifications are
        /// left to DataOperations.DeleteAddressbookItem.
        /// </summary>
        public static void DeleteAddressbookItem(System.Windows.Forms.IWin32Window owner, BaseAddressBookItem item)
        {
            if (DataUsage.IsAddressBookItemUsed(item) == true)
            {
                MessageDialog.ShowAddressbookItemIsUsed(owner);
            }
            else
            {
                if (Confirm.DeleteAddressItem == false || MessageDialog.ShowConfirmDeleteAddressItem(owner, item) == System.Windows.Forms.DialogResult.Yes)
                {
                    DataOperations.DeleteAddressbookItem(item);
                }
            }
        }

        /// <summary>
        /// Same usage guard as for address book items, but the removal and notifications happen
        /// here directly on DataContainer.Instance.Addresses, passing the removed address.
        /// </summary>
        public static void DeleteAddress(System.Windows.Forms.IWin32Window owner, Address adr)
        {
            if (DataUsage.IsAdressUsed(adr) == true)
            {
                MessageDialog.ShowAddressIsUsed(owner);
            }
            else
            {
                if (Confirm.DeleteAddress == false || MessageDialog.ShowConfirmDeleteAddress(owner, adr) == System.Windows.Forms.DialogResult.Yes)
                {
                    DataContainer.Instance.Addresses.Remove(adr);
                    DataContainer.Instance.Addresses.NotifyDataListChanged(adr);
                    DataContainer.Instance.NotifyDataChanged();
                }
            }
        }

        #endregion

        #region Farbe, Kategorie, Link, Feiertage

        /// <summary>
        /// Two guards in a fixed order: a used Farbe is reported first, and only an unused one is
        /// checked for sub items. A Farbe that is both used and has sub items therefore shows only
        /// the "used" message. The confirmation appears just when both checks pass.
        /// </summary>
        public static void DeleteFarbe(System.Windows.Forms.IWin32Window owner, Farbe farbe)
        {
            if (DataUsage.IsFarbeUsed(farbe) == true)
            {
                MessageDialog.ShowFarbeIsUsed(owner);
            }
            else if (DataUsage.FarbeHasSubItems(farbe) == true)
            {
                MessageDialog.ShowFarbeHasSubitems(owner);
            }
            else
            {
                if (Confirm.DeleteFarbe == false || MessageDialog.ShowConfirmDeleteFarbe(owner, farbe) == System.Windows.Forms.DialogResult.Yes)
                {
                    DataContainer.Instance.Farben.Remove(farbe);
                    DataContainer.Instance.Farben.NotifyDataListChanged(null);
                    DataContainer.Instance.NotifyDataChanged();
                }
            }
        }

        /// <summary>
        /// Same two-stage guard as DeleteFarbe (usage first, then sub items), applied to Kategorie.
        /// </summary>
        public static void DeleteKategorie(System.Windows.Forms.IWin32Window owner, Kategorie kategorie)
        {
            if (DataUsage.IsKategorieUsed(kategorie) == true)
            {
                MessageDialog.ShowKategorieIsUsed(owner);
            }
            else if (DataUsage.KategorieHasSubItems(kategorie) == true)
            {
                MessageDialog.ShowKategorieHasSubitems(owner);
            }
            else
            {
                if (Confirm.DeleteKategorie == false || MessageDialog.ShowConfirmDeleteKategorie(owner, kategorie) == System.Windows.Forms.DialogResult.Yes)
                {
                    DataContainer.Instance.Kategorien.Remove(kategorie);
                    DataContainer.Instance.Kategorien.NotifyDataListChanged(null);
                    DataContainer.Instance.NotifyDataChanged();
                }
            }
        }

        /// <summary>
        /// Same two-stage guard as DeleteFarbe, applied to Link.
        /// </summary>
        public static void DeleteLink(System.Windows.Forms.IWin32Window owner, Link link)
        {
            if (DataUsage.IsLinkUsed(link) == true)
            {
                MessageDialog.ShowLinkIsUsed(owner);
            }
            else if (DataUsage.LinkHasSubItems(link) == true)
            {
                MessageDialog.ShowLinkHasSubitems(owner);
            }
            else
            {
                if (Confirm.DeleteLink == false || MessageDialog.ShowConfirmDeleteLink(owner, link) == System.Windows.Forms.DialogResult.Yes)
                {
                    DataContainer.Instance.Links.Remove(link);
                    DataContainer.Instance.Links.NotifyDataListChanged(null);
                    DataContainer.Instance.NotifyDataChanged();
                }
            }
        }

        /// <summary>
        /// Here the check is phrased positively: CanDeleteFeiertag true leads to the confirmation,
        /// false to the "in use" message. Only the Feiertage list is notified.
        /// </summary>
        public static void DeleteFeiertag(System.Windows.Forms.IWin32Window owner, Feiertag feiertag)
        {
            if (DataUsage.CanDeleteFeiertag(feiertag) == true)
            {
                if (Confirm.DeleteFeiertag == false || MessageDialog.ShowConfirmDeleteFeiertag(owner, feiertag) == System.Windows.Forms.DialogResult.Yes)
                {
                    DataContainer.Instance.Feiertage.Remove(feiertag);
                    DataContainer.Instance.Feiertage.NotifyDataListChanged(null);
                }
            }
            else
            {
                MessageDialog.ShowFeiertagIsUsed(owner);
            }
        }

        /// <summary>
        /// Special days are Feiertag objects kept in the separate SpecialDays list. Undeleteable
        /// ones are rejected first. Then the same CanDeleteFeiertag check as for holidays applies,
        /// and its negative case reuses the Feiertag "in use" message.
        /// </summary>
        public static void DeleteSpecialDay(System.Windows.Forms.IWin32Window owner, Feiertag feiertag)
        {
            if (DataUsage.IsUndeleteableSpecialDay(feiertag) == true)
            {
                MessageDialog.ShowSpecialDayIsUndeleteable(owner);
            }
            else if (DataUsage.CanDeleteFeiertag(feiertag) == true)
            {
                if (Confirm.DeleteSpecialday == false || MessageDialog.ShowConfirmDeleteSpecialDay(owner, feiertag) == System.Windows.Forms.DialogResult.Yes)
                {
                    DataContainer.Instance.SpecialDays.Remove(feiertag);
                    DataContainer.Instance.SpecialDays.NotifyDataListChanged(null);
                }
            }
            else
            {
                MessageDialog.ShowFeiertagIsUsed(owner);
            }
        }

        /// <summary>
        /// Ferientermine have no usage check; only the confirmation guards their removal.
        /// </summary>
        public static void DeleteFerienTermin(System.Windows.Forms.IWin32Window owner, Ferientermin ferien)
        {
            if (Confirm.DeleteFerien == false || MessageDialog.ShowConfirmDeleteFerien(owner, ferien) == System.Windows.Forms.DialogResult.Yes)
            {
                DataContainer.Instance.Ferientermine.Remove(ferien);
                DataContainer.Instance.Ferientermine.NotifyDataListChanged(null);
            }
        }

        /// <summary>
        /// All selected Ferientermine are removed first, followed by one list notification.
        /// </summary>
        public static void DeleteFerienTermine(System.Windows.Forms.IWin32Window owner, ICollection<Ferientermin> ferien)
        {
            if (Confirm.DeleteFerien == false || MessageDialog.ShowConfirmDeleteAllSelectedItems(owner, ferien.Count, "Ferien", "") == System.Windows.Forms.DialogResult.Yes)
            {
                foreach (Ferientermin ferientermin in ferien)
                {
                    DataContainer.Instance.Ferientermine.Remove(ferientermin);
                }
                DataContainer.Instance.Ferientermine.NotifyDataListChanged(null);
            }
        }

        /// <summary>
        /// Anniversaries also need only the confirmation. Besides the list notification, the
        /// container-wide NotifyDataChanged is raised.
        /// </summary>
        public static void DeleteAnniversary(IWin32Window owner, Anniversary annivers)
        {
            if (Confirm.DeleteAnniversary == false || MessageDialog.ShowConfirmDeleteAnniversary(owner, annivers) == System.Windows.Forms.DialogResult.Yes)
            {
                DataContainer.Instance.Anniversaries.Remove(annivers);
                DataContainer.Instance.Anniversaries.NotifyDataListChanged(null);
                DataContainer.Instance.NotifyDataChanged();
            }
        }
        #endregion

        #region Data for Wartung


        /// <summary>
        /// Bulk deletion with partial success and no confirmation dialog. Every unused Objekttyp in
        /// the list is removed, while used ones are skipped and only recorded in a flag. For
        /// example, two unused and one used type remove two, then show the message once.
        /// </summary>
        internal static void DeleteContentTypes(IWin32Window owner, List<ContentType> contentTypes)
        {
            bool isused = false;
            bool atleastonedeleted = false;
            foreach (var item in contentTypes)
            {
                if (DataUsage.IsContentTypeUsed(item) == false)
                {
                    DataContainer.Instance.ContentTypes.Remove(item);
                    atleastonedeleted = true;
                }
                else
                {
                    isused = true;
                }
            }
            if (atleastonedeleted == true)
            {
                // The cached calculated fields are reset before the notifications go out, so
                // handlers triggered by them find no values cached from before the removal.
                DataContainer.Instance.ResetCachingCalculatedFields();
                DataContainer.Instance.ContentTypes.NotifyDataListChanged(null);
                DataContainer.Instance.NotifyDataChanged();
            }
            // The "in use" message comes after the notifications, so the lists are already up to
            // date when the user reads it.
            if (isused == true)
            {
                MessageDialog.ShowObjectIsUsed(owner, "Mindestens ein Objekttyp");
            }
        }

        /// <summary>
        /// Same partial deletion as DeleteContentTypes, but against WorkingTypes with its own usage
        /// check; WorkingTypes also hold ContentType objects.
        /// </summary>
        internal static void DeleteWorkingTypes(IWin32Window owner, List<ContentType> contentTypes)
        {
            bool isused = false;
            bool atleastonedeleted = false;
            foreach (var item in contentTypes)
            {
                if (DataUsage.IsWorkingTypeUsed(item) == false)
                {
                    DataContainer.Instance.WorkingTypes.Remove(item);
                    atleastonedeleted = true;
                }
                else
                {
                    isused = true;
                }
            }
            if (atleastonedeleted == true)
            {
                DataContainer.Instance.ResetCachingCalculatedFields();
                DataContainer.Instance.WorkingTypes.NotifyDataListChanged(null);
                DataContainer.Instance.NotifyDataChanged();
            }
            if (isused == true)
            {
                // The type name in the message is taken from the localized strings.WorkingType
                // resource instead of a fixed German word.
                MessageDialog.ShowObjectIsUsed(owner, String.Format("Mindestens ein {0}", strings.WorkingType));
            }
        }

        /// <summary>
        /// Same partial deletion and notification order for the DocumentTypes list, using
        /// IsDocumentTypeUsed.
        /// </summary>
        internal static void DeleteDocumentTypes(IWin32Window owner, List<ContentType> contentTypes)
        {
            bool isused = false;
            bool atleastonedeleted = false;
            foreach (var item in contentTypes)
            {
                if (DataUsage.IsDocumentTypeUsed(item) == false)
                {
                    DataContainer.Instance.DocumentTypes.Remove(item);
                    atleastonedeleted = true;
                }
                else
                {
                    isused = true;
                }
            }
            if (atleastonedeleted == true)
            {
                DataContainer.Instance.ResetCachingCalculatedFields();
                DataContainer.Instance.DocumentTypes.NotifyDataListChanged(null);
                DataContainer.Instance.NotifyDataChanged();
            }
            if (isused == true)
            {
                MessageDialog.ShowObjectIsUsed(owner, "Mindestens ein Dokumenttyp");
            }
        }

        /// <summary>
        /// Single-item variant: a used type only produces the message. An unused one is removed
        /// without confirmation, followed by the cache reset and the notifications in the same
        /// order as the batch version.
        /// </summary>
        internal static void DeleteContentType(IWin32Window owner, ContentType ct)
        {
            if (DataUsage.IsContentTypeUsed(ct) == true)
            {
                MessageDialog.ShowObjectIsUsed(owner, "Der Objekttyp");
            }
            else
            {
                DataContainer.Instance.ContentTypes.Remove(ct);
                DataContainer.Instance.ResetCachingCalculatedFields();
                DataContainer.Instance.ContentTypes.NotifyDataListChanged(null);
                DataContainer.Instance.NotifyDataChanged();
            }
        }

        /// <summary>
        /// Single WorkingType removal with the same guard and order; the message text again uses
        /// strings.WorkingType.
        /// </summary>
        internal static void DeleteWorkingType(IWin32Window owner, ContentType ct)
        {
            if (DataUsage.IsWorkingTypeUsed(ct) == true)
            {
                MessageDialog.ShowObjectIsUsed(owner, String.Format("Der {0}", strings.WorkingType));
            }
            else
            {
                DataContainer.Instance.WorkingTypes.Remove(ct);
                DataContainer.Instance.ResetCachingCalculatedFields();
                DataContainer.Instance.WorkingTypes.NotifyDataListChanged(null);
                DataContainer.Instance.NotifyDataChanged();
            }
        }

        /// <summary>
        /// Single DocumentType removal with the same guard and order as DeleteContentType.
        /// </summary>
        internal static void DeleteDocumentType(IWin32Window owner, ContentType ct)
        {
            if (DataUsage.IsDocumentTypeUsed(ct) == true)
            {
                MessageDialog.ShowObjectIsUsed(owner, "Der Dokumenttyp");
            }
            else
            {
                DataContainer.Instance.DocumentTypes.Remove(ct);
                DataContainer.Instance.ResetCachingCalculatedFields();
                DataContainer.Instance.DocumentTypes.NotifyDataListChanged(null);
                DataContainer.Instance.NotifyDataChanged();
            }
        }

        /// <summary>
        /// Deletes several Wartungsobjekte with one dialog. The dialog receives null instead of an
        /// object, plus the count, and its DeleteTermine and DeleteAufgaben choices apply to every
        /// object in the list. Connection rebuilding, cache reset and all notifications run once
        /// after the loop.
        /// </summary>
        internal static void DeleteWartungsObjects(System.Windows.Forms.IWin32Window owner, List<WartungsObject> wobjs)
        {
            // The count is only used for the dialog text; a null list gives 0.
            int anzahlObjekte = 0;
            if (wobjs != null)
            {
                anzahlObjekte = wobjs.Count;
            }

            DeleteWartungsObjektDialog dlg = new DeleteWartungsObjektDialog(null, anzahlObjekte);
            if (dlg.ShowDialog(owner) == System.Windows.Forms.DialogResult.OK)
            {
                foreach (var item in wobjs)
                {
                    DeleteWartungsObject(item, dlg.DeleteTermine, dlg.DeleteAufgaben);
                }
                DataContainer.Instance.ResetCachingCalculatedFields();
                // The private overload removes and re-adds list entries without touching their
                // connections, so the Termin and Aufgabe connections are rebuilt here from the
                // current lists.
                DataContainer.Instance.TerminVerbindungenErneuern();
                DataContainer.Instance.AufgabenVerbindungenErneuern();
                DataContainer.Instance.Termine.NotifyTerminListeChanged(null);
                DataContainer.Instance.Aufgaben.NotifyAufgabenListeChanged(null);
                DataContainer.Instance.WartungsObjekte.NotifyDataListChanged(null);
                DataContainer.Instance.Protokolle.NotifyProtokollListeChanged(null);
                DataContainer.Instance.NotifyDataChanged();
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Single-object variant: the dialog gets the object itself and a count of 0. On OK the
        /// same refresh sequence as in DeleteWartungsObjects follows.
        /// </summary>
        internal static void DeleteWartungsObject(System.Windows.Forms.IWin32Window owner, WartungsObject wo)
        {
            DeleteWartungsObjektDialog dlg = new DeleteWartungsObjektDialog(wo, 0);
            if (dlg.ShowDialog(owner) == System.Windows.Forms.DialogResult.OK)
            {
                DeleteWartungsObject(wo, dlg.DeleteTermine, dlg.DeleteAufgaben);
                DataContainer.Instance.ResetCachingCalculatedFields();
                DataContainer.Instance.TerminVerbindungenErneuern();
                DataContainer.Instance.AufgabenVerbindungenErneuern();
                DataContainer.Instance.Termine.NotifyTerminListeChanged(null);
                DataContainer.Instance.Aufgaben.NotifyAufgabenListeChanged(null);
                DataContainer.Instance.WartungsObjekte.NotifyDataListChanged(null);
                DataContainer.Instance.Protokolle.NotifyProtokollListeChanged(null);
                DataContainer.Instance.NotifyDataChanged();
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Finds every WartungsTermin, WartungsAufgabe and WartungsProtokoll that refers to wo by
        /// ID. Matches are collected first and removed afterwards, so the global lists are not
        /// changed while being enumerated. Protocols are deleted in every case, and the matching
        /// Termine and Aufgaben always leave the global lists. When a flag is false, they are
        /// detached and added back in converted form. No notifications are raised here; both
        /// callers do that.
        /// </summary>
        private static void DeleteWartungsObject(WartungsObject wo, bool deleteTermine, bool deleteAufgaben)
        {
            List<Termin> termintodel = new List<Termin>();
            List<Aufgabe> aufgabentodel = new List<Aufgabe>();
            List<WartungsProtokoll> protokolltodel = new List<WartungsProtokoll>();
            // Termine finden und löschen
            foreach (Termin t in DataContainer.Instance.Termine)
            {
                WartungsTermin wt = t as WartungsTermin;
                if (wt != null)
                { // Hier ausreichend, nur WartungsTermin zu testen, da es die einzige Unterklasse von Termin ist.
                    // Matching by ID rather than by reference also finds entries that hold another
                    // instance of the same Wartungsobjekt. Entries without a Wartungsobjekt are
                    // skipped.
                    if (wt.WartungsObjekt != null && wt.WartungsObjekt.ID == wo.ID)
                    {
                        termintodel.Add(wt);
                    }
                }
            }

            foreach (Aufgabe ia in DataContainer.Instance.Aufgaben)
            {
                WartungsAufgabe wa = ia as WartungsAufgabe;
                if (wa != null)
                {
                    if (wa.WartungsObjekt != null && wa.WartungsObjekt.ID == wo.ID)
                    {
                        aufgabentodel.Add(wa);
                    }
                }
            }

            // Protocols are collected regardless of deleteTermine and deleteAufgaben, so they
            // never survive their Wartungsobjekt.
            foreach (WartungsProtokoll prot in DataContainer.Instance.Protokolle)
            {
                if (prot.WartungsObjekt != null && prot.WartungsObjekt.ID == wo.ID)
                {
                    protokolltodel.Add(prot);
                }
            }

            // Termine zur Löschung aus der globalen Liste löschen
            foreach (Termin tl in termintodel)
            {
                DataContainer.Instance.Termine.Remove(tl);
                // Verbindungen löschen passiert später pauschal in einer Methode
            }

            // Aufgaben zur Löschung aus der globalen Liste löschen
            foreach (Aufgabe al in aufgabentodel)
            {
                DataContainer.Instance.Aufgaben.Remove(al);
                // Verbindungen löschen passiert später pauschal in einer Methode.
            }

            // Protokolle löschen
            foreach (WartungsProtokoll wl in protokolltodel)
            {
                DataContainer.Instance.Protokolle.Remove(wl);
            }

            // A kept WartungsTermin was already removed above; the object returned by
            // ChangeToTermin is added in its place, so the list ends up with a plain Termin
            // instead.
            if (deleteTermine == false)
            {
                // Termine abkoppeln und dem globalem Datencontainer zuführen
                foreach (Termin tu in termintodel)
                {
                    // The cast always succeeds, since only WartungsTermin instances were added to
                    // termintodel.
                    WartungsTermin wt = (WartungsTermin)tu;
                    // Zugehöriges Wartungsobjekt entfernen, 
                    // sonst kann das Objekt nicht gelöscht werden:
                    wt.WartungsObjekt = null;
                    DataContainer.Instance.Termine.Add(wt.ChangeToTermin());
                }
            }

            if (deleteAufgaben == false)
            {
                // Aufgaben abkoppeln und dem globalem Datencontainer zuführen
                foreach (Aufgabe au in aufgabentodel)
                {
                    // Likewise only WartungsAufgabe instances were collected in aufgabentodel. The
                    // object from ChangeToAufgabe replaces the removed one in the global list.
                    WartungsAufgabe wa = (WartungsAufgabe)au;
                    // Zugehöriges Wartungsobjekt entfernen, 
                    // sonst kann das Objekt nicht gelöscht werden:
                    wa.WartungsObjekt = null;
                    DataContainer.Instance.Aufgaben.Add(wa.ChangeToAufgabe());
                }
            }
            // Removed last, after every reference to it in Termine, Aufgaben and Protokolle has
            // been removed or cleared.
            DataContainer.Instance.WartungsObjekte.Remove(wo);
        }


        #endregion

    }
}
