namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// Collects the PDF files to append, one per "%%[pdffile: value]" line.
    /// </summary>
    public class PDFFileEmbeddedCommand : MultiValueParser, IEmbeddedCommand
    {
        public override string CommandStart
        {
            get { return "pdffile"; }
        }

        public object Value
        {
            get { return Items.ToArray(); }
        }
    }
}
