/*
 * Compression levels from 0 (low) to 2 (max), with PMRC_Custom at 3.
 */
namespace FREngine
{
	public enum PDFMRCCompressionLevelEnum
	{
		PMRC_LowCompression,
		PMRC_AvgCompression,
		PMRC_MaxCompression,
		PMRC_Custom
	}
}
