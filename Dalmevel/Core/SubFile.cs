/*
 * Parses a plain-text sub file as soon as an instance is constructed, collecting a page count and,
 * for each page block, the raw lines between its start and end markers. ReadSubFile reads line by
 * line: a TotalPages: line sets TotalPages, a [Page N] line opens a block that is read until an
 * exact [EndPage] line, and every other line is skipped.
 */
using System.Collections.Generic;
using System.IO;

using Dalmevel.DataModel.Enums;
using Dalmevel.Utilities;

using IC = Dalmevel.Utilities;

namespace Dalmevel.Core
{
    internal class SubFile
    {
        private const string SUB_HEADER_START = "[StartHeader]";
        private const string SUB_HEADER_END = "[EndHeader]";
        private const string SUB_TOTAL_PAGES = "TotalPages:";
        private const string SUB_PAGE_START = "[Page ";
        private const string SUB_PAGE_END = "[EndPage]";

        public string FileName { get; private set; }

        public int TotalPages { get; private set; }

        public Dictionary<int, List<string>> EmbeddedCommands { get; private set; }

        public SubFile(string filename)
        {
            IC.Logger.Log(LogLevels.Trace, "SubFile()");
            FileName = filename;
            EmbeddedCommands = new Dictionary<int, List<string>>();
            ReadSubFile();
        }

        private void ReadSubFile()
        {
            Logger.Log(LogLevels.Trace, string.Format("SubFile.ReadSubFile() of {0}", FileName));

            using (StreamReader file = new StreamReader(FileName))
            {
                string line;
                while ((line = file.ReadLine()) != null)
                {
                    if (line.StartsWith(SUB_TOTAL_PAGES))
                    {
                        // int.Parse tolerates surrounding spaces, so "TotalPages: 5" gives 5; a
                        // repeated line overwrites the value, and TotalPages stays 0 if the line
                        // never appears.
                        TotalPages = int.Parse(line.Substring(SUB_TOTAL_PAGES.Length));
                        Logger.Log(LogLevels.Trace, string.Format("Total pages of {0}", TotalPages));
                        continue;
                    }

                    if (line.StartsWith(SUB_PAGE_START))
                    {
                        Logger.Log(LogLevels.Trace, "Found start page tag");
                        // For "[Page 3]" the text after the six-character prefix is "3]", and
                        // trimming the bracket leaves 3; non-numeric text makes int.Parse throw.
                        var pageNumber = int.Parse(line.Substring(SUB_PAGE_START.Length).TrimEnd(']'));

                        var commands = new List<string>();
                        while (true)
                        {
                            line = file.ReadLine();
                            if (line == null)
                            {
                                // Reaching end of file inside an open page block means the file is
                                // truncated, reported with a translated message.
                                throw new ZDBatchLoadFailedException(Translator.GetTranslatedString("errormsg.subfilecorrupt"));
                            }

                            // The match is exact and case-sensitive, so a trailing space keeps the
                            // block open and the line is stored as a command instead.
                            if (line.Equals(SUB_PAGE_END))
                            {
                                Logger.Log(LogLevels.Trace, "Found end page tag");
                                break;
                            }

                            commands.Add(line);
                        }

                        // A page number that appears twice makes Dictionary.Add throw, so each
                        // page can have only one block.
                        EmbeddedCommands.Add(pageNumber, commands);
                    }
                }
            }
        }
    }
}
