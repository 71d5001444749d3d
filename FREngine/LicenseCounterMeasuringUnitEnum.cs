/*
 * Units a license counter measures: pages (0) or characters (1).
 */
namespace FREngine
{
	public enum LicenseCounterMeasuringUnitEnum
	{
		LCM_Pages,
		LCM_Characters
	}
}
