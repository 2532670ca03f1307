/*
 * Bank and BankAccount are plain data holders: a Bank carries identifying and tax fields,
 * BankListe keeps all banks, and each BankAccount refers to one Bank object.
 */
namespace Zeitplaner.Business.Adressen
{
    /// <summary>
    /// Eine Bank; Bankkonten verweisen darauf
    /// </summary>
    public class Bank : VersionableBaseItem
    {
        public string Name { get; set; }
        public string Details { get; set; }
        public string Bic { get; set; }
        public string Blz { get; set; }
        public string LegalForm { get; set; }
        public string TaxNumber { get; set; }
        public string UId { get; set; }
    }

    public class BankListe : BaseList<Bank>
    {
    }

    /// <summary>
    /// Konto einer Person oder Organisation
    /// </summary>
    public class BankAccount
    {
        public string Name { get; set; }
        public string AccountNumber { get; set; }
        public string Iban { get; set; }
        /// <summary>
        /// BankAccount does not derive from BaseItem, so it has no ID of its own and points to the
        /// bank object directly.
        /// </summary>
        public Bank Bank { get; set; }
    }
}
