/*
 * An address book entry for a company that adds legal form, tax data and a contact person text to
 * the shared contact data; OrganizationList holds them all.
 */
namespace Zeitplaner.Business.Adressen
{
    /// <summary>
    /// Eine Firma oder Organisation des Adressbuchs
    /// </summary>
    public class Organization : BaseAddressBookItem
    {
        public string LegalForm { get; set; }
        public string TaxNumber { get; set; }
        public string UId { get; set; }
        public string ContactPartner { get; set; }
    }

    public class OrganizationList : BaseList<Organization>
    {
    }
}
