/*
 * Weekday constants, numbered from Montag as 0 through Sonntag as 6.
 */
namespace Zeitplaner.Business.CalendarCalc
{
	/// <summary>
	/// Wochentag-Kostanten:
	/// Montag..Sonntag
	/// </summary>
	public enum TagDerWoche
	{
		Montag, Dienstag, Mittwoch, Donnerstag, Freitag, Samstag, Sonntag
	}

}
