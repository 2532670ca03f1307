/*
 * Shared base for people and organizations that stores a name, free text details and contact data
 * in lists. The constructor creates every list, and the private setters stop them from being
 * replaced, so the lists are never null and callers change only their contents. ToString gives the
 * display name that EmailAddress uses as mail name when asked to.
 */
using System.Collections.Generic;

namespace Zeitplaner.Business.Adressen
{
    /// <summary>
    /// Gemeinsame Basis von Person und Organisation: Name, Details und die Kontaktdaten
    /// </summary>
    public class BaseAddressBookItem : VersionableBaseItem
    {
        public BaseAddressBookItem()
        {
            Addresses = new List<Address>();
            Telephones = new List<Telefon>();
            FaxNumbers = new List<Telefon>();
            Emails = new List<EmailAddress>();
            Websites = new List<Website>();
            NameValueFields = new List<NameValueField>();
            BankAccounts = new List<BankAccount>();
            Images = new List<Bild>();
        }

        public string Name { get; set; }
        public string Details { get; set; }

        /// <summary>
        /// Verweise auf Einträge der gemeinsamen Adressliste
        /// </summary>
        public List<Address> Addresses { get; private set; }
        public List<Telefon> Telephones { get; private set; }
        public List<Telefon> FaxNumbers { get; private set; }
        public List<EmailAddress> Emails { get; private set; }
        public List<Website> Websites { get; private set; }
        public List<NameValueField> NameValueFields { get; private set; }
        public List<BankAccount> BankAccounts { get; private set; }
        public List<Bild> Images { get; private set; }

        public override string ToString()
        {
            // Returns an empty string instead of null when no name is set, so display code and
            // MailName always get a string.
            return Name ?? string.Empty;
        }
    }
}
