/*
 * Gathers the program's message boxes: delete confirmations, notices explaining why a delete is
 * refused, input errors, import errors, file and account errors, and a few others. Each public
 * method fixes its caption and text and hands them to one of three private helpers. AskDelete asks
 * a Yes/No question with the item's name formatted in. ShowInfo shows an OK box with an
 * information icon and the caller's caption. ShowError shows an OK box with an error icon and the
 * caption "Fehler". Only the confirmation methods return a result, and the caller must check for
 * DialogResult.Yes before deleting anything.
 */
using System.Globalization;
using System.Windows.Forms;
using Zeitplaner.Business;
using Zeitplaner.Business.Adressen;

namespace Zeitplaner.WinApp
{
    /// <summary>
    /// Die Meldungen und Rückfragen des Programms. owner darf null sein.
    /// </summary>
    public static class MessageDialog
    {
        #region Rückfragen zum Löschen

        /// <summary>
        /// Reads termin.Name, so termin must not be null. A Termin named "Arzt" gives: Möchten Sie
        /// den Termin "Arzt" löschen?
        /// </summary>
        public static DialogResult ShowConfirmDeleteTermin(IWin32Window owner, Termin termin)
        {
            return AskDelete(owner, "Termin löschen", "Möchten Sie den Termin \"{0}\" löschen?", termin.Name);
        }

        /// <summary>
        /// Like every single-item confirmation, it returns either Yes or No from a Yes/No box.
        /// </summary>
        public static DialogResult ShowConfirmDeleteAufgabe(IWin32Window owner, Aufgabe aufgabe)
        {
            return AskDelete(owner, "Aufgabe löschen", "Möchten Sie die Aufgabe \"{0}\" löschen?", aufgabe.Name);
        }

        public static DialogResult ShowConfirmDeleteTodo(IWin32Window owner, ToDo todo)
        {
            return AskDelete(owner, "Todo löschen", "Möchten Sie das Todo \"{0}\" löschen?", todo.Name);
        }

        public static DialogResult ShowConfirmDeleteNotiz(IWin32Window owner, Notiz notiz)
        {
            return AskDelete(owner, "Notiz löschen", "Möchten Sie die Notiz \"{0}\" löschen?", notiz.Name);
        }

        /// <summary>
        /// Accepts any BaseAddressBookItem; only its Name is read.
        /// </summary>
        public static DialogResult ShowConfirmDeleteAddressItem(IWin32Window owner, BaseAddressBookItem item)
        {
            return AskDelete(owner, "Adressbucheintrag löschen", "Möchten Sie den Adressbucheintrag \"{0}\" löschen?", item.Name);
        }

        /// <summary>
        /// The matching refusal notice, when the address is still referenced, is ShowAddressIsUsed.
        /// </summary>
        public static DialogResult ShowConfirmDeleteAddress(IWin32Window owner, Address address)
        {
            return AskDelete(owner, "Adresse löschen", "Möchten Sie die Adresse \"{0}\" löschen?", address.Name);
        }

        public static DialogResult ShowConfirmDeleteFarbe(IWin32Window owner, Farbe farbe)
        {
            return AskDelete(owner, "Farbe löschen", "Möchten Sie die Farbe \"{0}\" löschen?", farbe.Name);
        }

        public static DialogResult ShowConfirmDeleteKategorie(IWin32Window owner, Kategorie kategorie)
        {
            return AskDelete(owner, "Kategorie löschen", "Möchten Sie die Kategorie \"{0}\" löschen?", kategorie.Name);
        }

        public static DialogResult ShowConfirmDeleteLink(IWin32Window owner, Link link)
        {
            return AskDelete(owner, "Link löschen", "Möchten Sie den Link \"{0}\" löschen?", link.Name);
        }

        public static DialogResult ShowConfirmDeleteFeiertag(IWin32Window owner, Feiertag feiertag)
        {
            return AskDelete(owner, "Feiertag löschen", "Möchten Sie den Feiertag \"{0}\" löschen?", feiertag.Name);
        }

        /// <summary>
        /// Takes the same Feiertag type as ShowConfirmDeleteFeiertag; only the caption and wording
        /// differ.
        /// </summary>
        public static DialogResult ShowConfirmDeleteSpecialDay(IWin32Window owner, Feiertag specialDay)
        {
            return AskDelete(owner, "Besonderen Tag löschen", "Möchten Sie den besonderen Tag \"{0}\" löschen?", specialDay.Name);
        }

        public static DialogResult ShowConfirmDeleteFerien(IWin32Window owner, Ferientermin ferien)
        {
            return AskDelete(owner, "Ferientermin löschen", "Möchten Sie den Ferientermin \"{0}\" löschen?", ferien.Name);
        }

        public static DialogResult ShowConfirmDeleteAnniversary(IWin32Window owner, Anniversary anniversary)
        {
            return AskDelete(owner, "Jahrestag löschen", "Möchten Sie den Jahrestag \"{0}\" löschen?", anniversary.Name);
        }

        /// <summary>
        /// Shows only the account's Name; nothing about the account is checked here.
        /// </summary>
        public static DialogResult ShowConfirmDeleteGoogleAccount(IWin32Window owner, GoogleAccount account)
        {
            return AskDelete(owner, "Google-Konto löschen", "Möchten Sie das Google-Konto \"{0}\" löschen?", account.Name);
        }

        /// <summary>
        /// itemName ist die Mehrzahl (z.B. "Termine"); additionalText wird, wenn nicht leer, als Absatz angehängt.
        /// </summary>
        public static DialogResult ShowConfirmDeleteAllSelectedItems(IWin32Window owner, int count, string itemName, string additionalText)
        {
            // The count is formatted with the current culture. Count 3 with "Termine" gives
            // "Möchten Sie die 3 ausgewählten Termine löschen?" and the caption "Termine löschen".
            // A count of 1 still uses the plural wording.
            string text = string.Format(CultureInfo.CurrentCulture, "Möchten Sie die {0} ausgewählten {1} löschen?", count, itemName);
            // A null or empty additionalText adds nothing; any other text follows after a blank
            // line.
            if (!string.IsNullOrEmpty(additionalText))
            {
                text += "\n\n" + additionalText;
            }
            // The default button is Yes, so pressing Enter confirms the deletion.
            return MessageBox.Show(owner, text, itemName + " löschen", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                   MessageBoxDefaultButton.Button1);
        }

        #endregion

        #region Löschen nicht möglich

        public static void ShowAddressIsUsed(IWin32Window owner)
        {
            // The refusal notices use the information icon, not the error icon, and their caption
            // repeats the refused action.
            ShowInfo(owner, "Adresse löschen", "Die Adresse wird noch von einer Person, einer Organisation oder einem Termin verwendet und kann daher nicht gelöscht werden.");
        }

        public static void ShowAddressbookItemIsUsed(IWin32Window owner)
        {
            ShowInfo(owner, "Adressbucheintrag löschen", "Der Adressbucheintrag ist noch einem Termin oder einer Aufgabe zugeordnet und kann daher nicht gelöscht werden.");
        }

        public static void ShowFarbeIsUsed(IWin32Window owner)
        {
            ShowInfo(owner, "Farbe löschen", "Die Farbe wird noch verwendet und kann daher nicht gelöscht werden.");
        }

        /// <summary>
        /// Separate from ShowFarbeIsUsed: here the refusal is because the colour has child colours,
        /// not because something references it.
        /// </summary>
        public static void ShowFarbeHasSubitems(IWin32Window owner)
        {
            ShowInfo(owner, "Farbe löschen", "Die Farbe besitzt untergeordnete Farben und kann daher nicht gelöscht werden.");
        }

        public static void ShowKategorieIsUsed(IWin32Window owner)
        {
            ShowInfo(owner, "Kategorie löschen", "Die Kategorie wird noch verwendet und kann daher nicht gelöscht werden.");
        }

        public static void ShowKategorieHasSubitems(IWin32Window owner)
        {
            ShowInfo(owner, "Kategorie löschen", "Die Kategorie besitzt untergeordnete Kategorien und kann daher nicht gelöscht werden.");
        }

        public static void ShowLinkIsUsed(IWin32Window owner)
        {
            ShowInfo(owner, "Link löschen", "Der Link wird noch verwendet und kann daher nicht gelöscht werden.");
        }

        public static void ShowLinkHasSubitems(IWin32Window owner)
        {
            ShowInfo(owner, "Link löschen", "Der Link besitzt untergeordnete Links und kann daher nicht gelöscht werden.");
        }

        public static void ShowFeiertagIsUsed(IWin32Window owner)
        {
            // Refers to days that other days use as their reference holiday, the same relation
            // whose cycles ShowErrorCircularBezugsfeiertag reports.
            ShowInfo(owner, "Feiertag löschen", "Der Tag ist Bezugsfeiertag eines anderen Feiertags oder besonderen Tages und kann daher nicht gelöscht werden.");
        }

        public static void ShowSpecialDayIsUndeleteable(IWin32Window owner)
        {
            // Takes no name, so its text fits any special day the program protects.
            ShowInfo(owner, "Besonderen Tag löschen", "Dieser besondere Tag wird vom Programm benötigt und kann nicht gelöscht werden.");
        }

        /// <summary>
        /// what nennt das Objekt samt Artikel, z.B. "Der Objekttyp" oder "Mindestens ein Dokumenttyp".
        /// </summary>
        public static void ShowObjectIsUsed(IWin32Window owner, string what)
        {
            // what is placed unchanged at the start of the sentence, so it must carry its own
            // capital letter and grammatical agreement.
            ShowInfo(owner, "Löschen", what + " wird noch verwendet und kann daher nicht gelöscht werden.");
        }

        #endregion

        #region Eingabefehler

        public static void ShowMissingNameError(IWin32Window owner)
        {
            // Every input error goes through ShowError and shares the caption "Fehler".
            ShowError(owner, "Bitte geben Sie einen Namen ein.");
        }

        public static void ShowPleaseSelectOnlyOneListItem(IWin32Window owner)
        {
            // Shown as information with the caption "Bearbeiten", not as an error.
            ShowInfo(owner, "Bearbeiten", "Bitte wählen Sie genau einen Eintrag der Liste aus.");
        }

        public static void ShowErrorBezugsfeiertagYearSpan(IWin32Window owner)
        {
            ShowError(owner, "Die Jahre des Feiertags müssen innerhalb der Gültigkeitsjahre des Bezugsfeiertags liegen.");
        }

        public static void ShowErrorCircularBezugsfeiertag(IWin32Window owner)
        {
            ShowError(owner, "Der gewählte Bezugsfeiertag bezieht sich selbst auf diesen Feiertag. Bitte wählen Sie einen anderen Bezugsfeiertag.");
        }

        public static void ShowErrorCalculationFeiertag(IWin32Window owner)
        {
            ShowError(owner, "Der berechnete Tag liegt nicht mehr im selben Jahr wie der Bezugstag. Bitte prüfen Sie die Anzahl und den Bezugsfeiertag.");
        }

        public static void ShowErrorInvalidEndDate(IWin32Window owner)
        {
            ShowError(owner, "Das Enddatum der Fortschreibung konnte nicht berechnet werden. Bitte prüfen Sie Ihre Eingaben.");
        }

        public static void ShowErrorHierarchyCircularReference(IWin32Window owner, Farbe farbe)
        {
            // farbe.Name is read, so farbe must not be null; the name appears in quotes.
            ShowError(owner, string.Format(CultureInfo.CurrentCulture,
                "Die übergeordnete Farbe der Farbe \"{0}\" kann nicht gesetzt werden, da sonst ein Zirkelbezug entstünde.", farbe.Name));
        }

        public static void ShowErrorHierarchyDateSpan(IWin32Window owner, Farbe farbe)
        {
            ShowError(owner, string.Format(CultureInfo.CurrentCulture,
                "Die übergeordnete Farbe der Farbe \"{0}\" kann nicht gesetzt werden, da ihr Gültigkeitszeitraum nicht in dem der übergeordneten Farbe liegt.", farbe.Name));
        }

        #endregion

        #region Import Zeitplaner 3

        public static void ShowMissingOldZplFileNameError(IWin32Window owner)
        {
            ShowError(owner, "Bitte wählen Sie die Zeitplaner-3-Datei aus, die importiert werden soll.");
        }

        public static void ShowMissingTmpFileNameError(IWin32Window owner)
        {
            ShowError(owner, "Bitte geben Sie den Namen der temporären Datei an.");
        }

        public static void ShowFileNotFoundError(IWin32Window owner, string file)
        {
            // The path is shown as passed; a null argument leaves empty quotes, because
            // string.Format treats null as an empty string.
            ShowError(owner, string.Format(CultureInfo.CurrentCulture, "Die Datei \"{0}\" wurde nicht gefunden.", file));
        }

        public static void ShowErrorLoadXmlFile(IWin32Window owner)
        {
            ShowError(owner, "Die konvertierte Datei konnte nicht gelesen werden.");
        }

        public static void ShowErrorInvalidImportVersion(IWin32Window owner)
        {
            ShowError(owner, "Die Importbibliothek Zeitplaner.Data.Import.dll ist veraltet. Bitte installieren Sie den Zeitplaner neu.");
        }

        public static void ShowErrorImportDll(IWin32Window owner)
        {
            ShowError(owner, "Die Importbibliothek Zeitplaner.Data.Import.dll wurde nicht gefunden.");
        }

        public static void ShowErrorConvertOldZplFile(IWin32Window owner)
        {
            ShowError(owner, "Beim Konvertieren der alten Zeitplaner-Datei ist ein Fehler aufgetreten.");
        }

        public static void ShowImportComplete(IWin32Window owner)
        {
            // The only success message in the import group; it uses the information icon.
            ShowInfo(owner, "Import", "Der Import wurde erfolgreich abgeschlossen.");
        }

        #endregion

        #region Google, Zeitplaner-Datei

        public static void ShowErrorInvalidEditorAccount(IWin32Window owner)
        {
            ShowError(owner, "Sie haben keine Schreibrechte für diese Zeitplaner-Datei, da Ihr Benutzerkonto nicht als Bearbeiter mit Schreibrechten eingetragen ist.");
        }

        public static void ShowErrorZplFileIsInUse(IWin32Window owner, string editor)
        {
            // The editor name is inserted as given, with no quotes.
            ShowError(owner, string.Format(CultureInfo.CurrentCulture,
                "Die Zeitplaner-Datei wird gerade von {0} bearbeitet. Sie können die Daten erst ändern, wenn die Datei dort geschlossen wurde.", editor));
        }

        public static void ShowMissingGoogleAccountError(IWin32Window owner)
        {
            ShowError(owner, "Bitte geben Sie den Namen des Google-Kontos an.");
        }

        public static void ShowErrorNotAllowedChars(IWin32Window owner)
        {
            // Only states the rule; no account name is checked here.
            ShowError(owner, "Der Kontoname darf nur Buchstaben (a-z, A-Z) und Ziffern enthalten.");
        }

        public static void ShowErrorNothingSelectedToSync(IWin32Window owner)
        {
            ShowError(owner, "Bitte wählen Sie aus, ob Termine importiert oder exportiert werden sollen.");
        }

        #endregion

        #region Sonstiges

        /// <summary>
        /// Shows a caller-supplied text under the shared "Fehler" caption.
        /// </summary>
        public static void ShowErrorText(IWin32Window owner, string text)
        {
            ShowError(owner, text);
        }

        public static void ShowErrorNoCursorFileExists(IWin32Window owner)
        {
            // Uses the error icon even though the text says the program continues with the normal
            // cursor.
            ShowError(owner, "Die Mauszeiger der Farbwerkzeuge wurden nicht gefunden. Es wird der normale Mauszeiger verwendet.");
        }

        public static void ShowErrorNoHelpFile(IWin32Window owner)
        {
            ShowError(owner, "Die Hilfedatei Zeitplaner4.chm wurde nicht gefunden.");
        }

        #endregion

        /// <summary>
        /// format must contain {0}, which the name fills. A format without {0} drops the name, and
        /// a placeholder such as {1} makes string.Format throw FormatException.
        /// </summary>
        private static DialogResult AskDelete(IWin32Window owner, string caption, string format, string name)
        {
            // In a Yes/No box Button1 is Yes, so Yes is preselected.
            return MessageBox.Show(owner, string.Format(CultureInfo.CurrentCulture, format, name), caption,
                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }

        private static void ShowInfo(IWin32Window owner, string caption, string text)
        {
            // OK is the only button, so the result is not needed and is discarded.
            MessageBox.Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private static void ShowError(IWin32Window owner, string text)
        {
            // The caption is fixed, so callers supply only the message text.
            MessageBox.Show(owner, text, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
