/*
 * Keeps the shared DataContainer.Instance lists of Termin, Aufgabe and Aktion entries in step with
 * a ZeitEintrag's Fortschreibung, whether creating its entries, changing them or removing them
 * over a date range. Each operation has the Fortschreibung build entries, matches them to existing
 * ones by their Start value, adds or removes them in the list for their type, and passes old and
 * new dates and colors to DataOperations.ChangeTagesFarben. The overloads taking
 * updateTagesVerbindungen do the core work first and then rebuild the day links for that type.
 * Other ZeitEintrag types raise UnknownClassException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Zeitplaner.Business;
using log4net;

namespace Zeitplaner.Data
{
	public static class FortData
	{
		static readonly ILog __logger = LogManager.GetLogger(typeof(FortData));
		/// <summary>
		/// Runs the core overload first so the new entries are already in their list when the day
		/// links for their type are rebuilt.
		/// </summary>
		public static List<DateTime> CreateFortschreibung(ZeitEintrag zeitEintrag, bool updateTagesVerbindungen, string parentFortschreibungsId)
		{
			List<DateTime> changedKeys = CreateFortschreibung(zeitEintrag, parentFortschreibungsId);

			if (updateTagesVerbindungen)
			{
				if (zeitEintrag is Termin)
				{
					DataContainer.Instance.TerminVerbindungenErneuern();
				}
				else if (zeitEintrag is Aufgabe)
				{
					DataContainer.Instance.AufgabenVerbindungenErneuern();
				}
				else if (zeitEintrag is Aktion)
				{
					DataContainer.Instance.AktionsVerbindungenErneuern();
				}
				else
				{
					throw new UnknownClassException("Zeiteintrag ist weder Termin noch Aufgabe oder Aktion");
				}
			}

			return changedKeys;
		}
		/// <summary>
		/// Needs a non-null Fortschreibung, otherwise it logs and throws ArgumentException. Returns
		/// the full Start values, date and time, of the created entries in the order
		/// CreateEintraege gave them.
		/// </summary>
		public static List<DateTime> CreateFortschreibung(ZeitEintrag zeitEintrag, string parentFortschreibungsId)
		{
			if(zeitEintrag.Fortschreibung == null)
			{
				__logger.Error(string.Format(CultureInfo.CurrentCulture, "Für den Zeiteintrag \"{0}\" kann keine Fortschreibung durchgeführt werden, da der Zeiteintrag keine Fortschreibung hat", zeitEintrag.ToString()));
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Für den Zeiteintrag \"{0}\" kann keine Fortschreibung durchgeführt werden, da der Zeiteintrag keine Fortschreibung hat", zeitEintrag.ToString()));
			}

			// A parent id already on the Fortschreibung is kept; the argument is only filled in
			// when none is set, and a null or empty argument changes nothing.
			if (string.IsNullOrEmpty(zeitEintrag.Fortschreibung.ParentId) &&
				!string.IsNullOrEmpty(parentFortschreibungsId))
				zeitEintrag.Fortschreibung.ParentId = parentFortschreibungsId;

			// fortschreibung erstellen und neue Termine zurückgeben lassen
			List<ZeitEintrag> newZeitEintraege = zeitEintrag.Fortschreibung.CreateEintraege(zeitEintrag,
				DataContainer.Instance.Feiertage, DataContainer.Instance.Ferientermine, DataContainer.Instance.Tage, false);
			List<DateTime> changedKeys = GetDates(newZeitEintraege);

			// Termin and Aufgabe entries go to ChangeTagesFarben with no old dates and no old
			// color, so their days gain the color as new; Aktion entries are only added to their
			// list.
			if (zeitEintrag is Termin)
			{
				foreach (ZeitEintrag newZeitEintrag in newZeitEintraege)
				{
					DataContainer.Instance.Termine.Add((Termin)newZeitEintrag);
					DataOperations.ChangeTagesFarben(newZeitEintrag, null, DataOperations.GetDates(newZeitEintrag), null, newZeitEintrag.Farbe);
				}
			}
			else if (zeitEintrag is Aufgabe)
			{
				foreach (ZeitEintrag newZeitEintrag in newZeitEintraege)
				{
					DataContainer.Instance.Aufgaben.Add((Aufgabe)newZeitEintrag);
					DataOperations.ChangeTagesFarben(newZeitEintrag, null, DataOperations.GetDates(newZeitEintrag), null, newZeitEintrag.Farbe);
				}
			}
			else if (zeitEintrag is Aktion)
			{
				foreach (ZeitEintrag newZeitEintrag in newZeitEintraege)
				{
					DataContainer.Instance.Aktionen.Add((Aktion)newZeitEintrag);
				}
			}
			else
			{
				throw new UnknownClassException(string.Format(CultureInfo.CurrentCulture, "Zeiteintrag {0} ist weder Termin noch Aufgabe noch Aktion.", zeitEintrag.ToString()));
			}

			return changedKeys;
		}
		/// <summary>
		/// Same pairing as the create wrapper: the core overload updates the lists before the day
		/// links for the type are rebuilt.
		/// </summary>
		public static List<DateTime> ChangeFortschreibung(ZeitEintrag zeitEintrag,
			DateTime oldStartDate, DateTime oldEndDate, int oldRepeatTimes, bool changeAllEintrage, bool updateTagesVerbindungen)
		{
			List<DateTime> changedKeys = ChangeFortschreibung(zeitEintrag, oldStartDate, oldEndDate, oldRepeatTimes, changeAllEintrage);

			if (updateTagesVerbindungen)
			{
				if (zeitEintrag is Termin)
				{
					DataContainer.Instance.TerminVerbindungenErneuern();
				}
				else if (zeitEintrag is Aufgabe)
				{
					DataContainer.Instance.AufgabenVerbindungenErneuern();
				}
				else if (zeitEintrag is Aktion)
				{
					DataContainer.Instance.AktionsVerbindungenErneuern();
				}
				else
				{
					throw new UnknownClassException("Zeiteintrag ist weder Termin noch Aufgabe oder Aktion");
				}
			}

			return changedKeys;
		}


		/// <summary>
		/// Builds the entries of changeFortschreibung only to learn their dates; nothing is added
		/// to or removed from the lists. For each new date, the first old entry on that calendar
		/// day that passes the enabled filters takes over zeitEintrag's values. Example: new starts
		/// Mon 10:00 and Tue 10:00, old entries at Mon 10:00 and Tue 09:00, compareTime with
		/// origStart 10:00; only Monday's entry changes, and [Mon 10:00] is returned.
		/// </summary>
		public static List<DateTime> ChangeFortschreibungByOnlyChangeExistingItems(ZeitEintrag zeitEintrag, Fortschreibung changeFortschreibung,
			TimeSpan origStart, string origName, string origLocation, bool compareTime, bool compareName, bool compareLocation)
		{
			if (zeitEintrag.Fortschreibung == null || changeFortschreibung == null)
			{
				__logger.Error("Fortschreibung == null kann nicht geändert werden.");
				throw new ArgumentException("Fortschreibung must not be null");
			}

			List<ZeitEintrag> oldZeitEintraege = zeitEintrag.Fortschreibung.ZeitEintraege;
			List<DateTime> oldDateTimes = GetDates(oldZeitEintraege);


			List<ZeitEintrag> newZeitEintraege =
				changeFortschreibung.CreateEintraege(zeitEintrag, DataContainer.Instance.Feiertage,
					DataContainer.Instance.Ferientermine, DataContainer.Instance.Tage, true);

			List<DateTime> changedKeys = GetDates(newZeitEintraege);
			List<DateTime> changedDates = new List<DateTime>();
			foreach (DateTime tmpDate in changedKeys)
			{
				foreach (ZeitEintrag tmpZeitEintrag in oldZeitEintraege)
				{
					// Days are compared by calendar date; time, name and location are only checked
					// when their flag is set, so with all flags false any old entry on that day
					// matches.
					if (tmpZeitEintrag.Start.Date == tmpDate.Date &&
						(!compareTime || tmpZeitEintrag.Start.TimeOfDay == origStart) &&
						(!compareName || tmpZeitEintrag.Name == origName) &&
						(!compareLocation || tmpZeitEintrag.Ort == origLocation))
					{
						// Old dates and color are read before CopyValuesForFortschreibung so
						// ChangeTagesFarben can take the old color off the old days and put the
						// new one on the new days.
						IList<DateTime> oldZeitEintragDates = DataOperations.GetDates(tmpZeitEintrag);
						Farbe oldFarbe = tmpZeitEintrag.Farbe;


						tmpZeitEintrag.CopyValuesForFortschreibung(zeitEintrag);

						changedDates.Add(tmpDate);
						DataOperations.ChangeTagesFarben(tmpZeitEintrag, oldZeitEintragDates, DataOperations.GetDates(tmpZeitEintrag), oldFarbe, tmpZeitEintrag.Farbe);
						// At most one old entry is changed per new date; further matches on the
						// same day stay as they were.
						break;
					}
				}
			}
			return changedDates;
		}
		/// <summary>
		/// Lets the Fortschreibung rebuild its entries from the old start, end and repeat count,
		/// then reconciles the lists in three passes matched by exact Start. Kept entries take
		/// zeitEintrag's values when changeAllEintrage is set, old entries with no new counterpart
		/// are removed, and new ones with no old counterpart are added. Example: old starts 1, 8
		/// and 15 Jan at 10:00, new 8, 15 and 22 Jan at 10:00; 1 Jan is removed, 22 Jan added, 8
		/// and 15 kept. A shift of one minute counts as removal plus addition. Returns every new
		/// Start, not just changed ones.
		/// </summary>
		public static List<DateTime> ChangeFortschreibung(ZeitEintrag zeitEintrag,
			DateTime oldStartDate, DateTime oldEndDate, int oldRepeatTimes, bool changeAllEintrage)
		{
			if (zeitEintrag.Fortschreibung == null)
			{
				__logger.Error("Fortschreibung == null kann nicht geändert werden.");
				throw new ArgumentException("Fortschreibung must not be null");
			}

			List<ZeitEintrag> oldZeitEintraege = zeitEintrag.Fortschreibung.ZeitEintraege;
			// Old starts are collected before the change call, so the last pass compares against
			// the dates that existed before it.
			List<DateTime> oldDateTimes = GetDates(oldZeitEintraege);

			// change Fortschreibung and get new and changed ZeitEintraege
			List<ZeitEintrag> newZeitEintraege =
				zeitEintrag.Fortschreibung.ChangeFortschreibung(zeitEintrag, DataContainer.Instance.Feiertage,
					DataContainer.Instance.Ferientermine, DataContainer.Instance.Tage, oldStartDate, oldEndDate, oldRepeatTimes, true);

			List<DateTime> changedKeys = GetDates(newZeitEintraege);

			// das zuvor geänderte ZeitEintrag wurde nun auch geändert
			if(changeAllEintrage)
			{
				foreach (ZeitEintrag zeitEintragChanged in oldZeitEintraege)
				{
					if(changedKeys.Contains(zeitEintragChanged.Start))
					{
						IList<DateTime> oldZeitEintragDates = DataOperations.GetDates(zeitEintragChanged);
						Farbe oldFarbe = zeitEintragChanged.Farbe;

						zeitEintragChanged.CopyValuesForFortschreibung(zeitEintrag);

						IList<DateTime> newZeitEintragDates = DataOperations.GetDates(zeitEintragChanged);

						// alle Tage der einzelnen Termin wissen es
						DataOperations.ChangeTagesFarben(zeitEintragChanged, oldZeitEintragDates, newZeitEintragDates, oldFarbe, zeitEintragChanged.Farbe);
					}
				}
			}
			// alle alten ZeitEintraege, welche in der neuen Auflistung nicht drin ist, entsprechend löschen
			foreach (ZeitEintrag zeitEintragChanged in oldZeitEintraege)
			{
				// Day links are deleted before the entry leaves its list; afterwards its color is
				// taken off its own dates, with no new dates or color.
				if(! changedKeys.Contains(zeitEintragChanged.Start))
				{
					if (zeitEintragChanged is Termin)
					{
						DataContainer.Instance.Tage.TerminVerbindungenLoeschen((Termin)zeitEintragChanged);
						DataContainer.Instance.Termine.Remove((Termin)zeitEintragChanged);
					}
					else if (zeitEintragChanged is Aufgabe)
					{
						DataContainer.Instance.Tage.AufgabenVerbindungenLoeschen((Aufgabe)zeitEintragChanged);
						DataContainer.Instance.Aufgaben.Remove((Aufgabe)zeitEintragChanged);
					}
					else if (zeitEintragChanged is Aktion)
					{
						DataContainer.Instance.Tage.AktionsVerbindungenLoeschen((Aktion)zeitEintragChanged);
						DataContainer.Instance.Aktionen.Remove((Aktion)zeitEintragChanged);
					}
					else
					{
						throw new UnknownClassException(string.Format(CultureInfo.CurrentCulture, "Zeiteintrag {0} ist weder Termin noch Aufgabe noch Aktion.", zeitEintragChanged.ToString()));
					}

					DataOperations.ChangeTagesFarben(zeitEintragChanged, DataOperations.GetDates(zeitEintragChanged), null, zeitEintragChanged.Farbe, null);
				}
			}

			// neue ZeitEintraege sind nur hinzuzufügen, wenn diese keine änderung eines Eintrages des Varialblen zeitEintrag ist, wenn
			// changeAllEintrage == false dann sind alle new ZeitEintrage des Variablen zeitEintrag neu, miteinander müssen sie somit nicht verglichen werden Start = zeitEintrag.Start
			foreach (ZeitEintrag zeitEintragChanged in newZeitEintraege)
			{
				// Only starts that had no old entry are added, so entries kept from before are not
				// added twice.
				if (! oldDateTimes.Contains(zeitEintragChanged.Start))
				{
					// falls es neue einrageg gibt, dann diese Aufnehmen 
					if (zeitEintragChanged is Termin)
					{
						DataContainer.Instance.Termine.Add((Termin)zeitEintragChanged);
					}
					else if (zeitEintragChanged is Aufgabe)
					{
						DataContainer.Instance.Aufgaben.Add((Aufgabe)zeitEintragChanged);
					}
					else if (zeitEintragChanged is Aktion)
					{
						DataContainer.Instance.Aktionen.Add((Aktion)zeitEintragChanged);
					}
					else
					{
						throw new UnknownClassException(string.Format(CultureInfo.CurrentCulture, "Zeiteintrag {0} ist weder Termin noch Aufgabe noch Aktion.", zeitEintragChanged.ToString()));
					}

					DataOperations.ChangeTagesFarben(zeitEintragChanged, null, DataOperations.GetDates(zeitEintragChanged), null, zeitEintragChanged.Farbe);
				}
			}

			return changedKeys;
		}

		/// <summary>
		/// Removes the series entries whose start falls from start to end by calendar day, both
		/// ends included: with 3 to 5 Jan, entries on 3, 4 and 5 Jan go and 6 Jan stays. If start
		/// is after end nothing is removed, yet the list, day and container notifications still
		/// fire. A null Fortschreibung skips all of this.
		/// </summary>
		public static void DeleteFortschreibung(ZeitEintrag zeitEintrag, DateTime start, DateTime end, bool deleteSubFortschreibungen)
		{
			if(zeitEintrag.Fortschreibung != null)
			{
				if (zeitEintrag is Termin)
				{
					foreach (ZeitEintrag tmpEintrag in zeitEintrag.Fortschreibung.ZeitEintraege)
					{
						if (!(start.Date > end.Date || start.Date > tmpEintrag.Start.Date || tmpEintrag.Start.Date > end.Date))
						{
							var t = (Termin) tmpEintrag;
							DataContainer.Instance.Tage.TerminVerbindungenLoeschen(t);
							DataContainer.Instance.Termine.Remove(t);

							// Takes the entry's color off all of its days, passing no new dates or
							// color.
							DataOperations.ChangeTagesFarben(tmpEintrag, DataOperations.GetDates(tmpEintrag), null, tmpEintrag.Farbe, null);
						}
					}
					// Sends one list notification after the loop rather than one per removed
					// entry.
					DataContainer.Instance.Termine.NotifyTerminListeChanged(null);
				}
				else if (zeitEintrag is Aufgabe)
				{
					foreach (ZeitEintrag tmpEintrag in zeitEintrag.Fortschreibung.ZeitEintraege)
					{
						if (!(start.Date > end.Date || start.Date > tmpEintrag.Start.Date || tmpEintrag.Start.Date > end.Date))
						{
							var t = (Aufgabe) tmpEintrag;
							DataContainer.Instance.Tage.AufgabenVerbindungenLoeschen(t);
							DataContainer.Instance.Aufgaben.Remove(t);

							DataOperations.ChangeTagesFarben(tmpEintrag, DataOperations.GetDates(tmpEintrag), null, tmpEintrag.Farbe, null);
						}
					}
					DataContainer.Instance.Aufgaben.NotifyAufgabenListeChanged(null);
				}
				else if (zeitEintrag is Aktion)
				{
					foreach (ZeitEintrag tmpEintrag in zeitEintrag.Fortschreibung.ZeitEintraege)
					{
						if (!(start.Date > end.Date || start.Date > tmpEintrag.Start.Date || tmpEintrag.Start.Date > end.Date))
						{
							// Aktion entries are unlinked and removed without a ChangeTagesFarben
							// call.
							var t = (Aktion) tmpEintrag;
							DataContainer.Instance.Tage.AktionsVerbindungenLoeschen(t);
							DataContainer.Instance.Aktionen.Remove(t);
						}
					}
					DataContainer.Instance.Aktionen.NotifyDataListChanged(null);
				}
				else
				{
					throw new UnknownClassException(string.Format(CultureInfo.CurrentCulture, "Zeiteintrag {0} ist weder Termin noch Aufgabe noch Aktion.", zeitEintrag.ToString()));
				}

				// Tages Daten wissen jetzt auch Bescheid, dass sich was geändert hat
				DataContainer.Instance.Tage.NotifyTagesDatenChanged(null);
				DataContainer.Instance.NotifyDataChanged();
			}

			// Child series are deleted after this one, with the same date range; for a null
			// Fortschreibung DeleteSubFortschreibungen does nothing.
			if(deleteSubFortschreibungen)
			{
				DeleteSubFortschreibungen(zeitEintrag, start, end);
			}
		}
		/// <summary>
		/// Finds child series by this series' ID and deletes each through its first entry with
		/// deleteSubFortschreibungen true, so grandchildren follow recursively. A child with no
		/// entries makes ZeitEintraege[0] throw ArgumentOutOfRangeException.
		/// </summary>
		private static void DeleteSubFortschreibungen(ZeitEintrag zeitEintrag, DateTime start, DateTime end)
		{
			if(zeitEintrag.Fortschreibung != null)
			{
				string id = zeitEintrag.Fortschreibung.ID;

				// find all subfortschreibungen by id
				IEnumerable<Fortschreibung> subFortschreibungen =
					DataContainer.Instance.Fortschreibungen.GetChildFortschreibungenByParentId(id);

				foreach (Fortschreibung fortschreibung in subFortschreibungen)
				{
					DeleteFortschreibung(fortschreibung.ZeitEintraege[0], start, end, true);
				}
			}
		}


		/// <summary>
		/// Collects full Start values in list order; duplicates are kept, and an empty list gives
		/// an empty result.
		/// </summary>
		private static List<DateTime> GetDates(List<ZeitEintrag> zeitEintraege)
		{
			var keys = new List<DateTime>();
			foreach (ZeitEintrag tmpEintrag in zeitEintraege)
			{
				keys.Add(tmpEintrag.Start);
			}
			return keys;
		}
	}
}
