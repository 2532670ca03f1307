// Stands in for Outlook (Microsoft.Office.Interop.Outlook): a contact of the contacts folder.
using System;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Outlook's ContactItem is a COM interface with many more members, among them FullName, FileAs
    /// and Delete; this stub offers only the properties below.
    /// </summary>
    public class ContactItem
    {
        private readonly ItemDaten _daten = new ItemDaten(OlDefaultFolders.olFolderContacts);

        /// <summary>
        /// A new contact has no birthday or anniversary (Outlook's 4501-01-01).
        /// </summary>
        internal ContactItem()
        {
            Birthday = Anniversary = OutlookStore.KeinDatum;
            Gender = OlGender.olUnspecified;
        }

        public string LastName { get; set; } = string.Empty;
        public string FirstName { get; set; } = string.Empty;
        public string MiddleName { get; set; } = string.Empty;
        public string Body { get; set; } = string.Empty;
        public string CompanyName { get; set; } = string.Empty;
        public string Department { get; set; } = string.Empty;
        public string Title { get; set; } = string.Empty;
        public string Email1Address { get; set; } = string.Empty;
        public string Email1DisplayName { get; set; } = string.Empty;
        public string Email2Address { get; set; } = string.Empty;
        public string Email2DisplayName { get; set; } = string.Empty;
        public string Email3Address { get; set; } = string.Empty;
        public string Email3DisplayName { get; set; } = string.Empty;
        public string HomeTelephoneNumber { get; set; } = string.Empty;
        public string Home2TelephoneNumber { get; set; } = string.Empty;
        public string OtherTelephoneNumber { get; set; } = string.Empty;
        public string BusinessTelephoneNumber { get; set; } = string.Empty;
        public string Business2TelephoneNumber { get; set; } = string.Empty;
        public string CallbackTelephoneNumber { get; set; } = string.Empty;
        public string CarTelephoneNumber { get; set; } = string.Empty;
        public string MobileTelephoneNumber { get; set; } = string.Empty;
        public string HomeFaxNumber { get; set; } = string.Empty;
        public string OtherFaxNumber { get; set; } = string.Empty;
        public string BusinessFaxNumber { get; set; } = string.Empty;
        public string HomeAddress { get; set; } = string.Empty;
        public string HomeAddressCity { get; set; } = string.Empty;
        public string HomeAddressCountry { get; set; } = string.Empty;
        public string HomeAddressPostalCode { get; set; } = string.Empty;
        public string HomeAddressState { get; set; } = string.Empty;
        public string HomeAddressStreet { get; set; } = string.Empty;
        public string MailingAddress { get; set; } = string.Empty;
        public string MailingAddressCity { get; set; } = string.Empty;
        public string MailingAddressCountry { get; set; } = string.Empty;
        public string MailingAddressPostalCode { get; set; } = string.Empty;
        public string MailingAddressState { get; set; } = string.Empty;
        public string MailingAddressStreet { get; set; } = string.Empty;
        public string OtherAddress { get; set; } = string.Empty;
        public string OtherAddressCity { get; set; } = string.Empty;
        public string OtherAddressCountry { get; set; } = string.Empty;
        public string OtherAddressPostalCode { get; set; } = string.Empty;
        public string OtherAddressState { get; set; } = string.Empty;
        public string OtherAddressStreet { get; set; } = string.Empty;
        public string BusinessAddress { get; set; } = string.Empty;
        public string BusinessAddressCity { get; set; } = string.Empty;
        public string BusinessAddressCountry { get; set; } = string.Empty;
        public string BusinessAddressPostalCode { get; set; } = string.Empty;
        public string BusinessAddressState { get; set; } = string.Empty;
        public string BusinessAddressStreet { get; set; } = string.Empty;
        public string Profession { get; set; } = string.Empty;
        public string JobTitle { get; set; } = string.Empty;
        public string PersonalHomePage { get; set; } = string.Empty;
        public string BusinessHomePage { get; set; } = string.Empty;
        public string WebPage { get; set; } = string.Empty;
        public string IMAddress { get; set; } = string.Empty;
        public DateTime Birthday { get; set; }
        public DateTime Anniversary { get; set; }
        public OlGender Gender { get; set; }

        public string EntryID { get { return _daten.EntryID; } }
        public DateTime CreationTime { get { return _daten.CreationTime; } }
        public DateTime LastModificationTime { get { return _daten.LastModificationTime; } }

        /// <summary>
        /// Saves into the contacts folder (the first time) or updates the saved contact.
        /// </summary>
        public void Save()
        {
            // The folder holds this very object after the first Save, so later changes show to
            // anyone reading the folder even before the next Save, while Outlook stores them only
            // on Save; here Save merely stamps EntryID and times.
            _daten.Save(this);
        }
    }
}
