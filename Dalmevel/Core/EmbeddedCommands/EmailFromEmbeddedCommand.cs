/*
 * Embedded command that takes a sender address from lines matched by its CommandStart key, using
 * the inherited ParseSingleValue. The last non-empty value is kept until Reset clears it, and both
 * Value and ValueForLog return it.
 */
using System;

namespace Dalmevel.Core.EmbeddedCommands
{
    public class EmailFromEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {
        private string emailFrom = String.Empty;

        /// <summary>
        /// The return value tells EmbeddedCommandsStorage whether this command took the line. A
        /// match with an empty value still returns true but keeps the previous address.
        /// </summary>
        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string emailFrom = String.Empty;
            bool hasValue = ParseSingleValue(line, CommandStart, out emailFrom, fromCrystalReports);
            if (hasValue == true && emailFrom != String.Empty)
            {
                this.emailFrom = emailFrom;
            }
            return hasValue;
        }

        public void Reset()
        {
            emailFrom = String.Empty;
        }

        public string CommandStart
        {
            get { return "emailfrom"; }
        }

        public string Name
        {
            get { return "EmailFromEmbeddedCommand"; }
        }

        public object Value
        {
            get { return emailFrom; }
        }

        public bool Exist
        {
            get { return true; }
        }

        public string ValueForLog
        {
            get { return emailFrom; }
        }
    }
}
