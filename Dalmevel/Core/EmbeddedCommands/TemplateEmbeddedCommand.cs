namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// Collects the template files, one per "%%[template: value]" line.
    /// </summary>
    public class TemplateEmbeddedCommand : MultiValueParser, IEmbeddedCommand
    {
        public override string CommandStart
        {
            get { return "template"; }
        }

        public object Value
        {
            get { return Items.ToArray(); }
        }
    }
}
