/*
 * Holds six static readonly XML file names; being readonly fields rather than const, callers read
 * them at run time instead of compiling them in.
 */
namespace Zeitplaner.Data
{
	public static class FileNames
	{
		public static readonly string Ferien = "ferientermine.xml";
		public static readonly string Feiertage = "feiertage.xml";
		public static readonly string SpecialDays = "specialdays.xml";
		public static readonly string Namenstage = "namenstage.xml";
		public static readonly string LocationProfiles = "location.xml";
		public static readonly string MruFiles = "mrufiles.xml";
	}
}
