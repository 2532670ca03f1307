namespace Zeitplaner.Business.InterfaceObjects
{
    /// <summary>
    /// Importregeln; beim Import wird nur die erste passende Regel angewendet
    /// </summary>
    public class ImportRuleList : BaseList<ImportRule>
    {
        /// <summary>
        /// Flag, ob die Regeln beim ICS-Import gelten
        /// </summary>
        public bool UseForIcsImport { get; set; }

        /// <summary>
        /// Flag, ob die Regeln beim Outlook-Import gelten
        /// </summary>
        public bool UseForOutlookImport { get; set; }
    }
}
