/*
 * Creates a new Termin on a given day through ZeitEintragsDialog, overriding its hooks for making,
 * inserting and announcing the entry. Start and end come from the settings, and only their time of
 * day is used. For example, a TerminStartTime of 09:00 and a TerminDurationTime of 01:30 give
 * 09:00 to 10:30 on the chosen date.
 */
using System;
using System.Collections.Generic;
using Zeitplaner.Business;
using Zeitplaner.Data;
using Zeitplaner.WinApp.Properties;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Legt einen neuen Termin am angegebenen Tag an (auf Wunsch mit Fortschreibung)
    /// </summary>
    public class TerminDialog : ZeitEintragsDialog
    {
        /// <summary>
        /// Beginn und Dauer kommen aus den Optionen (TerminStartTime, TerminDurationTime).
        /// </summary>
        public TerminDialog(DateTime datum)
            : base(datum,
                   datum.Date.Add(Settings.Default.TerminStartTime.TimeOfDay),
                   datum.Date.Add(Settings.Default.TerminStartTime.TimeOfDay).Add(Settings.Default.TerminDurationTime.TimeOfDay),
                   false,
                   Settings.Default.TerminFarbeToJA)
        {
            Name = "TerminDialog";
            Text = "Neuen Termin anlegen";
        }

        protected override ZeitEintrag NeuerEintrag()
        {
            return new Termin { FarbeToJaAllDays = Settings.Default.TerminFarbeToJAAllDays };
        }

        protected override List<DateTime> EintragEinfuegen(ZeitEintrag eintrag)
        {
            // The cast expects the entry made by NeuerEintrag, which returns only Termin objects.
            Termin termin = (Termin)eintrag;
            DataContainer.Instance.Termine.Add(termin);
            // Connections are entered only after the Termin is in Termine, and the dates this call
            // returns become the result.
            return DataContainer.Instance.Tage.TerminVerbindungenEintragen(termin);
        }

        protected override void ListeBenachrichtigen(ZeitEintrag eintrag)
        {
            DataContainer.Instance.Termine.NotifyTerminListeChanged((Termin)eintrag);
        }
    }
}
