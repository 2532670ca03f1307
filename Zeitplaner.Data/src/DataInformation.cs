/*
 * Builds newline-separated text listings of one calendar day's appointments and tasks from the
 * shared DataContainer singleton, and finds maintenance objects whose reminder is due. The four
 * listing methods share one pattern: look the day up by its day number, filter by kind through
 * dataType, select by colour, and optionally keep only the fnr-th coloured item. The reminder
 * search pairs each maintenance object with every working type whose SuperType equals its
 * ContentType, takes the latest matching maintenance appointment start, and yields the pair once
 * the next date computed from it has arrived.
 */
using System;
using System.Collections.Generic;
using Zeitplaner.Business;
using CalendarCalc = Zeitplaner.Business.CalendarCalc;
using Zeitplaner.Business.Wartung;

namespace Zeitplaner.Data
{
	public static class DataInformation
	{
		public static string TermineAtDateWithFarbeToString(DateTime date, IFarbe farbe, int fnr, bool allData, bool allDataWithFarbe, int dataType)
		{
			int i = 0;
			string ret = "";
			int tagKey = CalendarCalc.Kalender.KalenderTagesNr(date);
			// A day with no entry yields an empty string.
			if (DataContainer.Instance.Tage.ContainsKey(tagKey))
			{
				foreach (var termin in DataContainer.Instance.Tage[tagKey].Termine)
				{

					// dataType 0 or 1 (or below) keeps every item, 2 drops maintenance
					// appointments, 3 keeps only them; any other value keeps nothing.
					if (dataType <= 1 || (dataType == 2 && !(termin is WartungsTermin)) || (dataType == 3 && termin is WartungsTermin))
					{
						// allData takes every item, allDataWithFarbe takes every coloured one,
						// otherwise only items whose colour equals farbe.
						if (allData || (allDataWithFarbe && termin.Farbe != null) || (termin.Farbe != null && termin.Farbe.Equals(farbe)))
						{
							// i counts coloured items that passed the kind filter, selected or
							// not, so fnr indexes among them. Example: coloured A (other colour),
							// then B matching farbe: A raises i to 1, so fnr 1 returns B and fnr 0
							// returns nothing.
							if (fnr < 0 || i == fnr)
								ret += termin.ToString(date, true, true) + "\n";
						}
						// Uncoloured items never raise i, so one picked through allData shares the
						// index of the next coloured item.
						if (termin.Farbe != null)
							i++;
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Same selection as the overload above, but the display flags are passed through to
		/// ToString.
		/// </summary>
		public static string TermineAtDateWithFarbeToString(DateTime date, IFarbe farbe, int fnr, bool allData, bool allDataWithFarbe, bool showStart, bool showEnd, bool showLocation, bool showAdr, bool showPreLoc, string preLocText, bool inTwoLines, bool showDuration, bool showCat, bool showParticipants, int dataType)
		{
			int i = 0;
			string ret = "";
			int tagKey = CalendarCalc.Kalender.KalenderTagesNr(date);
			if (DataContainer.Instance.Tage.ContainsKey(tagKey))
			{
				foreach (var termin in DataContainer.Instance.Tage[tagKey].Termine)
				{

					if (dataType <= 1 || (dataType == 2 && !(termin is WartungsTermin)) || (dataType == 3 && termin is WartungsTermin))
					{
						if (allData || (allDataWithFarbe && termin.Farbe != null) || (termin.Farbe != null && termin.Farbe.Equals(farbe)))
						{
							if (fnr < 0 || i == fnr)
								ret += termin.ToString(date, showStart, showEnd, showLocation, showAdr, showPreLoc, preLocText, inTwoLines, showDuration, showCat, showParticipants) + "\n";
						}
						if (termin.Farbe != null)
							i++;
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Task counterpart of the appointment listing, with WartungsAufgabe as the maintenance
		/// kind.
		/// </summary>
		public static string AufgabenAtDateWithFarbeToString(DateTime date, IFarbe farbe, int fnr, bool allData, bool allDataWithFarbe, int dataType)
		{
			int i = 0;
			string ret = "";
			int tagKey = CalendarCalc.Kalender.KalenderTagesNr(date);
			if (DataContainer.Instance.Tage.ContainsKey(tagKey))
			{
				foreach (var aufg in DataContainer.Instance.Tage[tagKey].Aufgaben)
				{
					if (dataType <= 1 || (dataType == 2 && !(aufg is WartungsAufgabe)) || (dataType == 3 && aufg is WartungsAufgabe))
					{
						if (allData || (allDataWithFarbe && aufg.Farbe != null) || (aufg.Farbe != null && aufg.Farbe.Equals(farbe)))
						{
							if (fnr < 0 || i == fnr)
								ret += aufg.ToString(date, true, true) + "\n";
						}
						if (aufg.Farbe != null)
							i++;
					}
				}
			}
			return ret;
		}

		public static string AufgabenAtDateWithFarbeToString(DateTime date, IFarbe farbe, int fnr, bool allData, bool allDataWithFarbe, bool showStart, bool showEnd, bool showLocation, bool showAdr, bool showPreLoc, string preLocText, bool inTwoLines, bool showDuration, bool showCat, bool showParticipants, int dataType)
		{
			int i = 0;
			string ret = "";
			int tagKey = CalendarCalc.Kalender.KalenderTagesNr(date);
			if (DataContainer.Instance.Tage.ContainsKey(tagKey))
			{
				foreach (var aufg in DataContainer.Instance.Tage[tagKey].Aufgaben)
				{
					if (dataType <= 1 || (dataType == 2 && !(aufg is WartungsAufgabe)) || (dataType == 3 && aufg is WartungsAufgabe))
					{
						if (allData || (allDataWithFarbe && aufg.Farbe != null) || (aufg.Farbe != null && aufg.Farbe.Equals(farbe)))
						{
							if (fnr < 0 || i == fnr)
								ret += aufg.ToString(date, showStart, showEnd, showLocation, showAdr, showPreLoc, preLocText, inTwoLines, showDuration, showCat, showParticipants) + "\n";
						}
						if (aufg.Farbe != null)
							i++;
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Lazy iterator: the container is read only while the caller enumerates.
		/// </summary>
		public static IEnumerable<WartungsObjektWorkingType> GetWartungsObjectsToRememberForNewTermine()
		{
			foreach (var wo in DataContainer.Instance.WartungsObjekte)
			{
				foreach (WorkingType wt in DataContainer.Instance.WorkingTypes)
				{
					if (wt.SuperType != null && wt.SuperType == wo.ContentType)
					{
						//ok, das passt
						if (wt.RememberType > (int)WartungsTerminTyp.KeinTermin) //ist hier ueberhaupt zu erinnern?
						{
							DateTime last = GetLastDateTimeForWorkOnObject(wo, wt);
							// MinValue means no maintenance appointment exists for this pair, so
							// there is no base date and no reminder.
							if (last != DateTime.MinValue)
							{
								DateTime nextTermin = wt.GetNextTerminDate(last);
								// A next date at or before now counts as due.
								if (nextTermin <= DateTime.Now)
								{
									yield return new WartungsObjektWorkingType(wt, wo, last);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Scans all appointments in the container, not one day; returns MinValue when none match.
		/// </summary>
		private static DateTime GetLastDateTimeForWorkOnObject(WartungsObject wo, WorkingType workType)
		{
			DateTime ret = DateTime.MinValue;
			foreach (var e in DataContainer.Instance.Termine)
			{
				//nun gehen wir alle WartungsTermine durch
				WartungsTermin wte = e as WartungsTermin;
				if (wte != null)
				{
					if (wte.WartungsObjekt.Equals(wo))
					{
						//das WartungsObjekt stimmt!
						if (wte.WorkingType.Equals(workType))
						{
							//und das WorkingType stimmt auch
							//nun holen wir uns das neuste (d.h. letzte) Datum
							if (wte.Start > ret)
							{
								ret = wte.Start;
							}
						}
					}
				}
			}
			return ret;
		}
	}
}
