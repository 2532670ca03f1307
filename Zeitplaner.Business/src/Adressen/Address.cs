/*
 * Holds a postal address as plain settable properties, with separate lists of phone and fax
 * numbers; AddressList keeps addresses in the shared list base, which supplies lookup by ID and
 * change notification.
 */
using System.Collections.Generic;

namespace Zeitplaner.Business.Adressen
{
    /// <summary>
    /// Eine Anschrift (Straße oder Postfach); Personen und Organisationen verweisen darauf
    /// </summary>
    public class Address : VersionableBaseItem
    {
        /// <summary>
        /// Both number lists start empty, so callers can add entries right away; the public setters
        /// can still replace either list.
        /// </summary>
        public Address()
        {
            TelNumbers = new List<Telefon>();
            FaxNumbers = new List<Telefon>();
        }

        public string Name { get; set; }
        public AddressOption AddressOption { get; set; }
        public string Street { get; set; }
        public string StreetNumber { get; set; }
        public string Postfach { get; set; }
        public string AdrAddInfo { get; set; }
        public string Plz { get; set; }
        public string City { get; set; }
        public string Region { get; set; }
        public string Country { get; set; }
        public List<Telefon> TelNumbers { get; set; }
        public List<Telefon> FaxNumbers { get; set; }
    }

    public class AddressList : BaseList<Address>
    {
    }
}
