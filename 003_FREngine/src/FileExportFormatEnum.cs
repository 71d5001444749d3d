namespace FREngine
{
	/// <summary>
	/// Positional values as in _FileExportFormatEnum: FEF_RTF is 0 and FEF_PPTX is 11.
	/// </summary>
	public enum FileExportFormatEnum
	{
		FEF_RTF,
		FEF_HTML,
		FEF_XLS,
		FEF_PDF,
		FEF_DBF,
		FEF_Text,
		FEF_XML,
		FEF_PPT,
		FEF_PDFA,
		FEF_DOCX,
		FEF_XLSX,
		FEF_PPTX
	}
}
