/*
 * Versions start at 1 and skip 2, so the default value 0 names no member.
 */
namespace FREngine
{
	public enum PDFVersionEnum
	{
		PVN_Auto = 1,
		PVN_Version13 = 3,
		PVN_Version14 = 4,
		PVN_Version15 = 5,
		PVN_Version16 = 6
	}
}
