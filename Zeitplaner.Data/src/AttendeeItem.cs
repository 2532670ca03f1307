using Zeitplaner.Business;

namespace Zeitplaner.Data
{
    /// <summary>
    /// Klasse zur Semi-Persistenten Speicherung der ID's der Adress-Einträge aus Outlook
    /// </summary>
    internal class AttendeeItem
    {
        /// <summary>
        /// Property für den Zeitplanereintrag
        /// </summary>
        private Eintrag _zeitEintrag;
        public Eintrag Eintrag
        {
            get { return _zeitEintrag; }
        }

        /// <summary>
        /// Property für die AttendeeID aus Outlook
        /// </summary>
        private string _attendeeId;
        public string AttendeeId
        {
            get { return _attendeeId; }
        }


        /// <summary>
        /// public Konstruktor
        /// </summary>
        /// <param name="z">Eintrag</param>
        /// <param name="aId">AttendeeID</param>
        public AttendeeItem(Eintrag z , string aId)
        {
            _zeitEintrag = z;
            _attendeeId = aId;
        }

    }
}
