/*
 * Processing stages numbered from PPS_Open (0) to PPS_UserUpdate (5).
 */
namespace FREngine
{
	public enum PageProcessingStageEnum
	{
		PPS_Open,
		PPS_Analysis,
		PPS_Recognition,
		PPS_Synthesis,
		PPS_Export,
		PPS_UserUpdate
	}
}
