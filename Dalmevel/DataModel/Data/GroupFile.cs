/*
 * Holds what a print job's group file describes: header values such as printer, image format and
 * page count, plus the page file names, the parsed pages and the associated files.
 */
using System.Collections.Generic;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.DataModel.Data
{
    /// <summary>
    /// A print job as its group file (.grp) describes it: header values and pages.
    /// </summary>
    public class GroupFile
    {
        /// <summary>
        /// Only FileName is taken here; the three lists start empty and all other values stay at
        /// their defaults until a reader fills them.
        /// </summary>
        public GroupFile(string fileName)
        {
            FileName = fileName;
            PageFiles = new List<string>();
            Pages = new List<GroupFilePage>();
            AssociatedFiles = new List<string>();
        }

        public string FileName { get; set; }
        public GroupFileStatus Status { get; set; }
        public string PrintStatus { get; set; }
        public string Printer { get; set; }
        public string ImageFormat { get; set; }
        public bool AppendImageEnabled { get; set; }
        public int BitsPerPixel { get; set; }
        public string DocumentName { get; set; }
        public int TotalNumberOfPages { get; set; }
        public bool FromCrystalReports { get; set; }
        public List<string> PageFiles { get; set; }
        public List<GroupFilePage> Pages { get; set; }
        public List<string> AssociatedFiles { get; set; }
    }
}
