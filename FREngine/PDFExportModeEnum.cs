/*
 * PDF export modes numbered 0 (PEM_TextOnly) through 3 (PEM_ImageOnly).
 */
namespace FREngine
{
	public enum PDFExportModeEnum
	{
		PEM_TextOnly,
		PEM_TextOnImage,
		PEM_ImageOnText,
		PEM_ImageOnly
	}
}
