using System.Drawing;

namespace Dalmevel.DataModel.Data
{
    /// <summary>
    /// One run of text on a page, with its bounds.
    /// </summary>
    public class textField
    {
        public Rectangle rect;
        public string text;

        public textField(Rectangle rect, string text)
        {
            this.rect = rect;
            this.text = text;
        }
    }
}
