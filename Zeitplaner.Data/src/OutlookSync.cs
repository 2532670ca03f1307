/*
 * Synchronises the planner's in-memory lists in DataContainer.Instance with the default calendar,
 * task, note and contact folders of the local Outlook profile through COM interop.
 * DoSynchronisation logs on, opens the four folders into the instance fields, and runs four import
 * passes followed by up to five export passes chosen by the OutlookSyncData flags. Each pass
 * catches its own exceptions and ORs a specific flag into ErrorState, so one failing kind does not
 * stop the others. Items on both sides are matched by EntryID or by fallback field comparisons. On
 * a match, the side with the older modification time is overwritten. The ID lists filled during
 * import are checked during export, and recurring Outlook series are expanded into one planner
 * Termin per occurrence with a marked OID.
 */
using System;
using System.Collections.Generic;
using log4net;

using Microsoft.Office.Interop.Outlook;

using Zeitplaner.Business;

namespace Zeitplaner.Data
{
	using Zeitplaner.Business.Adressen;

	public class OutlookSync : BaseCalendarSync
	{
		#region Member
		private static readonly ILog __logger = LogManager.GetLogger(typeof(OutlookSync));

		/// <summary>
		/// Outlook reports this date for an empty date field. Every date read from Outlook is
		/// compared against it to mean "no date", and the export writes it back when the planner
		/// side has none.
		/// </summary>
		private static readonly DateTime OutlookEmptyDate = new DateTime(4501, 1, 1);
		/// <summary>
		/// This marker is only tested by the export filter in ExportTermineToOutlook. Nothing here
		/// appends it.
		/// </summary>
		private static string OutlookRecurrenceIdEnding = "-R";
		/// <summary>
		/// SetTerminValues appends this marker to occurrence OIDs, and the export filter checks for
		/// it to leave expanded occurrences out of the export.
		/// </summary>
		private static string NewOutlookRecurrenceIdEnding = "serie";

		/// <summary>
		/// These COM references are set only between logon and the finally block of
		/// DoSynchronisation. The import, export and Find methods read them without null checks, so
		/// they must only run inside that window.
		/// </summary>
		private Application oApp = null;
		private NameSpace oNS = null;
		private MAPIFolder oCalendar = null;
		private MAPIFolder oTasks = null;
		private MAPIFolder oNotes = null;
		private MAPIFolder oContacts = null;
		#endregion

		#region Public Methoden

		/// <summary>
		/// Führt die Synchronisierung mit Outlook aus
		/// </summary>
		public CalendarSyncResultState DoSynchronisation(OutlookSyncData data)
		{
			__logger.Debug("Outlook Sync starten...");
			// ErrorState is a flag set that every pass ORs into. Resetting it here keeps flags
			// from an earlier run out of the returned result.
			ErrorState = CalendarSyncResultState.NONE;

			//Initialisieren
			TerminIds = new List<string>();
			// Together with TerminIds above, these lists start empty on every run. The export
			// passes check them to skip planner items that match IDs gathered while importing.
			AufgabenIds = new List<string>();
			NoteIds = new List<string>();
			ContactIds = new List<string>();
			// Connected tells the catch block below whether a failure happened before or after
			// Logon succeeded.
			Connected = false;

			__logger.Debug("Verbindung zu Outlook herstellen...");
			try
			{
				//Referenzen auf Outlook Objecte erzeugen
				oApp = new ApplicationClass();
				oNS = oApp.GetNamespace("mapi");
				// The Outlook Logon arguments are profile, password, showDialog and newSession.
				// Missing values use the default profile, and true/true lets Outlook show its
				// profile dialog and open a new session.
				oNS.Logon(
					System.Reflection.Missing.Value,
					System.Reflection.Missing.Value,
					true,
					true
				);
				// From here on, any exception that reaches the outer catch is reported as a read
				// error instead of "Outlook not available".
				Connected = true;

				// All four default folders are opened up front because the import passes and the
				// Find* lookups used by the exports read them through the instance fields.
				__logger.Debug("Outlook Ordner öffnen...");
				//Ordner öffnen
				oCalendar = oNS.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);
				oTasks = oNS.GetDefaultFolder(OlDefaultFolders.olFolderTasks);
				oNotes = oNS.GetDefaultFolder(OlDefaultFolders.olFolderNotes);
				oContacts = oNS.GetDefaultFolder(OlDefaultFolders.olFolderContacts);

				// The imports run first and in this fixed order. The exports come after them so
				// they can see which items were just imported and skip them. Import runs
				// regardless of the flags; the Import* options are checked per item inside each
				// pass.
				__logger.Debug("Outlook Daten importieren...");

				//Termine Importieren
				ImportTermineFromOutlook(data);

				//Aufgaben Importieren
				ImportAufgabenFromOutlook(data);

				//Notizen Importieren
				ImportNotizenFromOutlook(data);

				//Kontakte Importieren
				ImportContactsFromOutlook(data);

				__logger.Debug("Daten vom Zeitplaner nach Outlook exportieren...");

				//Termine Exportieren
				if (data.ExportTermine)
					ExportTermineToOutlook(data);

				//Aufgaben exportieren
				if (data.ExportAufgaben)
					ExportAufgabenToOutlook(data);

				//Todos exportieren
				if (data.ExportTodos)
					ExportTodosToOutlook();

				//Notizen exportieren
				if (data.ExportNotes)
					ExportNotesToOutlook();

				//Personen exportieren
				if (data.ExportPersons)
					ExportContactsToOutlook();
				__logger.Debug("...Sync abgeschlossen");
			}
			catch (System.Exception ex)
			{
				// Connected is only true after Logon returns, so a failure while creating the
				// application or logging on sets OUTLOOK_NOT_AVAILABLE. A later failure that
				// escapes a pass's own handler sets OUTLOOK_READ_UNEXPECTED_ERROR.
				if (Connected)
				{
					__logger.Error("Unexpected error reading Outlook data");
					ErrorState |= CalendarSyncResultState.OUTLOOK_READ_UNEXPECTED_ERROR;
				}
				else
				{
					__logger.Error("Error connecting to outlook", ex);
					ErrorState |= CalendarSyncResultState.OUTLOOK_NOT_AVAILABLE;
				}
			}
			finally
			{
				//Outlook freigeben
				__logger.Debug("Abmeldung von Outlook...");

				// Logoff is called only if the namespace was obtained. Nulling the fields
				// afterwards makes any later use of the folders outside a run fail at once.
				if (oNS != null) {
					oNS.Logoff();
				}
				oCalendar = null;
				oTasks = null;
				oNotes = null;
				oContacts = null;
				oNS = null;
				oApp = null;
				__logger.Debug("...Abmeldung abgeschlossen.");
			}

			// The result may carry several flags at once, for example a task read error together
			// with a note write error.
			return ErrorState;
		}

		/// <summary>
		/// Connection check that logs on, opens the calendar and reads its first item. It has no
		/// catch block, so any COM failure reaches the caller after the finally block has logged
		/// off.
		/// </summary>
		public static void DoOutlookAccessTest()
		{
			__logger.Debug("Outlook Verbindungstest starten...");
			//Referenzen auf Outlook Objecte erzeugen
			Application oApp = null;
			NameSpace oNS = null;
			MAPIFolder oCalendar = null;
			__logger.Debug("Verbindung zu Outlook herstellen...");
			// Only try/finally: exceptions are not swallowed here but passed on to the caller.
			try
			{
				oApp = new ApplicationClass();
				oNS = oApp.GetNamespace("mapi");
				oNS.Logon(
					System.Reflection.Missing.Value,
					System.Reflection.Missing.Value,
					true,
					true);

				__logger.Debug("Outlook Kalenderordner öffnen");
				//Ordner Kalender öffnen
				oCalendar = oNS.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);

				__logger.Debug("Ersten Termin von Outlook lesen");
				//Ersten Termin lesen
				AppointmentItem outlookFirstTermin = (AppointmentItem)oCalendar.Items.GetFirst();

				// GetFirst returns null for an empty calendar, which counts as a successful test.
				// A first item that is not an AppointmentItem already fails at the cast above.
				if (outlookFirstTermin != null)
					__logger.Debug("Ersten Outlook Termin erfolgreich gelesen" + outlookFirstTermin.Start.ToString());
				else
					__logger.Debug("Es gibt offensichtlich keinen ersten Termin.");

			}
			finally
			{
				if (oNS != null)
					oNS.Logoff();
				oCalendar = null;
				oNS = null;
				oApp = null;
			}
			__logger.Debug("Verbindungstest abgeschlossen");
		}
		#endregion

		#region Import
		/// <summary>
		/// Walks the calendar once. A series is expanded into one planner Termin per occurrence
		/// plus one per non-deleted exception, and single appointments go straight to ImportTermin
		/// with recurrence number -1.
		/// </summary>
		private void ImportTermineFromOutlook(OutlookSyncData data)
		{
			__logger.Debug("Termine aus Outlook importieren...");

			try
			{
				//Kalender durchgehen
				int count = oCalendar.Items.Count;
				int curPos = 0;
				// The foreach casts every calendar item to AppointmentItem. An item of another
				// type throws here, and the catch at the end stops the rest of the appointment
				// import.
				foreach (AppointmentItem outlookTermin in oCalendar.Items)
				{
					curPos++;
					ReportProgress("Termin", curPos, count);

					__logger.Debug("OutlookTermin prüfen: " + outlookTermin.ToString());

					// For a recurring item only the expanded occurrences are imported, never the
					// series master itself. Non-recurring items take the else branch with
					// recurrence number -1.
					if (outlookTermin.IsRecurring)
					{
						//Wiederkehrende Termine behandeln

						RecurrencePattern recurrencePattern = outlookTermin.GetRecurrencePattern();
						// The pattern start is a plain date, so the master's start hour and minute
						// are added to get the exact start of the first candidate. For example, a
						// series starting at 09:30 gives a first candidate at 09:30 on the pattern
						// start day, which GetOccurrence needs to match.
						DateTime StartDate = recurrencePattern.PatternStartDate.AddHours(outlookTermin.Start.Hour);
						StartDate = StartDate.AddMinutes(outlookTermin.Start.Minute);

						// The pattern end date is also a date at midnight. Adding one day keeps an
						// occurrence at, say, 14:00 on the last day inside the currentDate <=
						// EndDate bound.
						DateTime EndDate = recurrencePattern.PatternEndDate.AddDays(1);
						// Yearly series of both kinds are skipped entirely: no occurrences and no
						// exceptions are imported for them.
						if (recurrencePattern.RecurrenceType == OlRecurrenceType.olRecursYearly || recurrencePattern.RecurrenceType == OlRecurrenceType.olRecursYearNth)
						{
							// Formate von Outlook werden nicht unterstüzt.
							continue;
						}
						else if (recurrencePattern.NoEndDate)
						{
							//Bei unendlichen Serien beschränken wir das Ende auf 3 Jahre
							EndDate = DateTime.Now;
							// A series without an end is cut at three years from now. If the
							// series starts later than that, the limit becomes three years after
							// its own start, so the loop still covers three years of it.
							EndDate = EndDate.AddYears(3);
							if (EndDate < StartDate)
								EndDate = StartDate.AddYears(3);
						}

						//ab jetzt Datumsweise durchgehen.
						int recurrenceCount = 0;
						// Candidate dates come from stepping by the pattern, not from the
						// real weekdays. GetOccurrence throws on any date that is not a real
						// occurrence, and that exception is swallowed below.
						for (DateTime currentDate = StartDate; currentDate <= EndDate; currentDate = GetNextOccuranceDate(currentDate, recurrencePattern))
						{
							try
							{
								// GetOccurrence needs the exact start date and time of an
								// occurrence. Candidates that miss, such as the non-matching
								// weekdays produced by the one-day weekly step, throw and fall
								// into the empty catch.
								AppointmentItem outlookOccuranceTermin = recurrencePattern.GetOccurrence(currentDate);
								//Fortschritt zurückgeben
								curPos++;
								// The total grows with each found occurrence, so progress stays at
								// or below 100 percent. For example, a calendar of 10 items whose
								// first is a series with 4 occurrences moves from 1/10 through
								// 5/14.
								count++;
								ReportProgress("Termin", curPos, count);

								// The first occurrence is passed as 0 and later occurrences are
								// numbered 1, 2, and so on.
								ImportTermin(outlookOccuranceTermin, data, recurrenceCount);

								// Only incremented after a successful import, so failed candidates
								// leave no gaps in the numbering of regular occurrences.
								recurrenceCount++;
							}
							catch (System.Exception)
							{
								//Wenn ein Termin nicht gefunden wurde, dann ist dieser Tag ausgenommen. Exception ignorieren.
							}
						}

						//Ausnahmen behandeln
						foreach (Microsoft.Office.Interop.Outlook.Exception ausnahme in recurrencePattern.Exceptions)
						{
							// Deleted exceptions have no appointment and are skipped. A modified
							// exception is imported as its own Termin from
							// ausnahme.AppointmentItem.
							if (!ausnahme.Deleted)
							{
								AppointmentItem outlookAusnahmeTermin = ausnahme.AppointmentItem;
								// The counter is incremented before the call, so after n regular
								// occurrences numbered 0 to n-1 the first exception gets n+1. For
								// example, 3 occurrences use 0, 1 and 2, and the first exception
								// gets 4.
								recurrenceCount++;
								//Fortschritt zurückgeben
								curPos++;
								count++;
								ReportProgress("Termin", curPos, count);

								ImportTermin(outlookAusnahmeTermin, data, recurrenceCount);
							}
						}
					}
					else
					{
						//Terminelement erstellen
						ImportTermin(outlookTermin, data, -1);
					}
				}
			}
			catch (System.Exception e)
			{
				// Any failure, including one in ImportTermin, ends the appointment pass. Termine
				// added before it stay in the list.
				__logger.Error("Error reading outlook appointments", e);
				ErrorState |= CalendarSyncResultState.OUTLOOK_READ_APPOINTMENT_ERROR;
			}

			__logger.Debug("...Importvorgang der Termine abgeschlossen.");

		}

		#region Neue Termine aus Outlook lesen
		/// <summary>
		/// Bestimmt das nächste Datum einer wiederkehrenden Terminserie entsprechend dem Wiederholungsmuster
		/// </summary>
		/// <param name="date">Start-Datum des letzten Termins</param>
		/// <param name="recurrencePattern">Wiederholungsmuster der Terminserie</param>
		/// <returns>Datum des nächster Termins</returns>
		private static DateTime GetNextOccuranceDate(DateTime date, RecurrencePattern recurrencePattern)
		{
			// Intervals of 0 or 1 both become 1, so each step moves the date forward and the
			// caller's loop always ends.
			int interval = 1;
			if (recurrencePattern.Interval > 1)
				interval = recurrencePattern.Interval;

			// Only the pattern type and interval are used. Day-of-week and day-of-month rules are
			// left to GetOccurrence in the caller.
			switch (recurrencePattern.RecurrenceType)
			{
				case OlRecurrenceType.olRecursDaily:
					return (date.AddDays(interval));
				case OlRecurrenceType.olRecursMonthly:
					// AddMonths clamps to the last day of a shorter month. For example, stepping
					// one month from the 31st lands on the 30th or the 28th/29th, and the
					// following steps continue from that day.
					return (date.AddMonths(interval));
				// A weekly series is stepped one day at a time, since it can recur on several
				// weekdays. Candidate dates that are not real occurrences are filtered out by the
				// GetOccurrence exception in the caller.
				case OlRecurrenceType.olRecursWeekly:
					return (date.AddDays(1));
				case OlRecurrenceType.olRecursYearly:
					return (date.AddYears(interval));
				// Any other pattern type is stepped one day at a time. The caller relies on
				// GetOccurrence to drop the candidates that are not occurrences.
				default:
					return (date.AddDays(1)); //Fallback
			}
		}

		/// <summary>
		/// Builds a planner Termin from one Outlook appointment or occurrence, then either adds it
		/// as new (subject to the import options) or, if a matching Termin exists and ImportSync is
		/// on, hands the existing one to SyncImportTermin.
		/// </summary>
		private void ImportTermin(AppointmentItem outlookTermin, OutlookSyncData data, int recurrenceNumber)
		{
			Termin t = new Termin();
			// Appointments without a start or end date stop here, before any ID is recorded or any
			// list is touched.
			if (!SetTerminValues(t, outlookTermin, recurrenceNumber, data.ExecImportRules))
				return;

			__logger.Debug("Prüfen ob Termin im Zeitplaner existiert: " + t.ToString());

			//Prüfen ob Termin im Zeitplaner existiert
			Termin ot = DataContainer.Instance.Termine.Find(delegate(Termin searchItem)
			{
				// Match by Equals, by the same non-empty OID, or by the same start and name. Find
				// returns the first match, so two planner Termine with equal start and name both
				// resolve to the earlier one.
				if (searchItem.Equals(t) || 
				   (searchItem.OID == t.OID && !String.IsNullOrEmpty(t.OID)) ||
				   (searchItem.Start == t.Start && searchItem.Name == t.Name)
				   ) 
					return true; 
				return false;
			});
			//Neuer Termin
			if (ot == null)
			{
				// The ID is recorded before the import options are checked, so a Termin that is
				// filtered out below is still recorded.
				SaveTerminId(t.ID);
				__logger.Debug("Termin existiert nicht");

				//Prüfen ob Terminimport aktiv ist - siehe Optionen
				if ((data.ImportTermine) &&
					((data.IgnoreList == null) || !data.IgnoreList.Contains(t.Name)))
				{
					// The IgnoreList check above compares the exact subject: a name on the list is
					// never imported, while a null list ignores nothing.
					__logger.Debug("Prüfen, ob Termin im vorgegebenen Zeitrahmen liegt");
					// Both window bounds are inclusive and are tested against the Outlook start.
					// All-day appointments pass only when ImportAllDayTermine is set, even if
					// ImportAllTermine is on.
					if (((data.ImportAllTermine) ||
						(outlookTermin.Start >= data.ImportTerminStart &&
						outlookTermin.Start <= data.ImportTerminEnd))
						&& ((data.ImportAllDayTermine) || (!outlookTermin.AllDayEvent)))
					{
						DataContainer.Instance.Termine.Add(t);
						__logger.Debug("Termin wurde zur Terminliste hinzugefügt.");
					}
					else
					{
						__logger.Debug("Termin liegt nicht im Zeitrahmen");
					}
				}
				else
				{
					__logger.Debug("Termin wird nicht importiert");
				}
			}
			else
			{
				// An existing Termin is only ever updated, never added again. Whether it actually
				// changes depends on the timestamp test in SyncImportTermin.
				__logger.Debug("Termin existiert");
				//Existierender Termin
				//Prüfen ob Outlook Termin neuer ist als der im Zeitplaner
				if (data.ImportSync)
				{
					__logger.Debug("Vorhandener Termin wird aktualisiert");
					SyncImportTermin(ot, outlookTermin);
				}
				else
				{
					__logger.Debug("Vorhandener Termin wird nicht aktualisiert");
				}
			}
		}

		#endregion

		#region Neue Aufgaben aus Outlook lesen

		private void ImportAufgabenFromOutlook(OutlookSyncData data)
		{
			__logger.Debug("Aufgaben aus Outlook importieren...");

			try
			{
				//Aufgaben durchgehen
				int count = oTasks.Items.Count;
				int curPos = 0;
				foreach (TaskItem outlookTask in oTasks.Items)
				{
					curPos++;
					ReportProgress("Aufgabe", curPos, count);
					__logger.Debug("Outlook Aufgabe prüfen: " + outlookTask.ToString());
					//Aufgaben-/Todoelement erstellen
					Aufgabe a = new Aufgabe();
					// Both objects are created for every task, but only one is filled, depending
					// on isTodo. The one left empty is only used for its default ID below.
					ToDo t = new ToDo();
					Aufgabe oa = null;
					ToDo ot = null;
					// See CheckTaskIsTodo: a task with one of its two dates set still counts as an
					// Aufgabe.
					bool isTodo = CheckTaskIsTodo(outlookTask);
					if (!isTodo)
					{
						SetAufgabenValues(a, outlookTask);
						__logger.Debug("Prüfen, ob Aufgabe im Zeitplaner existiert: " + a.ToString());
						// An Aufgabe matches on Equals or on the same start and name.
						oa = DataContainer.Instance.Aufgaben.Find(delegate(Aufgabe searchItem)
						{
							if (searchItem.Equals(a) ||
							   (searchItem.Start == a.Start && searchItem.Name == a.Name))
								return true;
							return false;
						});
					}
					else
					{
						SetTodoValues(t, outlookTask);
						__logger.Debug("Prüfen, ob Todo im Zeitplaner existiert: " + t.ToString());
						ot = DataContainer.Instance.ToDos.Find(delegate(ToDo searchItem)
						{
							if (searchItem.Equals(t) ||
							   (searchItem.Name == t.Name))
								return true;
							return false;
						});
					}

					//Neue Aufgabe
					if (oa == null && ot == null)
					{
						// Both oa and ot are null here, so the task is new in whichever list it
						// belongs to.
						SaveAufgabenId(a.ID);
						__logger.Debug("Aufgabe existiert nicht");

						//Prüfen ob Aufgabenimport aktiv ist - siehe Optionen
						if (data.ImportAufgaben)
						{
							__logger.Debug("Prüfen, ob Aufgabe im vorgegebenen Zeitrahmen liegt");
							if (!isTodo)
							{
								if (data.ImportAllAufgaben ||
									(outlookTask.StartDate >= data.ImportAufgabenStart &&
									outlookTask.StartDate <= data.ImportAufgabenEnd))
								{
									DataContainer.Instance.Aufgaben.Add(a);
									__logger.Debug("Aufgabe wurde zur Aufgabenliste hinzugefügt.");
								}
								else
								{
									__logger.Debug("Aufgabe liegt nicht im Zeitrahmen");
								}
							}
							else
							{
								DataContainer.Instance.ToDos.Add(t);
								__logger.Debug("Aufgabe wurde zur Todoliste hinzugefügt.");
							}
						}
						else
						{
							__logger.Debug("Aufgabe wird nicht importiert");
						}
					}
					else
					{
						//Existierende Aufgabe
						//Prüfen ob Outlook Aufgabe neuer ist als die im Zeitplaner
						__logger.Debug("Aufgabe existiert");
						// Exactly one of oa and ot is non-null here, and isTodo tells which one.
						if (data.ImportSync)
						{
							if (!isTodo)
							{
								__logger.Debug("Vorhandene Aufgabe wird aktualisiert");
								SyncImportAufgabe(oa, outlookTask);
							}
							else
							{
								__logger.Debug("Vorhandener Todo wird aktualisiert");
								SyncImportTodo(ot, outlookTask);
							}
						}
						else
						{
							__logger.Debug("Vorhandene Aufgabe wird nicht aktualisiert");
						}
					}
				}
			}
			catch (System.Exception e)
			{
				__logger.Error("Error reading outlook tasks", e);
				ErrorState |= CalendarSyncResultState.OUTLOOK_READ_TASK_ERROR;
			}

			__logger.Debug("...Importvorgang der Aufgaben abgeschlossen");
		}

		#endregion

		#region Neue Notizen aus Outlook lesen

		/// <summary>
		/// Imports every Outlook note as a planner Notiz, or updates a matching one when ImportSync
		/// is on.
		/// </summary>
		private void ImportNotizenFromOutlook(OutlookSyncData data)
		{
			__logger.Debug("Notizen aus Outlook importieren...");
			try
			{
				//Notizen durchgehen
				int count = oNotes.Items.Count;
				int curPos = 0;
				foreach (NoteItem outlookNote in oNotes.Items)
				{
					curPos++;
					ReportProgress("Notiz", curPos, count);
					__logger.Debug("Outlook Notiz prüfen: " + outlookNote.ToString());
					//Notizelement erstellen
					Notiz n = new Notiz();
					SetNotizValues(n, outlookNote);

					__logger.Debug("Prüfen, ob Notiz im Zeitplaner existiert: " + n.ToString());
					// Notes are matched on Equals or on identical body text. Two notes with the
					// same text therefore resolve to the same Notiz.
					Notiz on = DataContainer.Instance.Notizen.Find(delegate(Notiz searchItem)
					{
						if (searchItem.Equals(n) ||
							(searchItem.Details == n.Details))
							return true;
						return false;
					});

					//Neue Notiz
					if (on == null)
					{
						// As with appointments, the ID is recorded even when ImportNotes is off.
						SaveNotizId(n.ID);
						__logger.Debug("Notiz existiert nicht");

						//Prüfen ob Notizimport aktiv ist - siehe Optionen
						if (data.ImportNotes)
						{
							DataContainer.Instance.Notizen.Add(n);
							__logger.Debug("Notiz wurde zur Notizliste hinzugefügt.");
						}
						else
						{
							__logger.Debug("Notiz wird nicht importiert");
						}
					}
					else
					{
						//Existierende Notiz
						//Prüfen ob Outlook Notiz neuer ist als die im Zeitplaner
						__logger.Debug("Notiz existiert");
						if (data.ImportSync)
						{
							__logger.Debug("Vorhandene Notiz wird aktualisiert");
							SyncImportNotiz(on, outlookNote);
						}
						else
						{
							__logger.Debug("Vorhandene Notiz wird nicht aktualisiert");
						}
					}
				}
			}
			catch (System.Exception e)
			{
				__logger.Error("Error reading outlook notes", e);
				ErrorState |= CalendarSyncResultState.OUTLOOK_READ_NOTE_ERROR;
			}

			__logger.Debug("...Importvorgang der Notizen abgeschlossen.");
		}
		#endregion

		#region Contact einlesen
		/// <summary>
		/// Imports Outlook contacts as planner Persons. New persons are also put into the address
		/// group passed in the options.
		/// </summary>
		private void ImportContactsFromOutlook(OutlookSyncData data)
		{

			__logger.Debug("Kontakte aus Outlook importieren...");
			try
			{
				//Contacts durchgehen
				int count = oContacts.Items.Count;
				int curPos = 0;
				foreach (object outlookItem in oContacts.Items)
				{
					curPos++;
					ReportProgress("Kontakt", curPos, count);
					// The contacts folder can hold items other than ContactItem. Those are skipped
					// with "as" instead of a cast, though they still count towards the progress
					// total.
					ContactItem outlookContact = outlookItem as ContactItem;
					if (outlookContact == null)
						continue;
					__logger.Debug("Kontakt prüfen: " + outlookContact.ToString());				
					//Personenelement erstellen
					Person p = new Person();
					// ImportContacts doubles as setAllValues. With it off, only names, dates, ID
					// and notes are copied, which is still enough to match against existing
					// persons.
					SetPersonValues(p, outlookContact, data.ImportContacts);

					__logger.Debug("Prüfen, ob Kontakt als Person existiert: " + p.ToString());
					// Matched on Equals or on an exact first and last name pair. Two different
					// people with the same names resolve to the first one found.
					Person op = DataContainer.Instance.Persons.Find(delegate(Zeitplaner.Business.Adressen.Person searchItem)
					{
						if (searchItem.Equals(p) ||
							(searchItem.LastName == p.LastName && searchItem.FirstName == p.FirstName))
							return true;
						return false;
					});
					//Neue Person
					if (op == null)
					{
						SaveKontaktId(p.ID);
						__logger.Debug("Person existiert nicht");

						//Prüfen ob Kontaktimport aktiv ist - siehe Optionen
						if (data.ImportContacts)
						{
							DataContainer.Instance.Persons.Add(p);
							// A new person goes into both the global Persons list and the group
							// from the options, so data.AddressGroup must be set whenever
							// ImportContacts is on.
							data.AddressGroup.Items.Add(p);
							__logger.Debug("Person wurde der Personenliste hinzugefügt.");
						}
						else
						{
							__logger.Debug("Person wird nicht importiert");
						}
					}
					else
					{
						__logger.Debug("Person existiert");
						//Existierende Person
						//Prüfen ob Outlook Kontakt neuer ist als im Zeitplaner
						if (data.ImportSync)
						{
							__logger.Debug("Vorhandene Person wird aktualisiert");
							// SyncImportContact always passes setAllValues true, so updates copy
							// the full data even though the import above depended on
							// ImportContacts.
							SyncImportContact(op, outlookContact);
						}
						else
						{
							__logger.Debug("Vorhandene Person wird nicht aktualisiert");
						}
					}
				}
			}
			catch (System.Exception e)
			{
				__logger.Error("Error reading outlook contacts", e);
				ErrorState |= CalendarSyncResultState.OUTLOOK_READ_CONTACT_ERROR;
			}
			__logger.Debug("...Importvorgang der Kontakte abgeschlossen.");
		}
		#endregion

		#endregion

		#region Export
		/// <summary>
		/// Exportiert die Termine nach Outlook
		/// </summary>
		/// <param name="data">Synchronisationsoptionen</param>
		private void ExportTermineToOutlook(OutlookSyncData data)
		{
			// Writes planner Termine to Outlook. Each is skipped if it is an expanded occurrence,
			// was just imported, is outside the export window, or is an all-day Termin when those
			// are excluded. The rest are created in Outlook or synced with their match there.
			__logger.Debug("Exportieren der Termine nach Outlook...");
			try
			{
				//Einträge durchgehen
				int count = DataContainer.Instance.Termine.Count;
				// count is fixed before the loop, and the loop does not change
				// DataContainer.Instance.Termine, so the total stays valid.
				int curPos = 0;
				foreach (Termin termin in DataContainer.Instance.Termine)
				{
					curPos++;
					ReportProgress("Termin", curPos, count);
					__logger.Debug("Termin prüfen: " + termin.ToString());
					// Items whose ID or OID ends in a recurrence marker came from an expanded
					// series and are never written back. Writing them back would create one single
					// Outlook appointment per occurrence. A Termin made in the planner (or read
					// from a file without OID) has no OID, which counts as empty.
					if (termin.ID.EndsWith(OutlookRecurrenceIdEnding) ||
						termin.ID.EndsWith(NewOutlookRecurrenceIdEnding) ||
						(termin.OID ?? "").EndsWith(OutlookRecurrenceIdEnding) ||
						(termin.OID ?? "").EndsWith(NewOutlookRecurrenceIdEnding)
					)
					{
						//Wiederholte Termine werden nicht aktualisiert
					}
					else if (!TerminIds.Contains(termin.ID))
					{
						//Zeitraum prüfen
						__logger.Debug("Zeitrahmen prüfen");
						// && binds tighter than ||, so this reads as ExportAllTermine or (start
						// within both inclusive bounds). The all-day test is applied in either
						// case.
						if (((data.ExportAllTermine) ||
							(termin.Start >= data.ExportTerminStart) &&
							(termin.Start <= data.ExportTerminEnd))
							&& ((data.ExportAllDayTermine) || (!termin.GanzTaegig)))
						{
							//Termin in Outlook suchen
							__logger.Debug("Termin in Outlook suchen");
							// This is a linear scan of the whole calendar for each exported
							// Termin, so the cost grows with both list sizes.
							AppointmentItem outlookTermin = FindOutlookTermin(termin);
							//neuer Termin
							if (outlookTermin == null)
							{
								//Termin neu anlegen
								__logger.Debug("Termin existiert nicht");
								// CreateItem only builds the item in memory.
								// SetOutlookTerminValues calls Save, which stores it in the
								// default calendar.
								outlookTermin = (AppointmentItem)oApp.CreateItem(OlItemType.olAppointmentItem);
								SetOutlookTerminValues(outlookTermin, termin);
								__logger.Debug("Termin wurde in Outlook erstellt");
							}
							else
							{
								__logger.Debug("Termin existiert und wird aktualisiert");
								// An existing Outlook appointment is overwritten only when the
								// planner copy is strictly newer.
								SyncExportTermin(termin, outlookTermin);
							}
						}
						else
						{
							__logger.Debug("Termin liegt nicht im Zeitrahmen.");
						}
					}
					else
					{
						__logger.Debug("Termin wird nicht exportiert, weil zuvor importiert");
					}
				}
			}
			catch (System.Exception e)
			{
				__logger.Error("Error creating outlook appointments", e);
				ErrorState |= CalendarSyncResultState.OUTLOOK_WRITE_APPOINTMENT_ERROR;
			}

			__logger.Debug("...Exportieren der Termine abgeschlossen.");
		}

		/// <summary>
		/// Exportiert die Aufgaben nach Outlook
		/// </summary>
		/// <param name="data">Synchronisationsoptionen</param>
		private void ExportAufgabenToOutlook(OutlookSyncData data)
		{
			// Same flow as the appointment export, except that there are no recurrence or all-day
			// filters and the window is tested against Aufgabe.Start.
			__logger.Debug("Exportieren der Termine nach Outlook...");
			try
			{
				//Einträge durchgehen
				int count = DataContainer.Instance.Aufgaben.Count;
				int curPos = 0;
				foreach(Aufgabe aufgabe in DataContainer.Instance.Aufgaben)
				{
					curPos++;
					ReportProgress("Aufgabe", curPos, count);
					__logger.Debug("Aufgabe prüfen: " + aufgabe.ToString());
					//Nur exportieren, wenn Eintrag nicht zuvor importiert wurde
					if (!AufgabenIds.Contains(aufgabe.ID))
					{
						//Zeitraum prüfen
						__logger.Debug("Zeitrahmen prüfen");
						// Both bounds are inclusive. Aufgaben with a missing start carry
						// DateTime.MinValue and therefore only pass when ExportAllAufgaben is set.
						if (data.ExportAllAufgaben ||
							(aufgabe.Start >= data.ExportAufgabenStart &&
							aufgabe.Start <= data.ExportAufgabenEnd))
						{
							//Aufgabe in Outlook suchen
							__logger.Debug("Aufgabe in Outlook suchen");
							// The Aufgabe overload matches by EntryID or by subject and start
							// date.
							TaskItem outlookTask = FindOutlookTask(aufgabe);
							//neue Aufgabe
							if (outlookTask == null)
							{
								// A new Outlook task is created and saved with the planner values.
								__logger.Debug("Aufgabe existiert nicht");
								//Aufgabe neu anlegen
								outlookTask = (TaskItem)oApp.CreateItem(OlItemType.olTaskItem);
								SetOutlookAufgabenValues(outlookTask, aufgabe);
								__logger.Debug("Aufgabe wurde in Outlook erstellt");
							}
							else
							{
								__logger.Debug("Aufgabe existiert und wird aktualisiert");
								SyncExportTask(aufgabe, outlookTask);
							}
						}
						else
						{
							__logger.Debug("Aufgabe liegt nicht im Zeitrahmen");
						}
					}
					else
					{
						__logger.Debug("Aufgabe wird nicht exportiert, da zuvor importiert");
					}
				}
			}
			catch (System.Exception e)
			{
				__logger.Error("Error creating outlook tasks", e);
				ErrorState |= CalendarSyncResultState.OUTLOOK_WRITE_TASK_ERROR;
			}

			__logger.Debug("...Exportieren der Aufgaben abgeschlossen.");
		}

		/// <summary>
		/// Exportiert die Todos als Aufgaben nach Outlook
		/// </summary>
		private void ExportTodosToOutlook()
		{
			__logger.Debug("Todos als Aufgaben nach Outlook exportieren...");
			try
			{
				//Einträge durchgehen
				int count = DataContainer.Instance.ToDos.Count;
				int curPos = 0;
				foreach (ToDo todo in DataContainer.Instance.ToDos)
				{
					curPos++;
					ReportProgress("Todo", curPos, count);
					__logger.Debug("Todo prüfen: " + todo.ToString());
					//Nur exportieren, wenn Eintrag nicht zuvor importiert wurde
					if (!AufgabenIds.Contains(todo.ID))
					{
						//Todo in Outlook suchen
						__logger.Debug("Todo in Outlook Aufgaben suchen");
						TaskItem outlookTask = FindOutlookTask(todo);
						//neues ToDO
						if (outlookTask == null)
						{
							__logger.Debug("Todo existiert nicht");
							//Todo neu anlegen
							outlookTask = (TaskItem)oApp.CreateItem(OlItemType.olTaskItem);
							SetOutlookAufgabenValues(outlookTask, todo);
							__logger.Debug("Todo wurde in Outlook erstellt");
						}
						else
						{
							__logger.Debug("Todo existiert und wird aktualisiert");
							SyncExportTask(todo, outlookTask);
						}
					}
					else
					{
						__logger.Debug("Todo wird nicht exportiert, da zuvor importiert");
					}
				}
			}
			catch (System.Exception e)
			{
				__logger.Error("Error creating outlook tasks", e);
				ErrorState |= CalendarSyncResultState.OUTLOOK_WRITE_TASK_ERROR;
			}

			__logger.Debug("...Exportieren der Todos abgeschlossen.");
		}

		/// <summary>
		/// Exportiert die Notizen nach Outlook
		/// </summary>
		private void ExportNotesToOutlook()
		{
			// Writes planner notes to Outlook, skipping any whose ID is in NoteIds.
			__logger.Debug("Exportieren der Notizen nach Outlook...");
			try
			{
				//Einträge durchgehen
				int count = DataContainer.Instance.Notizen.Count;
				int curPos = 0;
				foreach (Notiz notiz in DataContainer.Instance.Notizen)
				{
					curPos++;
					ReportProgress("Notiz", curPos, count);
					__logger.Debug("Notiz prüfen: " + notiz.ToString());
					//Nur exportieren, wenn Eintrag nicht zuvor importiert wurde
					if (!NoteIds.Contains(notiz.ID))
					{
						//Notiz in Outlook suchen
						__logger.Debug("Notiz in Outlook suchen");
						// Matched by EntryID or identical body, the same rule the note import
						// uses.
						NoteItem outlookNote = FindOutlookNote(notiz);
						//neue Notiz
						if (outlookNote == null)
						{
							__logger.Debug("Notiz existiert nicht");
							//Notiz neu anlegen
							outlookNote = (NoteItem)oApp.CreateItem(OlItemType.olNoteItem);
							SetOutlookNotizValues(outlookNote, notiz);
							__logger.Debug("Notiz wurde in Outlook erstellt");
						}
						else
						{
							__logger.Debug("Notiz existiert und wird aktualisiert");
							SyncExportNote(notiz, outlookNote);
						}
					}
					else
					{
						__logger.Debug("Notiz wird nicht exportiert, da zuvor importiert.");
					}
				}
			}
			catch (System.Exception e)
			{
				__logger.Error("Error creating outlook notes", e);
				ErrorState |= CalendarSyncResultState.OUTLOOK_WRITE_NOTE_ERROR;
			}

			__logger.Debug("...Exportieren der Notizen abgeschlossen.");
		}
		/// <summary>
		/// Exportiert die Personen nach Outlook
		/// </summary>
		private void ExportContactsToOutlook()
		{
			// Writes planner persons to Outlook contacts, skipping any whose ID is in ContactIds.
			__logger.Debug("Exportieren der Kontakte nach Outlook...");
			try
			{
				//Einträge durchgehen
				int count = DataContainer.Instance.Persons.Count;
				int curPos = 0;
				foreach (Person p in DataContainer.Instance.Persons)
				{
					curPos++;
					ReportProgress("Person", curPos, count);
					__logger.Debug("Person prüfen: " + p.ToString());
					//Nur exportieren, wenn Kontakt nicht zuvor importiert wurde
					if (!ContactIds.Contains(p.ID))
					{
						//Person in Outlook suchen
						__logger.Debug("Person in Outlook suchen");
						// Matched by EntryID or an exact first and last name pair. Non-contact
						// items in the folder are passed over.
						ContactItem contact = FindOutlookContact(p);

						//neue Person
						if (contact == null)
						{
							__logger.Debug("Kontakt existiert nicht");
							//Person neu anlegen
							contact = (ContactItem)oApp.CreateItem(OlItemType.olContactItem);
							SetOutlookContactValues(contact, p);
							__logger.Debug("Kontakt in Outlook erstellt");
						}
						else
						{
							__logger.Debug("Kontakt existiert und wird aktualisiert");
							SyncExportContact(p, contact);
						}
					}
					else
					{
						__logger.Debug("Person wird nicht exportiert, da zuvor importiert");
					}
				}
			}
			catch (System.Exception e)
			{
				__logger.Error("Error creating outlook contacts", e);
				ErrorState |= CalendarSyncResultState.OUTLOOK_WRITE_CONTACT_ERROR;
			}

			__logger.Debug("...Exportieren der Personen abgeschlossen.");
		}

		#endregion

		#region Outlook importierte/vorhandene Items ggf. mit Zeitplaner synchronisieren
		#region Termine
		/// <summary>
		/// Prüft ob bereits importierter Outlook Termin neuer ist,
		/// als der Zeitplaner Termin.
		/// Wenn Outlook Termin neuer ist, so wird dieser mit dem vorhandenen Zeitplaner Termin synchronisiert.
		/// </summary>
		/// <param name="t">Zeitplaner Termin zu aktualisieren</param>
		/// <param name="outlookTermin">Outlook Termin zur Aktualisierung des Zeitplaners</param>
		private void SyncImportTermin(Termin t, AppointmentItem outlookTermin)
		{
			//Aktuellste Version aktualisieren
			if (t.LastModified < outlookTermin.LastModificationTime)
			{
				// Reached only when the Outlook side is strictly newer. Equal timestamps leave the
				// Termin unchanged.
				__logger.Debug("Termin im Zeitplaner wird mit Daten aus Outlook aktualisiert");
				// Updates reuse -1 for the recurrence number and skip the import rules. A series
				// occurrence keeps its existing OID, so its recurrence marker stays.
				string oid = t.OID;
				// The return value is ignored. If the Outlook appointment has lost its start or
				// end, SetTerminValues returns before changing any field.
				SetTerminValues(t, outlookTermin, -1 , false);
				// SetTerminValues just replaced the OID with the bare EntryID. Restoring the saved
				// OID keeps the per-occurrence marker, which the export filter and the OID match
				// in ImportTermin depend on.
				if (outlookTermin.IsRecurring && !String.IsNullOrEmpty(oid))
					t.OID = oid;
				// Recording the ID again keeps an updated Termin out of the export pass as well.
				SaveTerminId(t.ID); //sicherheitshalber
			}
			else
			{
				__logger.Debug("Termin wird nicht aktualisiert, da die Änderungen im Zeitplaner neuer sind als in Outlook.");
			}
		}
		#endregion

		#region Aufgaben
		/// <summary>
		/// The import-side sync methods overwrite the planner item only when its LastModified is
		/// strictly older than Outlook's LastModificationTime. Afterwards the planner item carries
		/// Outlook's timestamp, so the two sides compare equal.
		/// </summary>
		private void SyncImportAufgabe(Aufgabe a, TaskItem task)
		{
			//Aktuellste Version aktualisieren
			if (a.LastModified < task.LastModificationTime)
			{
				__logger.Debug("Aufgabe im Zeitplaner wird mit Daten aus Outlook aktualisiert");
				SetAufgabenValues(a, task);
				SaveAufgabenId(a.ID); //sicherheitshalber
			}
			else
			{
				__logger.Debug("Aufgabe wird nicht aktualisiert, da die Änderungen im Zeitplaner neuer sind als in Outlook.");
			}
		}

		private void SyncImportTodo(ToDo a, TaskItem task)
		{
			//Aktuellste Version aktualisieren
			if (a.LastModified < task.LastModificationTime)
			{
				__logger.Debug("Aufgabe im Zeitplaner wird mit Daten aus Outlook aktualisiert");
				SetTodoValues(a, task);
				SaveAufgabenId(a.ID);
			}
			else
			{
				__logger.Debug("Aufgabe wird nicht aktualisiert, da die Änderungen im Zeitplaner neuer sind als in Outlook.");
			}
		}
		#endregion

		#region Notizen
		/// <summary>
		/// The overwrite replaces text, size, position and ID but keeps an existing category if the
		/// Outlook note has none.
		/// </summary>
		private void SyncImportNotiz(Notiz n, NoteItem note)
		{
			//Aktuellste Version aktualisieren
			if (n.LastModified < note.LastModificationTime)
			{
				__logger.Debug("Notiz im Zeitplaner wird mit Daten aus Outlook aktualisiert");
				SetNotizValues(n, note);
				SaveNotizId(n.ID); //sicherheitshalber
			}
			else
			{
				__logger.Debug("Notiz wird nicht aktualisiert, da die Änderungen im Zeitplaner neuer sind als in Outlook");
			}
		}
		#endregion

		#region Person
		/// <summary>
		/// Aktualisiert eine Person
		/// </summary>
		/// <param name="p">Personenelement</param>
		private void SyncImportContact(Person p, ContactItem contact)
		{
			//Aktuellste Version aktualisieren
			if (p.LastModified < contact.LastModificationTime)
			{
				// Only reached when the Outlook contact is strictly newer than the person.
				__logger.Debug("Person im Zeitplaner wird mit Kontaktdaten aus Outlook aktualisiert");
				// setAllValues true adds emails, phones and addresses to the existing lists
				// without clearing them first; an entry the person already has is not added again.
				SetPersonValues(p, contact, true);
				SaveKontaktId(p.ID);//sicherheitshalber
			}
			else
			{
				__logger.Debug("Person wird nicht aktualisiert, da die Änderungen im Zeitplaner neuer sind als in Outlook");
			}
		}
		#endregion

		#endregion

		#region Exportierte Outlook Items ggf. mit Zeitplaner Items synchronisieren

		#region Terme
		/// <summary>
		/// The export-side sync methods are the mirror image of the import side: Outlook is
		/// overwritten only when its LastModificationTime is strictly older than the planner's
		/// LastModified. Equal times change nothing on either side.
		/// </summary>
		private static void SyncExportTermin(Termin t, AppointmentItem outlookTermin)
		{
			//Aktuellste Version aktualisieren
			if (outlookTermin.LastModificationTime < t.LastModified)
			{
				__logger.Debug("Termin in Outlook wird mit Termindaten aus dem Zeitplaner aktualisiert");
				SetOutlookTerminValues(outlookTermin, t);
			}
			else
			{
				__logger.Debug("Termin wird nicht aktualisiert, da die Änderungen in Outlook neuer sind als im Zeitplaner.");
			}
		}
		#endregion

		#region Aufgabetn
		/// <summary>
		/// Shares the rule above. The Outlook task gets the full set of Aufgabe fields including
		/// dates and reminder.
		/// </summary>
		private static void SyncExportTask(Aufgabe a, TaskItem task)
		{
			//Aktuellste Version aktualisieren
			if (task.LastModificationTime < a.LastModified)
			{
				__logger.Debug("Aufgabe in Outlook wird mit Aufgabendaten aus dem Zeitplaner aktualisiert");
				SetOutlookAufgabenValues(task, a);
			}
			else
			{
				__logger.Debug("Aufgabe wird nicht aktualisiert, da die Änderungen in Outlook neuer sind als im Zeitplaner.");
			}
		}

		private static void SyncExportTask(ToDo t, TaskItem task)
		{
			//Aktuellste Version aktualisieren
			if (task.LastModificationTime < t.LastModified)
			{
				__logger.Debug("Aufgabe(Todo) in Outlook wird mit Tododaten aus dem Zeitplaner aktualisiert");
				SetOutlookAufgabenValues(task, t);
			}
			else
			{
				__logger.Debug("Aufgabe(Todo) wird nicht aktualisiert, da die Änderungen in Outlook neuer sind als im Zeitplaner.");
			}
		}
		#endregion

		#region Notizen
		/// <summary>
		/// Text, position, size and category of the Outlook note are overwritten when the planner
		/// note is newer.
		/// </summary>
		private static void SyncExportNote(Notiz n, NoteItem note)
		{
			//Aktuellste Version aktualisieren
			if (note.LastModificationTime < n.LastModified)
			{
				__logger.Debug("Notiz in Outlook wird mit Notizdaten aus dem Zeitplaner aktualisiert");
				SetOutlookNotizValues(note, n);
			}
			else
			{
				__logger.Debug("Notiz wird nicht aktualisiert, da die Änderungen in Outlook neuer sind als im Zeitplaner.");
			}
		}
		#endregion

		#region Person
		/// <summary>
		/// Aktualisiert einen Kontakt
		/// </summary>
		/// <param name="p">Personenelement</param>
		private static void SyncExportContact(Person p, ContactItem contact)
		{
			//Aktuellste Version aktualisieren
			if (contact.LastModificationTime < p.LastModified)
			{
				// Only the fields written by SetOutlookContactValues change. Emails, phones and
				// addresses in Outlook are left untouched.
				__logger.Debug("Kontakt in Outlook wird mit Personendaten aus dem Zeitplaner aktualisiert");
				SetOutlookContactValues(contact, p);
			}
			else
			{
				__logger.Debug("Kontakt wird nicht aktualisiert, da die Änderungen in Outlook neuer sind als im Zeitplaner.");
			}
		}

		#endregion

		#endregion

		#region Set Outlook Item Values from Zeitplaner Item
		#region Termin
		/// <summary>
		/// Kopiert einen Outlook Termin in den Zeitplaner Termin
		/// </summary>
		/// <param name="t">Zielobjekt</param>
		/// <param name="outlookTermin">Quellobjekt</param>
		private static bool SetTerminValues(Termin t, AppointmentItem outlookTermin, int recurrenceNumber, bool execImportRules)
		{
			// Returns false and fills nothing when start or end is empty. Otherwise it copies
			// every mapped field, derives priority, alarm and status, and optionally applies the
			// first matching import rule.
			__logger.Debug("Zeitplaner Terminwerte werden mit Daten aus Outlook Termin geändert");
			// Either date being the empty marker is enough to reject the appointment and set the
			// matching error flag.
			if ((outlookTermin.Start == OutlookEmptyDate) || (outlookTermin.End == OutlookEmptyDate))
			{
				__logger.Error("Outlook Termin besitzt kein Start bzw. Enddatum. Dieser Termin wird ignoriert.");
				t = null;
				ErrorState |= CalendarSyncResultState.OUTLOOK_APPOINTMENT_NO_START_OR_END_DATE_ERROR;
				return false;
			}

			t.Start = outlookTermin.Start;
			t.Ende = outlookTermin.End;
			t.Name = outlookTermin.Subject;
			t.Ort = outlookTermin.Location;
			t.GanzTaegig = outlookTermin.AllDayEvent;
			t.Details = outlookTermin.Body;
			// Outlook EntryIDs are stable identifiers for an item, which is why the OID serves as
			// a matching key in ImportTermin and FindOutlookTermin.
			t.OID = outlookTermin.EntryID;

			// Each occurrence shares the series EntryID, so a marker and the running occurrence
			// number are appended to keep the OIDs apart. For example, occurrence 3 gets EntryID +
			// "serie3serie". Number -1 (single items, or an update through SyncImportTermin)
			// keeps the bare EntryID.
			if (recurrenceNumber >= 0)
				t.OID = t.OID + NewOutlookRecurrenceIdEnding + recurrenceNumber + NewOutlookRecurrenceIdEnding;

			// Outlook's modification time is copied as the planner's, so the next run's sync
			// comparisons see both sides as equal until one of them changes.
			t.Created = outlookTermin.CreationTime;
			t.CreatedBy = outlookTermin.Organizer;
			t.LastModified = outlookTermin.LastModificationTime;

			// The Outlook category string is used whole as a single category name. A string
			// listing several categories becomes one category with that full text.
			if (!String.IsNullOrEmpty(outlookTermin.Categories))
				t.Kategorie = DataContainer.Instance.Kategorien.FindKategorieByNameOrCreateNew(outlookTermin.Categories);

			// Outlook has three importance levels. They map to HOCH, MITTEL and GERING, so HOECHST
			// and NIEDRIGST never come from Outlook.
			if (outlookTermin.Importance == OlImportance.olImportanceHigh)
				t.Prioritaet = Prioritaet.HOCH;
			else if (outlookTermin.Importance == OlImportance.olImportanceLow)
				t.Prioritaet = Prioritaet.GERING;
			else
				t.Prioritaet = Prioritaet.MITTEL;

			// The planner status is derived from the reminder: with a reminder the Termin is
			// NOT_STARTED, without one it is CANCELED, and SetOutlookTerminValues turns CANCELED
			// back into no reminder.
			if (outlookTermin.ReminderSet)
			{
				t.Alarm = new AlarmAbsolut();
				// A reminder of 0 minutes leaves the alarm inactive. For example, 15 minutes sets
				// a pre-warning and a repeat interval of 0:15:00 each.
				if (outlookTermin.ReminderMinutesBeforeStart > 0)
				{
					t.Alarm.IsActive = true;
					t.Alarm.PreWarningTimeSpan = new TimeSpan(0, outlookTermin.ReminderMinutesBeforeStart, 0);
					t.Alarm.RepeatTimeSpan = t.Alarm.PreWarningTimeSpan;
				}
				if (outlookTermin.ReminderPlaySound)
				{
					if (!String.IsNullOrEmpty(outlookTermin.ReminderSoundFile))
					{
						t.Alarm.MusicFile = DataContainer.Instance.MusikDateien.FindMusicFileOrCreateNew(outlookTermin.ReminderSoundFile);
					}
				}
				t.Status = Status.NOT_STARTED;
			}
			else
			{
				t.Status = Status.CANCELED;
			}
			// The rules run last, so they see and can overwrite every value copied above. Updates
			// through SyncImportTermin pass false and skip them.
			if (execImportRules)
				CheckAndExecuteImportRules(t);
			__logger.Debug("Zeitplaner Termin erfolgreich geändert");
			return true;
		}

		/// <summary>
		/// Rules are tested in list order, and only the first matching rule is applied. Later
		/// matches are ignored.
		/// </summary>
		private static void CheckAndExecuteImportRules(Termin termin)
		{
			foreach (ImportRule rule in DataContainer.Instance.ImportRules)
			{
				if (rule.Matches(termin))
				{
					rule.SetRuleData(termin);
					break;
				}
			}
		}

		/// <summary>
		/// Kopiert einen Zeitplaner-Termin in den Outlook Termin
		/// </summary>
		/// <param name="t">Quellobjekt</param>
		/// <param name="outlookTermin">Zielobjekt</param>
		private static void SetOutlookTerminValues(AppointmentItem outlookTermin, Termin t)
		{
			// Writes the Termin into the appointment and saves it. The same method fills new items
			// and overwrites existing ones.
			__logger.Debug("Outlook Terminwerte werden mit Termindaten aus Zeitplaner Termin geändert");
			outlookTermin.Start = t.Start;
			outlookTermin.End = t.Ende;
			outlookTermin.Subject = t.Name;
			outlookTermin.Location = t.Ort;
			outlookTermin.AllDayEvent = t.GanzTaegig;
			outlookTermin.Body = t.Details;
			//Priorität
			if (t.Prioritaet == Prioritaet.HOECHST || t.Prioritaet == Prioritaet.HOCH)
			{
				// Five planner levels fold into three Outlook levels: HOECHST and HOCH become
				// high, GERING and NIEDRIGST become low, and everything else is normal.
				outlookTermin.Importance = OlImportance.olImportanceHigh;
			}
			else if (t.Prioritaet == Prioritaet.GERING || t.Prioritaet == Prioritaet.NIEDRIGST)
			{
				outlookTermin.Importance = OlImportance.olImportanceLow;
			}
			else
			{
				outlookTermin.Importance = OlImportance.olImportanceNormal;
			}
			//Ein Alarm
			if (t.Alarm != null && t.Alarm.IsActive && t.Status != Status.CANCELED)
			{
				// A reminder is set only for an active alarm on a Termin that is not CANCELED,
				// matching the status rule used on import.
				outlookTermin.ReminderSet = true;
				// The cast truncates to whole minutes. For example, a pre-warning of 90 seconds
				// becomes a 1-minute reminder.
				outlookTermin.ReminderMinutesBeforeStart = (int)t.Alarm.PreWarningTimeSpan.TotalMinutes;
				// Without a music file the sound settings are left as Outlook has them.
				if (t.Alarm.MusicFile != null)
				{

					outlookTermin.ReminderPlaySound = true;
					outlookTermin.ReminderSoundFile = t.Alarm.MusicFile.FileName;
				}

			}
			else
			{
				outlookTermin.ReminderSet = false;
			}

			//Kategorie
			if (t.Kategorie != null)
			{
				// A missing category writes an empty string, which clears any categories the
				// Outlook item had.
				outlookTermin.Categories = t.Kategorie.ToString();
			}
			else
			{
				outlookTermin.Categories = string.Empty;
			}
			// Without Save nothing is stored in Outlook, neither for new items nor for updated
			// ones.
			outlookTermin.Save();
			__logger.Debug("OutlookTermin erfolgreich geändert");
		}
		#endregion

		#region Aufgaben

		/// <summary>
		/// Prüft ob ein OutlookTask als Todo in Zeitplaner gespeichert werden muss
		/// </summary>
		/// <param name="task">Outlook Aufgabe</param>
		/// <returns>True : Aufgabe wird als Todo gespeichert</returns>
		private static bool CheckTaskIsTodo(TaskItem task)
		{
			return ((task.StartDate == OutlookEmptyDate) && (task.DueDate == OutlookEmptyDate));
		}

		/// <summary>
		/// Kopiert eine Outlook Aufgabe in die Zeitplaner Aufgabe
		/// </summary>
		/// <param name="a">Zielobjekt</param>
		/// <param name="task">Quellobjekt</param>
		private static bool SetAufgabenValues(Aufgabe a, TaskItem task)
		{
			// Copies an Outlook task into an Aufgabe. A missing start becomes DateTime.MinValue
			// and a missing due date becomes DateTime.MaxValue, which SetOutlookAufgabenValues
			// turns back into empty dates. Outlook statuses other than complete, in progress and
			// not started leave the planner status unchanged.
			__logger.Debug("Zeitplaner Aufgabenwerte werden mit Daten aus Outlook Aufgabe geändert");
			if ((task.StartDate == OutlookEmptyDate) && (task.DueDate == OutlookEmptyDate))
				return false;

			//Zeitraum
			if (task.StartDate == OutlookEmptyDate)
			{
				// MinValue marks an open start. The export compares only the date part against
				// MinValue.Date.
				a.Start = DateTime.MinValue;
				a.Ende = task.DueDate;
			}
			else if (task.DueDate == OutlookEmptyDate)
			{
				a.Start = task.StartDate;
				a.Ende = DateTime.MaxValue;
			}
			else
			{
				a.Start = task.StartDate;
				a.Ende = task.DueDate;
			}

			//Text
			a.Name = task.Subject;
			a.Details = task.Body;

			//ID
			a.ID = task.EntryID;

			//Dates
			a.Created = task.CreationTime;
			// As for appointments, the copied timestamp makes both sides compare equal on the next
			// sync.
			a.LastModified = task.LastModificationTime;

			//Kategorie
			if (!String.IsNullOrEmpty(task.Categories))
				a.Kategorie = DataContainer.Instance.Kategorien.FindKategorieByNameOrCreateNew(task.Categories);

			//Priorität
			if (task.Importance == OlImportance.olImportanceHigh)
				a.Prioritaet = Prioritaet.HOCH;
			else if (task.Importance == OlImportance.olImportanceLow)
				a.Prioritaet = Prioritaet.GERING;
			else
				a.Prioritaet = Prioritaet.MITTEL;


			if (task.ReminderSet)
			{
				a.Alarm = new AlarmAbsolut();
				// The pre-warning is measured back from the due date. For example, due 17:00 with
				// a reminder at 16:30 gives 30 minutes.
				a.Alarm.PreWarningTimeSpan = task.DueDate - task.ReminderTime;
				if (task.ReminderPlaySound)
				{
					if (!String.IsNullOrEmpty(task.ReminderSoundFile))
					{
						a.Alarm.MusicFile = DataContainer.Instance.MusikDateien.FindMusicFileOrCreateNew(task.ReminderSoundFile);
					}
				}
			}

			//Status
			if (task.Status == OlTaskStatus.olTaskComplete)
				a.Status = Status.CANCELED;
			else if (task.Status == OlTaskStatus.olTaskInProgress)
				a.Status = Status.STARTED;
			else if (task.Status == OlTaskStatus.olTaskNotStarted)
				a.Status = Status.NOT_STARTED;

			__logger.Debug("Zeitplaner Aufgabe erfolgreich geändert.");
			return true;
		}

		/// <summary>
		/// Kopiert ein Outlook Task in ein Zeitplaner Todo
		/// </summary>
		/// <param name="a">Zielobjekt</param>
		/// <param name="task">Quellobjekt</param>
		private static void SetTodoValues(ToDo a, TaskItem task)
		{
			__logger.Debug("Zeitplaner Todowerte werden mit Daten aus Outlook Aufgabe ändern");
			//Text
			a.Name = task.Subject;
			a.Details = task.Body;

			//ID
			a.ID = task.EntryID;

			//Dates
			a.Created = task.CreationTime;
			a.LastModified = task.LastModificationTime;

			//Kategorie
			if (!String.IsNullOrEmpty(task.Categories))
				a.Kategorie = DataContainer.Instance.Kategorien.FindKategorieByNameOrCreateNew(task.Categories);

			//Priorität
			if (task.Importance == OlImportance.olImportanceHigh)
				a.Prioritaet = Prioritaet.HOCH;
			else if (task.Importance == OlImportance.olImportanceLow)
				a.Prioritaet = Prioritaet.GERING;
			else
				a.Prioritaet = Prioritaet.MITTEL;

			//Status
			if (task.Status == OlTaskStatus.olTaskComplete)
				a.Status = Status.CANCELED;
			else if (task.Status == OlTaskStatus.olTaskInProgress)
				a.Status = Status.STARTED;
			else if (task.Status == OlTaskStatus.olTaskNotStarted)
				a.Status = Status.NOT_STARTED;
			__logger.Debug("Zeitplaner Todo erfolgreich geändert.");
		}

		/// <summary>
		/// Kopiert eine Zeitplaner Aufgabe in einen Outlook Task
		/// </summary>
		/// <param name="task">Zielobjekt</param>
		/// <param name="a">Quellobjekt</param>
		private static void SetOutlookAufgabenValues(TaskItem task, Aufgabe a)
		{
			// Writes an Aufgabe into an Outlook task and saves it. The open start and end markers
			// become OutlookEmptyDate.
			__logger.Debug("Outlook Aufgabenwerte werden mit Aufgabendaten aus Zeitplaner Aufgabe geändert");

			//Zeitraum
			if (a.Start.Date != DateTime.MinValue.Date)
				task.StartDate = a.Start;
			else
				task.StartDate = OutlookEmptyDate;

			// Only the date part is compared. Any end on the last representable day counts as "no
			// due date".
			if (a.Ende.Date != DateTime.MaxValue.Date)
				task.DueDate = a.Ende;
			else
				task.DueDate = OutlookEmptyDate;

			//Text
			task.Subject = a.Name;
			task.Body = a.Details;

			//Priorität
			if (a.Prioritaet == Prioritaet.HOECHST || a.Prioritaet == Prioritaet.HOCH)
			{
				task.Importance = OlImportance.olImportanceHigh;
			}
			else if (a.Prioritaet == Prioritaet.GERING || a.Prioritaet == Prioritaet.NIEDRIGST)
			{
				task.Importance = OlImportance.olImportanceLow;
			}
			else
			{
				task.Importance = OlImportance.olImportanceNormal;
			}
			//Ein Alarm
			if (a.Alarm != null && a.Alarm.IsActive && a.Status != Status.CANCELED)
			{
				task.ReminderSet = true;
				// The reverse of the import: the reminder is set that many whole minutes before
				// the end. For example, an end at 17:00 with 30 minutes gives a reminder at 16:30.
				task.ReminderTime = a.Ende.AddMinutes(-(int)a.Alarm.PreWarningTimeSpan.TotalMinutes);
				if (a.Alarm.MusicFile != null)
				{
					task.ReminderPlaySound = true;
					task.ReminderSoundFile = a.Alarm.MusicFile.FileName;
				}
			}
			else
			{
				task.ReminderSet = false;
			}

			//Kategorie
			if (a.Kategorie != null)
			{
				task.Categories = a.Kategorie.ToString();
			}
			else
			{
				task.Categories = string.Empty;
			}

			//Status
			if (a.Status == Status.CANCELED)
				task.Status = OlTaskStatus.olTaskComplete;
			else if (a.Status == Status.STARTED)
				task.Status = OlTaskStatus.olTaskInProgress;
			else
				task.Status = OlTaskStatus.olTaskNotStarted;

			// The status mapping above sends every planner status other than CANCELED and STARTED
			// to not started.
			task.Save();
			__logger.Debug("OutlookAufgabe erfolgreich geändert");
		}

		/// <summary>
		/// Kopiert einen Zeitplaner Todo in einen Outlook Task
		/// </summary>
		/// <param name="task">Zielobjekt</param>
		/// <param name="t">Quellobjekt</param>
		private static void SetOutlookAufgabenValues(TaskItem task, ToDo t)
		{
			__logger.Debug("Outlook Aufgabenwerte werden mit Tododaten aus Zeitplaner Todo geändert");
			//Text
			task.Subject = t.Name;
			task.Body = t.Details;

			//Kategorie
			if (t.Kategorie != null)
			{
				task.Categories = t.Kategorie.ToString();
			}
			else
			{
				task.Categories = string.Empty;
			}

			//Status
			if (t.Status == Status.CANCELED)
				task.Status = OlTaskStatus.olTaskComplete;
			else if (t.Status == Status.STARTED)
				task.Status = OlTaskStatus.olTaskInProgress;
			else
				task.Status = OlTaskStatus.olTaskNotStarted;

			// Saving stores a new task created by CreateItem in the default task folder.
			task.Save();
			__logger.Debug("OutlookAufgabe erfolgreich geändert");
		}
		#endregion

		#region Notizen
		/// <summary>
		/// Kopiert eine Zeitplaner Notiz in ein Outlook Note
		/// </summary>
		/// <param name="note">Zielobjekt</param>
		/// <param name="n">Quellobjekt</param>
		private static void SetOutlookNotizValues(NoteItem note, Notiz n)
		{
			// Writes body, position, size and category. The note subject is not set here.
			__logger.Debug("Outlook Notizwerte werden mit Notizdaten aus Zeitplaner Notiz geändert");
			//Text
			note.Body = n.Details;
			//Position
			note.Top = n.Top;
			note.Left = n.Left;
			note.Width = n.Width;
			note.Height = n.Height;
			//Kategorie
			if (n.Kategorie != null)
			{
				note.Categories = n.Kategorie.ToString();
			}
			else
			{
				note.Categories = string.Empty;
			}
			//Sichern
			note.Save();
			__logger.Debug("OutlookNotiz erfolgreich geändert.");
		}

		/// <summary>
		/// Kopiert Outlook Notiz in die Zeitplaner Notiz
		/// </summary>
		/// <param name="n">Zielobjekt</param>
		/// <param name="note">Quellobjekt</param>
		private static void SetNotizValues(Notiz n, NoteItem note)
		{
			// Copies text, ID, timestamps, geometry and category from an Outlook note.
			__logger.Debug("Zeitplaner Notizwerte werden mit Daten aus Outlook Notiz geändert");
			//Text
			n.Name = note.Subject;
			n.Details = note.Body;
			// The plain Outlook body is stored both as Details and as Rtf, so the Rtf field holds
			// plain text after an import.
			n.Rtf = note.Body;

			//ID
			n.ID = note.EntryID;

			//Dates
			n.Created = note.CreationTime;

			//Position
			n.Width = note.Width;
			n.Height = note.Height;
			n.Top = note.Top;
			n.Left = note.Left;
			// Every imported note is marked as a sticky note.
			n.IsHaftNotiz = true;
			n.LastModified = note.LastModificationTime;

			//Kategorie
			if (!String.IsNullOrEmpty(note.Categories))
				n.Kategorie = DataContainer.Instance.Kategorien.FindKategorieByNameOrCreateNew(note.Categories);
			__logger.Debug("Zeitplaner Notiz erfolgreich geändert.");
		}
		#endregion

		#region Personen
		/// <summary>
		/// Kopiert Outluook Kontaktinformation in die Zeitplaner Person
		/// </summary>
		/// <param name="p">Zielobjekt</param>
		/// <param name="contact">Quellobjekt</param>
		private static void SetPersonValues(Person p, Microsoft.Office.Interop.Outlook.ContactItem contact, bool setAllValues)
		{
			// Always copies names, birthday, anniversary, ID and notes. With setAllValues it also
			// copies gender, company, title, profession and position, and adds emails, phones,
			// faxes, addresses, websites and messenger entries that the person does not yet have.
			// Nothing already on the person is removed.
			__logger.Debug("Zeitplaner Personendaten werden mit Daten aus Outlook Kontakt geändert");
			//Person
			p.LastName = contact.LastName;
			p.FirstName = contact.FirstName;
			// The middle name is added once. A changed middle name in Outlook is added next to the
			// old one, not in its place.
			if (!String.IsNullOrEmpty(contact.MiddleName) && !p.FurtherFirstNames.Contains(contact.MiddleName))
				p.FurtherFirstNames.Add(contact.MiddleName);
			// Empty Outlook dates leave the person's existing dates in place.
			if (contact.Birthday != OutlookEmptyDate)
				p.BirthDate = contact.Birthday;
			if (contact.Anniversary != OutlookEmptyDate)
				p.NameDate = contact.Anniversary;


			//ID
			p.ID = contact.EntryID;

			p.Details = contact.Body;
			if (setAllValues)
			{
				if (contact.Gender == OlGender.olMale)
					p.Gender = Gender.Male;
				else if (contact.Gender == OlGender.olFemale)
					p.Gender = Gender.Female;
				else
					p.Gender = Gender.None;


				// With both parts present the company reads "Company, Department". The export
				// writes this combined string back into Outlook's CompanyName.
				if (!String.IsNullOrEmpty(contact.CompanyName) && !String.IsNullOrEmpty(contact.Department))
				{
					p.Company = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}, {1}", contact.CompanyName, contact.Department);
				}
				else
				{
					// In C#, + treats null strings as empty, so this yields whichever part is set,
					// or an empty string when neither is.
					p.Company = contact.CompanyName + contact.Department;
				}

				p.Created = contact.CreationTime;
				p.Title = contact.Title;
				// Each of the three Outlook email slots is added only if its address is not
				// already on the person. Duplicates are found by exact address.
				if (!String.IsNullOrEmpty(contact.Email1Address) && !p.Emails.Exists(delegate(EmailAddress e) { return e.MailAddress == contact.Email1Address; }))
				{
					EmailAddress ea = new EmailAddress(p);
					ea.MailAddress = contact.Email1Address;
					ea.MailName = contact.Email1DisplayName;
					p.Emails.Add(ea);
				}
				if (!String.IsNullOrEmpty(contact.Email2Address) && !p.Emails.Exists(delegate(EmailAddress e) { return e.MailAddress == contact.Email2Address; }))
				{
					EmailAddress ea = new EmailAddress(p);
					ea.MailAddress = contact.Email2Address;
					ea.MailName = contact.Email2DisplayName;
					p.Emails.Add(ea);
				}
				if (!String.IsNullOrEmpty(contact.Email3Address) && !p.Emails.Exists(delegate(EmailAddress e) { return e.MailAddress == contact.Email3Address; }))
				{
					EmailAddress ea = new EmailAddress(p);
					ea.MailAddress = contact.Email3Address;
					ea.MailName = contact.Email3DisplayName;
					p.Emails.Add(ea);
				}


				// Home numbers are tagged PRIVAT and business numbers ARBEIT. Other, callback and
				// car numbers keep whatever usage the Telefon constructor gives them.
				if (!String.IsNullOrEmpty(contact.HomeTelephoneNumber) && !p.Telephones.Exists(delegate(Telefon t) { return t.Number == contact.HomeTelephoneNumber; }))
				{
					Telefon tel = new Telefon(contact.HomeTelephoneNumber);
					tel.TelUsage = TelUsage.PRIVAT;
					p.Telephones.Add(tel);
				}
				if (!String.IsNullOrEmpty(contact.Home2TelephoneNumber) && !p.Telephones.Exists(delegate(Telefon t) { return t.Number == contact.Home2TelephoneNumber; }))
				{
					Telefon tel = new Telefon(contact.Home2TelephoneNumber);
					tel.TelUsage = TelUsage.PRIVAT;
					p.Telephones.Add(tel);
				}
				if (!String.IsNullOrEmpty(contact.OtherTelephoneNumber) && !p.Telephones.Exists(delegate(Telefon t) { return t.Number == contact.OtherTelephoneNumber; }))
				{
					Telefon tel = new Telefon(contact.OtherTelephoneNumber);
					p.Telephones.Add(tel);
				}
				if (!String.IsNullOrEmpty(contact.BusinessTelephoneNumber) && !p.Telephones.Exists(delegate(Telefon t) { return t.Number == contact.BusinessTelephoneNumber; }))
				{
					Telefon tel = new Telefon(contact.BusinessTelephoneNumber);
					tel.TelUsage = TelUsage.ARBEIT;
					p.Telephones.Add(tel);
				}
				if (!String.IsNullOrEmpty(contact.Business2TelephoneNumber) && !p.Telephones.Exists(delegate(Telefon t) { return t.Number == contact.Business2TelephoneNumber; }))
				{
					Telefon tel = new Telefon(contact.Business2TelephoneNumber);
					tel.TelUsage = TelUsage.ARBEIT;
					p.Telephones.Add(tel);
				}
				if (!String.IsNullOrEmpty(contact.CallbackTelephoneNumber) && !p.Telephones.Exists(delegate(Telefon t) { return t.Number == contact.CallbackTelephoneNumber; }))
				{
					Telefon tel = new Telefon(contact.CallbackTelephoneNumber);
					p.Telephones.Add(tel);
				}
				if (!String.IsNullOrEmpty(contact.CarTelephoneNumber) && !p.Telephones.Exists(delegate(Telefon t) { return t.Number == contact.CarTelephoneNumber; }))
				{
					Telefon tel = new Telefon(contact.CarTelephoneNumber);
					p.Telephones.Add(tel);
				}
				// Mobile numbers go to a separate list with their own duplicate check.
				if (!String.IsNullOrEmpty(contact.MobileTelephoneNumber) && !p.MobilePhones.Exists(delegate(Telefon t) { return t.Number == contact.MobileTelephoneNumber; }))
				{
					Telefon tel = new Telefon(contact.MobileTelephoneNumber);
					p.MobilePhones.Add(tel);
				}


				// Fax numbers follow the same pattern as the phones: home PRIVAT, business ARBEIT,
				// and other untagged.
				if (!String.IsNullOrEmpty(contact.HomeFaxNumber) && !p.FaxNumbers.Exists(delegate(Telefon t) { return t.Number == contact.HomeFaxNumber; }))
				{
					Telefon tel = new Telefon(contact.HomeFaxNumber);
					tel.TelUsage = TelUsage.PRIVAT;
					p.FaxNumbers.Add(tel);
				}
				if (!String.IsNullOrEmpty(contact.OtherFaxNumber) && !p.FaxNumbers.Exists(delegate(Telefon t) { return t.Number == contact.OtherFaxNumber; }))
				{
					Telefon tel = new Telefon(contact.OtherFaxNumber);
					p.FaxNumbers.Add(tel);
				}
				if (!String.IsNullOrEmpty(contact.BusinessFaxNumber) && !p.FaxNumbers.Exists(delegate(Telefon t) { return t.Number == contact.BusinessFaxNumber; }))
				{
					Telefon tel = new Telefon(contact.BusinessFaxNumber);
					tel.TelUsage = TelUsage.ARBEIT;
					p.FaxNumbers.Add(tel);
				}


				// Each of the four Outlook addresses is turned into an Address whose Name is
				// Outlook's full formatted address. It is added only when that full address is
				// non-empty.
				if (!String.IsNullOrEmpty(contact.HomeAddress))
				{
					Address a = new Address();
					a.Name = contact.HomeAddress;
					a.City = contact.HomeAddressCity;
					a.Country = contact.HomeAddressCountry;
					a.Plz = contact.HomeAddressPostalCode;
					a.Region = contact.HomeAddressState;
					a.Street = contact.HomeAddressStreet;
					// An existing address in the global list is reused so several persons can
					// share one Address instance. Only an address that is not already in the
					// global list is added to both lists.
					Address na = FindAdress(a);
					if (na == null)
					{
						p.Addresses.Add(a);
						DataContainer.Instance.Addresses.Add(a);
					}
					else
					{
						// A shared address is attached to the person only if the person does not
						// already hold a matching one, so repeated syncs do not add it twice.
						if (!BaseItemHasAdress(p, na))
							p.Addresses.Add(na);
					}
				}
				if (!String.IsNullOrEmpty(contact.MailingAddress))
				{
					Address a = new Address();
					a.Name = contact.MailingAddress;
					a.City = contact.MailingAddressCity;
					a.Country = contact.MailingAddressCountry;
					a.Plz = contact.MailingAddressPostalCode;
					a.Region = contact.MailingAddressState;
					a.Street = contact.MailingAddressStreet;
					Address na = FindAdress(a);
					if (na == null)
					{
						p.Addresses.Add(a);
						DataContainer.Instance.Addresses.Add(a);
					}
					else
					{
						if (!BaseItemHasAdress(p, na))
							p.Addresses.Add(na);
					}
				}
				if (!String.IsNullOrEmpty(contact.OtherAddress))
				{
					Address a = new Address();
					a.Name = contact.OtherAddress;
					a.City = contact.OtherAddressCity;
					a.Country = contact.OtherAddressCountry;
					a.Plz = contact.OtherAddressPostalCode;
					a.Region = contact.OtherAddressState;
					a.Street = contact.OtherAddressStreet;
					Address na = FindAdress(a);
					if (na == null)
					{
						p.Addresses.Add(a);
						DataContainer.Instance.Addresses.Add(a);
					}
					else
					{
						if (!BaseItemHasAdress(p, na))
							p.Addresses.Add(na);
					}
				}
				if (!String.IsNullOrEmpty(contact.BusinessAddress))
				{
					Address a = new Address();
					a.Name = contact.BusinessAddress;
					a.City = contact.BusinessAddressCity;
					a.Country = contact.BusinessAddressCountry;
					a.Plz = contact.BusinessAddressPostalCode;
					a.Region = contact.BusinessAddressState;
					a.Street = contact.BusinessAddressStreet;
					Address na = FindAdress(a);
					if (na == null)
					{
						p.Addresses.Add(a);
						DataContainer.Instance.Addresses.Add(a);
					}
					else
					{
						if (!BaseItemHasAdress(p, na))
							p.Addresses.Add(na);
					}
				}


				// Profession and JobTitle are overwritten, even with empty values, unlike the list
				// fields above.
				p.Profession = contact.Profession;
				p.Position = contact.JobTitle;

				// Up to three Outlook web addresses are added, each only if the person has no
				// website with the same address.
				if (!String.IsNullOrEmpty(contact.PersonalHomePage) && !p.Websites.Exists(delegate(Website w) { return w.WebsiteAddress == contact.PersonalHomePage; }))
				{
					Website w = new Website();
					w.WebsiteAddress = contact.PersonalHomePage;
					p.Websites.Add(w);
				}
				if (!String.IsNullOrEmpty(contact.BusinessHomePage) && !p.Websites.Exists(delegate(Website w) { return w.WebsiteAddress == contact.BusinessHomePage; }))
				{
					Website w = new Website();
					w.WebsiteAddress = contact.BusinessHomePage;
					p.Websites.Add(w);
				}
				if (!String.IsNullOrEmpty(contact.WebPage) && !p.Websites.Exists(delegate(Website w) { return w.WebsiteAddress == contact.WebPage; }))
				{
					Website w = new Website();
					w.WebsiteAddress = contact.WebPage;
					p.Websites.Add(w);
				}
				// The IM address is used as both the messenger name and its value.
				if (!String.IsNullOrEmpty(contact.IMAddress) && !p.Messenger.Exists(delegate(Messenger m) { return m.Value == contact.IMAddress; }))
				{
					Messenger mes = new Messenger();
					mes.Name = contact.IMAddress;
					mes.Value = contact.IMAddress;
					p.Messenger.Add(mes);
				}
			}
			__logger.Debug("Zeitplaner Personendaten erfolgreich geändert.");
		}

		/// <summary>
		/// Looks for an address in the global list using the same rule that BaseItemHasAdress
		/// applies to a single person.
		/// </summary>
		private static Address FindAdress(Address importAdr)
		{
			return DataContainer.Instance.Addresses.Find(
					delegate(Address searchItem)
					{
						// A match is Equals, the same full address text, or the same street,
						// street number, postal code and city. The first matching address in the
						// list is returned.
						if (searchItem.Equals(importAdr) ||
							(searchItem.Name == importAdr.Name) ||
							((searchItem.Street == importAdr.Street) && (searchItem.StreetNumber == importAdr.StreetNumber) && (searchItem.Plz == importAdr.Plz) && (searchItem.City == importAdr.City)))
							return true;
						return false;
					}
				);
		}

		/// <summary>
		/// Returns whether the item already holds an address matching importAdr by the FindAdress
		/// rule. A null item or a null address list counts as "not held".
		/// </summary>
		private static bool BaseItemHasAdress(BaseAddressBookItem item, Address importAdr)
		{
			if (item != null && item.Addresses != null)
			{
				var a = item.Addresses.Find(
						delegate(Address searchItem)
						{
							if (searchItem.Equals(importAdr) ||
								(searchItem.Name == importAdr.Name) ||
								((searchItem.Street == importAdr.Street) && (searchItem.StreetNumber == importAdr.StreetNumber) && (searchItem.Plz == importAdr.Plz) && (searchItem.City == importAdr.City)))
								return true;
							return false;
						}
					);
				return a != null;
			}
			else
				return false;
		}

		/// <summary>
		/// Kopiert einen Zeitplaner-Person Element in den Outlook Kontakt
		/// </summary>
		/// <param name="contact">Zielobjekt</param>
		/// <param name="p">Quellobjekt</param>
		private static void SetOutlookContactValues(ContactItem contact, Person p)
		{
			// Writes only birthday, names, notes, gender, profession, title and company to the
			// contact and saves it. Emails, phones, addresses and websites are not exported.
			__logger.Debug("Outlook Kontaktdaten werden mit Personendaten aus Zeitplaner geändert");
			//Person

			if (p.BirthDateExists)
			{
				// The birthday is written only when the person has one. Otherwise the Outlook
				// birthday is left as it is.
				contact.Birthday = p.BirthDate;
			}

			//Details
			contact.Body = p.Details;
			contact.FirstName = p.FirstName;
			contact.LastName = p.LastName;

			//Gender
			if (p.Gender == Gender.Female)
				contact.Gender = OlGender.olFemale;
			else if (p.Gender == Gender.Male)
				contact.Gender = OlGender.olMale;
			else
				contact.Gender = OlGender.olUnspecified;

			//Arbeit
			contact.Profession = p.Profession;
			contact.Title = p.Title;
			// Company may hold "Company, Department" from an earlier import, and that full text
			// lands in CompanyName.
			contact.CompanyName = p.Company;
			// Saving stores a newly created contact in the default contacts folder.
			contact.Save();
			__logger.Debug("Outlook Kontakt erfolgreich geändert");
		}
		#endregion
		#endregion

		#region Get Outlook Item from Zeitplaner
		/// <summary>
		/// Sucht vorhandenen Termin in Outlook
		/// </summary>
		/// <param name="t">Zeitplaner Termin</param>
		/// <returns>Outlook Termin</returns>
		private AppointmentItem FindOutlookTermin(Termin t)
		{
			// Returns the first calendar item matching by EntryID against the ID or the OID, or by
			// subject and exact start. An expanded occurrence OID carries the marker suffix and
			// never equals an EntryID.
			foreach (AppointmentItem outlookTermin in oCalendar.Items)
			{
				//Suche in EntryIDs oder Suche vorhandenen Termin anhand von Name und Zeit
				if ((outlookTermin.EntryID == t.ID) || 
					(outlookTermin.EntryID == t.OID) ||
					(outlookTermin.Subject == t.Name &&
				outlookTermin.Start == t.Start))
				{
					return outlookTermin;
				}
			}
			return null;
		}

		/// <summary>
		/// Matching uses the exact StartDate. An Aufgabe with an open start has DateTime.MinValue
		/// here, which never equals an Outlook start date, so only its EntryID can find it.
		/// </summary>
		private TaskItem FindOutlookTask(Aufgabe a)
		{
			foreach (TaskItem outlookTask in oTasks.Items)
			{
				//Suche in EntryIDs oder Suche vorhandene Aufgabe anhand von Name und Zeit
				if ((outlookTask.EntryID == a.ID) ||
					(outlookTask.Subject == a.Name &&
					outlookTask.StartDate == a.Start))
				{
					return outlookTask;
				}
			}
			return null;
		}

		private TaskItem FindOutlookTask(ToDo t)
		{
			foreach (TaskItem outlookTask in oTasks.Items)
			{
				//Suche in EntryIDs
				if (outlookTask.EntryID == t.ID)
				{
					return outlookTask;
				}
			}
			return null;
		}

		/// <summary>
		/// A body match can pair a planner note with any Outlook note of the same text, including
		/// an empty one.
		/// </summary>
		private NoteItem FindOutlookNote(Notiz n)
		{
			foreach (NoteItem outlookNote in oNotes.Items)
			{
				//Suche in EntryIDs oder Suche vorhandene Notiz anhand des Textes
				if ((outlookNote.EntryID == n.ID) ||
					(outlookNote.Body == n.Details))
				{
					return outlookNote;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the first contact matching by EntryID or by exact first and last name, or null
		/// if none matches.
		/// </summary>
		private ContactItem FindOutlookContact(Person p)
		{
			foreach (object outlookItem in oContacts.Items)
			{
				// Non-contact items such as distribution lists are skipped, as in the contact
				// import.
				ContactItem outlookContact = outlookItem as ContactItem;
				if (outlookContact == null)
					continue;
				//Suche in EntryIDs oder Suche vorhandenen Kontakt anhand von Vor- und Nachname
				if ((outlookContact.EntryID == p.ID) ||
					(outlookContact.FirstName == p.FirstName &&
					outlookContact.LastName == p.LastName))
				{
					return outlookContact;
				}
			}
			return null;
		}
		#endregion
	}
}
