/*
 * Moon phases and seasons. The Twilight values are the standard solar altitudes in degrees.
 */
namespace Zeitplaner.Business.SunMoonCalc {
	public enum MoonPhase {
		NewMoon, FullMoon, FirstQuarter, LastQuarter
	}

	public enum Season {
		Spring, Summer, Autumn, Winter
	}

	public enum Twilight {
		Astronomical = -18,
		Nautical = -12,
		Civil = -6,
		None = 0,
	}

}
