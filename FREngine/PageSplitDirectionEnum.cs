/*
 * Split directions; PSD_NoneSplit is 2, not 0, so the default value is horizontal.
 */
namespace FREngine
{
	public enum PageSplitDirectionEnum
	{
		PSD_HorizontalSplit,
		PSD_VerticalSplit,
		PSD_NoneSplit
	}
}
