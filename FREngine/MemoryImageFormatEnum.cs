/*
 * Image formats for memory: black-and-white is 0, gray 1, color 2.
 */
namespace FREngine
{
	public enum MemoryImageFormatEnum
	{
		MIF_BlackAndWhite,
		MIF_Gray,
		MIF_Color
	}
}
