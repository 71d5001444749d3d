using System.Collections;

namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// Collects the e-mail To address lines, one per "%%[email: value]" line.
    /// </summary>
    public class EmailEmbeddedCommand : MultiValueParser, IEmbeddedCommand
    {
        public override string CommandStart
        {
            get { return "email"; }
        }

        public object Value
        {
            get { return new ArrayList(Items); }
        }
    }
}
