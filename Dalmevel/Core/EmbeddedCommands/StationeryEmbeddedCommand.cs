namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// Collects the stationery files, one per "%%[stationery: value]" line.
    /// </summary>
    public class StationeryEmbeddedCommand : MultiValueParser, IEmbeddedCommand
    {
        public override string CommandStart
        {
            get { return "stationery"; }
        }

        public object Value
        {
            get { return Items.ToArray(); }
        }
    }
}
