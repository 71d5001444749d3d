using System.Collections.Generic;

namespace Dalmevel.DataModel.Data
{
    /// <summary>
    /// One page of a print job: its image file, optional text file, size and text.
    /// </summary>
    public class GroupFilePage
    {
        public GroupFilePage()
        {
            Text = new List<string>();
        }

        public int Number { get; set; }
        public string FileName { get; set; }
        public string TextFileName { get; set; }
        public string Orientation { get; set; }
        public int PageWidthInPixels { get; set; }
        public int PageHeightInPixels { get; set; }
        public int XDpi { get; set; }
        public int YDpi { get; set; }
        public List<string> Text { get; set; }
    }
}
