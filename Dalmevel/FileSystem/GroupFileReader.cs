/*
 * Parses a printer group (.grp) file in INI style. The first section is a header, named after the
 * printer, and each later section describes one page. ReadGroupFile sets the result's Status to
 * NotFound, Corrupt, InProgress, Cancelled or Complete. It loads pages only for Complete or
 * Cancelled jobs. If asked, it also reads each page's text, either from a companion text file or
 * by collecting text records from the page's EMF and grouping them into lines by vertical position
 * within the threshold. FindGroupFiles runs this on every .grp file in one folder.
 */
namespace Dalmevel.FileSystem
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Text;

    using MetaSupport;
    using DataModel.Data;
    using DataModel.Enums;
    using DataModel.Constants;
    using DataModel.Interfaces;
    using Utilities;

    
    public class GroupFileReader : IGroupFileReader
    {
        private const string IMAGE_FORMAT = "Image Format";
        private const string APPEND_IMAGE_ENABLED = "Append Image Enabled";
        private const string BITS_PER_PIXEL = "Bits Per Pixel";
        private const string DOCUMENT_NAME = "Document name";
        private const string TOTAL_NUMBER_OF_PAGES = "Total number of pages";
        private const string PRINT_STATUS = "Print status";
        private const string CRYSTAL_REPORTS_STR = "Crystal Reports";
        private const string FILENAME = "FileName";

        private const string PAGE_SECTION_START = "[Page ";
        private const string PAGE_FILENAME = "FileName";
        private const string TEXTFILENAME = "TextFileName";
        private const string ORIENTATION = "Orientation";
        private const string PAGE_WIDTH_IN_PIXELS = "Page width in pixels";
        private const string PAGE_HEIGHT_IN_PIXELS = "Page height in pixels";
        private const string X_DPI = "X DPI";
        private const string Y_DPI = "Y DPI";

        /// <summary>
        /// PrintStatus is lowercased before the switch, so these values must stay lowercase to ever
        /// match.
        /// </summary>
        private const string GRP_PRINT_STATUS_COMPLETE = "printing finished successfully";
        private const string GRP_PRINT_STATUS_INPROGRESS = "printing started";
        private const string GRP_PRINT_STATUS_CANCELLED = "print job was aborted";

        /// <summary>
        /// The search window is inclusive on both sides. With a threshold of 0, only fields with
        /// exactly the same Y share a line.
        /// </summary>
        private int threshold;

        /// <summary>
        /// Every tag here must be present with a non-empty value, or the file is Corrupt.
        /// </summary>
        private string[] REQUIRED_HEADER_TAGS = new string[]
            {
                IMAGE_FORMAT,
                APPEND_IMAGE_ENABLED,
                BITS_PER_PIXEL,
                DOCUMENT_NAME, 
                TOTAL_NUMBER_OF_PAGES, 
                PRINT_STATUS, 
            };

        /// <summary>
        /// TextFileName is optional and is deliberately not listed here.
        /// </summary>
        private string[] REQUIRED_PAGE_TAGS = new string[]
            {
                FILENAME,         
                ORIENTATION,      
                PAGE_WIDTH_IN_PIXELS, 
                PAGE_HEIGHT_IN_PIXELS,
                X_DPI,            
                Y_DPI,            
            };

        /// <param name="threshold">
        ///     The vertical distance within which text fields are treated as lying on the same line.
        /// </param>
        public GroupFileReader(int threshold)
        {
            this.threshold = threshold;
        }

        public GroupFile ReadGroupFile(string filename, bool readPageText)
        {

            Logger.Log(LogLevels.Information, "Loading group file: {0}", filename);

            // Callers get this object back on every path and must check Status, though a malformed
            // number or a repeated key still throws.
            GroupFile groupFile = new GroupFile(filename);

            List<IniSection> sections = new List<IniSection>();
            if (!File.Exists(filename))
            {
                groupFile.Status = GroupFileStatus.NotFound;
                return groupFile;
            }

            StreamReader reader;
            using (reader = new StreamReader(filename, Encoding.Default))
            {
                // Key/value lines that come before the first header go into this placeholder
                // section, which is never added to the list.
                IniSection section = new IniSection("Null");
                string line = reader.ReadLine();
                while (line != null)
                {
                    // Is this a section header?
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        // if we already have loaded a section then add it before creating a replacement
                        if (section.Name != "Null")
                        {
                            sections.Add(section);
                        }
                        string tempSection = line.TrimStart(new[] { '[' });
                        section = new IniSection(tempSection.TrimEnd(new[] { ']' }));
                    }
                    else
                    {
                        // Read variable
                        int equalsIndex = line.IndexOf('=');
                        // Any line without '=' makes the file Corrupt, including a blank line,
                        // because IndexOf returns -1 for an empty string.
                        if (equalsIndex < 0)
                        {
                            groupFile.Status = GroupFileStatus.Corrupt;
                            return groupFile;
                        }
                        // Neither part is trimmed, so "X DPI=300" gives the key "X DPI", while "X
                        // DPI = 300" gives the key "X DPI " and later fails page validation.
                        string variableName = line.Substring(0, equalsIndex);
                        // A non-header line without '=' marks the file as corrupt. A key repeated
                        // within one section makes the Add call throw.
                        string variableValue = line.Substring(line.IndexOf('=') + 1);
                        section.Values.Add(variableName, variableValue);
                    }
                    line = reader.ReadLine();
                }

                // The last section has no following header to flush it, so it is added here.
                if (section.Name != "Null")
                {
                    sections.Add(section);
                }
            }

            // The header must be the first section in the file.
            if (sections.Count == 0 || !ValidateHeaderSection(sections[0]))
            {
                groupFile.Status = GroupFileStatus.Corrupt;
                return groupFile;
            }

            // A non-numeric bits-per-pixel or page-count value makes Int32.Parse throw
            // FormatException out of this method.
            ReadHeaderSection(sections[0], ref groupFile);

            // Validate status
            switch (groupFile.PrintStatus.ToLowerInvariant())
            {
                case GRP_PRINT_STATUS_CANCELLED:
                    groupFile.Status = GroupFileStatus.Cancelled;
                    break;
               
                case GRP_PRINT_STATUS_INPROGRESS:
                    groupFile.Status = GroupFileStatus.InProgress;
                    break;
               
                case GRP_PRINT_STATUS_COMPLETE:
                    groupFile.Status = GroupFileStatus.Complete;
                    break;
               
                default:
                    groupFile.Status = GroupFileStatus.Corrupt;
                    break;             
            }

            // InProgress and Corrupt return here with no pages loaded.
            if (groupFile.Status != GroupFileStatus.Complete && groupFile.Status != GroupFileStatus.Cancelled)
            {
                return groupFile;
            }

            // Every section after the header is treated as a page, in file order, whatever its
            // name.
            sections.RemoveAt(0);
            foreach (IniSection section in sections)
            {
                if (!ValidatePageSection(section))
                {
                    groupFile.Status = GroupFileStatus.Corrupt;
                    return groupFile;
                }

                var filePath = section.Values[PAGE_FILENAME];
                // The page image file named in the section must exist on disk, or the whole group
                // is Corrupt.
                if (!File.Exists(filePath))
                {
                    groupFile.Status = GroupFileStatus.Corrupt;
                    return groupFile;
                }

                // PageFiles and Pages are filled in step, so the same index refers to the same
                // page in both.
                groupFile.PageFiles.Add(section.Values[PAGE_FILENAME]);
                GroupFilePage page = loadGroupFilePage(section);
                if (readPageText)
                {
                    // The printer name from the header is needed to open a device context when
                    // text must come from the metafile.
                    page.Text = ReadPageText(page, groupFile.Printer);
                }
                groupFile.Pages.Add(page);
            }

            return groupFile;
        }

        public List<GroupFile> FindGroupFiles(string directory, bool readPageText)
        {
            List<GroupFile> groupFiles = new List<GroupFile>();

            // Only the top folder is searched, for files matching "*.grp".
            string[] files = Directory.GetFiles(directory, string.Format("*.{0}", "grp"));
            foreach (string file in files)
            {
                // An exception thrown while reading one file ends the whole scan.
                groupFiles.Add(ReadGroupFile(file, readPageText));
            }
            return groupFiles;
        }

        private void ReadHeaderSection(IniSection iniSection, ref GroupFile groupFile)
        {

            // The header section's name, taken from "[...]", is used as the printer name.
            groupFile.Printer = iniSection.Name;
            groupFile.ImageFormat = iniSection.Values[IMAGE_FORMAT];
            string strAppendImageEnabled = iniSection.Values[APPEND_IMAGE_ENABLED];
            // "yes" or "true" in any case means enabled; any other value means disabled.
            if (strAppendImageEnabled.ToLower() == "yes" || strAppendImageEnabled.ToLower() == "true")
            {
                groupFile.AppendImageEnabled = true;
            }
            else
            {
                groupFile.AppendImageEnabled = false;
            }
            groupFile.BitsPerPixel = Int32.Parse(iniSection.Values[BITS_PER_PIXEL]);
            // Characters not allowed in folder names are replaced by spaces.
            groupFile.DocumentName = Core.ZdConst.ReplaceChar(iniSection.Values[DOCUMENT_NAME], Core.ZdConst.InvalidFolderChars, ' ');
            groupFile.TotalNumberOfPages = Int32.Parse(iniSection.Values[TOTAL_NUMBER_OF_PAGES]);
            groupFile.PrintStatus = iniSection.Values[PRINT_STATUS];

            // The check is case-sensitive.
            if (groupFile.DocumentName.Contains(CRYSTAL_REPORTS_STR))
            {
                groupFile.FromCrystalReports = true;
            }
            else
            {
                groupFile.FromCrystalReports = false;
            }
        }

        private bool ValidateHeaderSection(IniSection iniSection)
        {
            foreach (string tag in REQUIRED_HEADER_TAGS)
            {
                string value;
                if (!iniSection.Values.TryGetValue(tag, out value))
                {
                    return false;
                }

                if (string.IsNullOrEmpty(value))
                {
                    return false;
                }
            }
            return true;
        }

        private bool ValidatePageSection(IniSection iniSection)
        {
            foreach (string tag in REQUIRED_PAGE_TAGS)
            {
                string value;
                if (!iniSection.Values.TryGetValue(tag, out value))
                {
                    return false;
                }

                if (string.IsNullOrEmpty(value))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The number is the section name after its first five characters: "Page 12" gives " 12",
        /// which Int32.Parse accepts despite the leading space.
        /// </summary>
        private GroupFilePage loadGroupFilePage(IniSection section)
        {
            GroupFilePage page = new GroupFilePage();

            // "[Page 1]"
            page.Number = Int32.Parse(section.Name.Substring(5));
            page.FileName = section.Values[PAGE_FILENAME];
            // TextFileName stays null when the key is absent, and ReadPageText relies on that.
            if (section.Values.ContainsKey(TEXTFILENAME))
            {
                page.TextFileName = section.Values[TEXTFILENAME];
            }
            page.Orientation = section.Values[ORIENTATION];
            page.PageWidthInPixels = Int32.Parse(section.Values[PAGE_WIDTH_IN_PIXELS]);
            page.PageHeightInPixels = Int32.Parse(section.Values[PAGE_HEIGHT_IN_PIXELS]);
            page.XDpi = Int32.Parse(section.Values[X_DPI]);
            page.YDpi = Int32.Parse(section.Values[Y_DPI]);

            return page;
        }

        /// <summary>
        /// A named text file that exists is preferred; otherwise text is read from the page's
        /// metafile.
        /// </summary>
        private List<string> ReadPageText(GroupFilePage groupFilePage, string printerName)
        {
            // first try and read txt
            if (groupFilePage.TextFileName != null && File.Exists(groupFilePage.TextFileName))
            {
                return ReadTextFromTextFile(groupFilePage.TextFileName);
            }

            return ReadTextFromMetaFile(groupFilePage.FileName, printerName);
        }

        /// <summary>
        /// Returns one entry per line of the file, with line breaks removed.
        /// </summary>
        private List<string> ReadTextFromTextFile(string textFileName)
        {
            List<string> s = new List<string>();

            using (StreamReader sr = new StreamReader(textFileName))
            {
                string line = string.Empty;

                while ((line = sr.ReadLine()) != null)
                {
                    s.Add(line);
                }
            }

            return s;
        }

        /// <summary>
        /// Text records are collected first, then grouped into lines sorted top to bottom, and each
        /// line is turned into a string.
        /// </summary>
        private List<string> ReadTextFromMetaFile(string metaFileName, string printerName)
        {
            List<string> d = new List<string>();

            Metafile mf = new Metafile(metaFileName);

            ArrayList emfFields = new System.Collections.ArrayList();

            // The callback records the rectangle and string of each text-output record and returns
            // true so that enumeration continues.
            Graphics.EnumerateMetafileProc enumProc = new Graphics.EnumerateMetafileProc(
                (recordType, flags, dataSize, data, callbackData) =>
                {
                    switch (recordType)
                    {
                        case EmfPlusRecordType.EmfExtTextOutW:
                            {
                                EmfMetaSupport emfSupport = new EmfMetaSupport();

                                int left = 0;
                                int top = 0;
                                int right = 0;
                                int bottom = 0;

                                StringBuilder sb = new StringBuilder();

                                emfSupport.GetTextOutW(data, ref left, ref top, ref right, ref bottom, sb);
                                Rectangle rect = new Rectangle(left, top, right - left, bottom - top);
                                DataModel.Data.textField textField = new DataModel.Data.textField(rect, sb.ToString());
                                emfFields.Add(textField);
                                break;
                            }
                        case EmfPlusRecordType.EmfExtTextOutA:
                            {

                                EmfMetaSupport emfSupport = new EmfMetaSupport();

                                int left = 0;
                                int top = 0;
                                int right = 0;
                                int bottom = 0;
                                StringBuilder sb = new StringBuilder();

                                emfSupport.GetTextOutA(data, ref left, ref top, ref right, ref bottom, sb);
                                Rectangle rect = new Rectangle(left, top, right - left, bottom - top);
                                DataModel.Data.textField textField = new DataModel.Data.textField(rect, sb.ToString());
                                emfFields.Add(textField);

                                break;
                            }
                        // This record type supplies only a start point, so the field gets a 1x1
                        // rectangle at that point.
                        case EmfPlusRecordType.EmfSmallTextOut:
                            {
                                EmfMetaSupport emfSupport = new EmfMetaSupport();
                                int left = 0;
                                int top = 0;
                                StringBuilder sb = new StringBuilder();

                                emfSupport.GetSmallTextOut(data, ref left, ref top, sb);

                                Point p = new Point(left, top);
                                Size s = new Size(1, 1);
                                Rectangle r = new Rectangle(p, s);
                                DataModel.Data.textField textField = new DataModel.Data.textField(r, sb.ToString());
                                emfFields.Add(textField);
                                break;
                            }
                    }
                    return true;
                }
            );

            EmfMetaSupport emfSupport = new EmfMetaSupport();

            // Enumeration draws onto a Graphics built over a device context for the named printer.
            IntPtr hDC = emfSupport.GetPrintHdc(printerName);
            Graphics graphics = Graphics.FromHdc(hDC);

            // The callback runs during this call, so emfFields holds every text field once it
            // returns.
            graphics.EnumerateMetafile(mf, new Point(0, 0), enumProc);

            try
            {
                // Keys are line Y values, and SortedList keeps them ascending, so output lines run
                // from top to bottom.
                SortedList sortedList = new SortedList();
                sortedList.Clear();

                foreach (DataModel.Data.textField x in emfFields)
                {
                    bool startsNewLine = true;
                    int i;
                    for (i = x.rect.Y - threshold; i <= x.rect.Y + threshold; i++)
                    {
                        if (sortedList.ContainsKey(i))
                        {
                            startsNewLine = false;
                            break;
                        }
                    }

                    if (startsNewLine)
                    {
                        // The first field of a line fixes that line's key at its own Y.
                        textFields fields = new textFields(x.rect.Y);
                        fields.AddField(x);
                        sortedList.Add(x.rect.Y, fields);
                    }
                    else
                    {
                        ((textFields)sortedList[i]).AddField(x);
                    }
                }

                foreach (DictionaryEntry line in sortedList)
                {
                    // Each group yields one string, and lines with no text fields never appear.
                    d.Add(((textFields)line.Value).GetLine());
                }
            }
            finally
            {
                // These resources are released even if grouping throws.
                graphics.Dispose();
                mf.Dispose();
                emfSupport.DeletePrintHdc(ref hDC);
            }

            return d;
        }
    }
}
