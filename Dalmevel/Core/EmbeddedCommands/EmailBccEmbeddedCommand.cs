using System.Collections;

namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// Collects the e-mail Bcc address lines, one per "%%[emailbcc: value]" line.
    /// </summary>
    public class EmailBccEmbeddedCommand : MultiValueParser, IEmbeddedCommand
    {
        public override string CommandStart
        {
            get { return "emailbcc"; }
        }

        public object Value
        {
            get { return new ArrayList(Items); }
        }
    }
}
