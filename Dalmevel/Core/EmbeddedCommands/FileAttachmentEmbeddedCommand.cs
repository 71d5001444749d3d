namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// Collects the files attached to the e-mail as they are, one per "%%[fileattachment: value]" line.
    /// </summary>
    public class FileAttachmentEmbeddedCommand : MultiValueParser, IEmbeddedCommand
    {
        public override string CommandStart
        {
            get { return "fileattachment"; }
        }

        public object Value
        {
            get { return Items; }
        }
    }
}
