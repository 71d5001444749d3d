namespace DocumentSplitter
{
    /// <summary>
    /// The document to split and the folder the split files are written to.
    /// </summary>
    public class PageSplit
    {
        public PageSplit(string sourceFile, string outputFolder)
        {
            SourceFile = sourceFile;
            OutputFolder = outputFolder;
        }

        public string SourceFile { get; private set; }

        public string OutputFolder { get; private set; }
    }
}
