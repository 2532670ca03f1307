/*
 * Small contact data holders for the address book lists: phone numbers with a usage kind, e-mail
 * addresses, websites, messenger names, free named fields and image paths. EmailAddress alone
 * keeps a link to its owning entry, so its display name can follow that entry's name.
 */
namespace Zeitplaner.Business.Adressen
{
    /// <summary>
    /// Telefon- oder Faxnummer
    /// </summary>
    public class Telefon
    {
        public Telefon()
        {
        }

        /// <summary>
        /// Convenience form that sets only the number; TelUsage keeps its default value.
        /// </summary>
        public Telefon(string number)
        {
            Number = number;
        }

        public string Number { get; set; }
        public TelUsage TelUsage { get; set; }
    }

    /// <summary>
    /// E-Mail-Adresse eines Adressbucheintrags
    /// </summary>
    public class EmailAddress
    {
        /// <summary>
        /// The entry whose ToString supplies MailName while PersonNameAsEmailName is set; it is
        /// fixed at construction.
        /// </summary>
        private readonly BaseAddressBookItem _owner;
        private string _mailName;

        public EmailAddress(BaseAddressBookItem owner)
        {
            _owner = owner;
        }

        public string MailAddress { get; set; }

        /// <summary>
        /// Anzeigename; bei PersonNameAsEmailName der Name des Eintrags
        /// </summary>
        public string MailName
        {
            // While the flag is set the stored name is ignored but kept, so clearing the flag
            // brings it back.
            get { return PersonNameAsEmailName ? _owner.ToString() : _mailName; }
            // Setting always stores the value, even while the owner's name is being shown.
            set { _mailName = value; }
        }

        public bool PersonNameAsEmailName { get; set; }
    }

    public class Website
    {
        public string Name { get; set; }
        public string WebsiteAddress { get; set; }
    }

    public class Messenger
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// frei benanntes Feld
    /// </summary>
    public class NameValueField
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class Bild
    {
        public string ImgPath { get; set; }
    }
}
