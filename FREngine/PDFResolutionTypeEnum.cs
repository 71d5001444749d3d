namespace FREngine
{
	/// <summary>
	/// Resolution of the images in an exported PDF; only the member the converter uses is declared.
	/// </summary>
	public enum PDFResolutionTypeEnum
	{
		PRTE_BEST
	}
}
