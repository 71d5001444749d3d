namespace Dalmevel.Core
{
    /// <summary>
    /// Whether PDF sections are drawn and counted by the PDF renderer (FoxitPdf); off by default,
    /// which shows PDF pages as the placeholder image.
    /// </summary>
    public static class PdfRenderer
    {
        public static bool Enabled { get; set; }
    }
}
