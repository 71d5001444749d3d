/*
 * Paragraph alignments: left 0, center 1, right 2, justify 3.
 */
namespace FREngine
{
	public enum ParagraphAlignmentEnum
	{
		PA_Left,
		PA_Center,
		PA_Right,
		PA_Justify
	}
}
