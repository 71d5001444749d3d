namespace FREngine
{
	/// <summary>
	/// PDF/A compliance of an export; only the member the converter uses is declared.
	/// </summary>
	public enum PDFAComplianceModeEnum
	{
		CM_ImageOnly
	}
}
