using Zeitplaner.Business;

namespace Zeitplaner.Data
{
    /// <summary>
    /// Zwischenspeicher für die Aktualisierung des AdrIds.
    /// </summary>
    public class AddressItem
    {
        /// <summary>
        /// Unlike AttendeeItem, both values stay settable after construction, so the stored address
        /// ID can be replaced later for the same entry.
        /// </summary>
        private Eintrag _eintrag;
        /// <summary>
        /// Zeitplaner-Eintrag
        /// </summary>
        public Eintrag Eintrag
        {
            get { return _eintrag; }
            set { _eintrag = value; }
        }

        private string _adrId;
        /// <summary>
        /// Id des Adress-Eintrags bei Outlook.
        /// </summary>
        public string AdrId
        {
            get { return _adrId; }
            set { _adrId = value; }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="eintrag">Zeitplaner-Eintrag</param>
        /// <param name="adrId">Outlook-Id des Adress-Eintrags</param>
        public AddressItem(Eintrag eintrag, string adrId)
        {
            this._eintrag = eintrag;
            this._adrId = adrId;
        }
    }
}
