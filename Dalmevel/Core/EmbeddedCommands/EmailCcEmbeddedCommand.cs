using System.Collections;

namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// Collects the e-mail Cc address lines, one per "%%[emailcc: value]" line.
    /// </summary>
    public class EmailCcEmbeddedCommand : MultiValueParser, IEmbeddedCommand
    {
        public override string CommandStart
        {
            get { return "emailcc"; }
        }

        public object Value
        {
            get { return new ArrayList(Items); }
        }
    }
}
