using System.Collections.Generic;
using System.Linq;

namespace Dalmevel.DataModel.Data
{
    /// <summary>
    /// The text runs of one line of a page, keyed by the line's Y.
    /// </summary>
    public class textFields
    {
        private readonly List<textField> fields = new List<textField>();

        public textFields(int y)
        {
            Y = y;
        }

        public int Y { get; private set; }

        public void AddField(textField field)
        {
            fields.Add(field);
        }

        /// <summary>
        /// The runs from left to right, separated by a space.
        /// </summary>
        public string GetLine()
        {
            return string.Join(" ", fields.OrderBy(f => f.rect.X).Select(f => f.text));
        }
    }
}
