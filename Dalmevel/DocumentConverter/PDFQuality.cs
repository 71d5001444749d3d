namespace Dalmevel.DocumentConverter
{
    /// <summary>
    /// Quality of the PDFs written, as set in config.xml.
    /// </summary>
    public enum PDFQuality { Better, Smaller, EqualSize }
}
