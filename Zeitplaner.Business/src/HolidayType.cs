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

		// Other names for the same kinds, as DefaultData.cs, FeiertagsListenFenster.cs and
		// FeiertagsDialog.cs use them. They are aliases, so the stored ordinals stay the same.
		FixedDate = FixDate,
		AbsoluteDate = FixDate,
		EinzelnerTag = FixDate,
		WeekdayInMonth = NthFirstWeekDayInMonth,
		WeekdayOfMonth = NthFirstWeekDayInMonth,
		NterWochentag = NthFirstWeekDayInMonth,
		LastWeekdayInMonth = NthLastWeekDayInMonth,
		WeekdayOfMonthBackwardCount = NthLastWeekDayInMonth,
		NterWochentagImMonatVor = NthLastWeekDayInMonth,
		DaysBeforeHoliday = NDaysBeforeHolidayx,
		DaysBeforeDay = NDaysBeforeHolidayx,
		NTageVor = NDaysBeforeHolidayx,
		DaysAfterHoliday = NDaysAfterHolidayx,
		DaysAfterDay = NDaysAfterHolidayx,
		NTageNach = NDaysAfterHolidayx,
		WeekdayBeforeHoliday = NthWeekdayBeforeHolidayx,
		WeekdayBeforeDay = NthWeekdayBeforeHolidayx,
		NterWochentagVorFeiertag = NthWeekdayBeforeHolidayx,
		WeekdayAfterDay = NthWeekdayAfterHolidayx,
		NterWochentagNachFeiertag = NthWeekdayAfterHolidayx,
		Easter = EasterSunday,
		AstroSpring = SpringStart,
		AstroSummer = SummerStart,
		AstroAutumn = AutumnStart,
		AstroWinter = WinterStart,

		// FeiertagsDialog shows no inputs for these five, as for the five kinds that have none
		// (Easter and the four season starts). It offers holidays all but the four Rollende... and
		// special days all but SonstoerungInklPuffer: with this mapping season starts are special
		// days only and Easter is a holiday only.
		SonstoerungInklPuffer = EasterSunday,
		RollendeSonstoerung = SpringStart,
		RollendeSonstoerungInklPuffer = SummerStart,
		RollendeWiederholungssperrzeit = AutumnStart,
		RollendeWiederholungssperrzeitInklPuffer = WinterStart,
	}
}
