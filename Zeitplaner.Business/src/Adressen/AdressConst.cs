/*
 * Enums for address data. Several members are aliases that share a value: None equals Undefined,
 * and ARBEIT equals Business.
 */
namespace Zeitplaner.Business.Adressen
{
    public enum Gender { Undefined, Male, Female, None = Undefined }
    public enum TelUsage { Undefined, Private, Business, PRIVAT = Private, ARBEIT = Business, Geschaeftlich = Business }
    public enum FamilyStatus { Undefined, Single, Married, Divorced, Widowed}
    public enum AddressOption { WithStreet, WithPostfach, Adresse = WithStreet, Postfach = WithPostfach }

}
