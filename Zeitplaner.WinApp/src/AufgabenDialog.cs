using System;
using System.Collections.Generic;
using Zeitplaner.Business;
using Zeitplaner.Data;
using Zeitplaner.WinApp.Properties;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Legt eine neue Aufgabe am angegebenen Tag an (auf Wunsch mit Fortschreibung)
    /// </summary>
    public class AufgabenDialog : ZeitEintragsDialog
    {
        /// <summary>
        /// Eine neue Aufgabe ist ganztägig und dauert AufgabenDuration Tage (der Tag selbst
        /// eingeschlossen).
        /// </summary>
        public AufgabenDialog(DateTime datum)
            : base(datum,
                   datum.Date,
                   datum.Date.AddDays(Math.Max(Settings.Default.AufgabenDuration, 1) - 1),
                   true,
                   Settings.Default.AufgabenFarbeToJA)
        {
            Name = "AufgabenDialog";
            Text = "Neue Aufgabe anlegen";
        }

        protected override ZeitEintrag NeuerEintrag()
        {
            return new Aufgabe { FarbeToJaAllDays = Settings.Default.AufgabenFarbeToJAAllDays };
        }

        protected override List<DateTime> EintragEinfuegen(ZeitEintrag eintrag)
        {
            Aufgabe aufgabe = (Aufgabe)eintrag;
            DataContainer.Instance.Aufgaben.Add(aufgabe);
            return DataContainer.Instance.Tage.AufgabenVerbindungenEintragen(aufgabe);
        }

        protected override void ListeBenachrichtigen(ZeitEintrag eintrag)
        {
            DataContainer.Instance.Aufgaben.NotifyAufgabenListeChanged((Aufgabe)eintrag);
        }
    }
}
