using System;

namespace Zeitplaner.Business
{
	/// <summary>
	/// Serializable enum: saved holiday definitions store these ordinals, so keep the order. The
	/// Holidayx kinds are relative to another holiday.
	/// </summary>
	[Serializable]
	public enum HolidayType
	{
		FixDate,
		NthFirstWeekDayInMonth,
		NthLastWeekDayInMonth,
		NDaysBeforeHolidayx,
		NDaysAfterHolidayx,
		NthWeekdayBeforeHolidayx,
		NthWeekdayAfterHolidayx,
		EasterSunday,
		SpringStart,
		SummerStart,
		AutumnStart,
		WinterStart,
	}
}
