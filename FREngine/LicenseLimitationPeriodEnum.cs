/*
 * Limitation periods numbered from 0 (LLP_Hour) up to 5 (LLP_Infinite).
 */
namespace FREngine
{
	public enum LicenseLimitationPeriodEnum
	{
		LLP_Hour,
		LLP_Day,
		LLP_Week,
		LLP_Month,
		LLP_Year,
		LLP_Infinite
	}
}
