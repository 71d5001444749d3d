/*
 * Each class keeps the value of one embedded command found in document text, named by its
 * CommandStart keyword, and all of them are driven through the IEmbeddedCommand members. A caller
 * passes lines to ProcessLine, which gives the line to a base-class parser and, when that parser
 * reports a match, stores or merges the parsed value. Reset clears what earlier lines stored, so
 * one object can be reused for another document. Most single-value commands keep the last
 * non-empty value they see, fax, print and archive folder commands collect several entries, and
 * delivery options are replaced by each line. Value returns the stored result, ValueForLog gives a
 * text form of it, and Exist tells callers whether the value should count as given. FieldItem and
 * AttachmentItem are small holders for field and attachment data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dalmevel.Utilities;
using Dalmevel.MetaSupport;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// Parse the embedded fax command.
    /// </summary>
    public class FaxEmbeddedCommand : FaxParser, IEmbeddedCommand
    {

        /// <summary>
        /// Collected fax targets in arrival order, one string for each line that parsed and was
        /// cleaned without an exception. Only Reset empties the list.
        /// </summary>
        ArrayList faxAddresses = new ArrayList();

        /// <summary>
        /// Parses one line with ParseFax. On success it cleans the address and appends "address",
        /// "address@from" or "address@from@priority" to the list. The return value is the parser's
        /// result, even when an expected exception made the append step skip the line.
        /// </summary>
        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string faxAddress = string.Empty;
            string from = string.Empty;
            string priority = string.Empty;

            bool parsedOK = ParseFax(line, out faxAddress, out from, out priority, fromCrystalReports);

            // The line was parsed OK, add it to the list.
            if (parsedOK)
            {
                try
                {
                    // Characters listed in ZdConst.InvalidFolderChars become spaces before the
                    // trim, so such a character at either end is removed by the trim that follows.
                    faxAddress = ZdConst.ReplaceChar(faxAddress, ZdConst.InvalidFolderChars, ' ');      // Take out invalid chars
                    faxAddress = faxAddress.Trim();

                    string faxEmbCommand = faxAddress;
                    // Priority is only appended after a from part. Example: address " 555 123 ",
                    // from "Sales" and priority "urgent" give "555 123@Sales@urgent". With an
                    // empty from and priority "urgent", the result is just "555 123".
                    if (from != string.Empty)
                    {
                        faxEmbCommand += "@" + from;
                        if (priority != string.Empty)
                        {
                            faxEmbCommand += "@" + priority;
                        }
                    }

                    faxAddresses.Add(faxEmbCommand);
                }
                catch (Exception ex)
                {
                    // Every exception is logged first. ArgumentException and FormatException stop
                    // here, so the line is dropped while ProcessLine still returns true. Any other
                    // exception type is rethrown to the caller.
                    Logger.Log(LogLevels.logWARN, ex, "EmbeddedCommand.FindEmbeddedCommands(): Error in embedded command fax {0}");
                    if (!(ex is ArgumentException) && !(ex is FormatException))       // Anticipated exceptions are ignored
                    {
                        throw;
                    }
                }
            }

            return parsedOK;
        }

        public void Reset()
        {
            // Empties the collected addresses so the next document starts with none.
            faxAddresses.Clear();
        }

        /// <summary>
        /// The name of the embedded command.
        /// </summary>
        public string CommandStart
        {
            // Keyword the base parsers look for at the start of a command line.
            get { return "fax"; }
        }

        public string Name
        {
            get { return "FaxEmbeddedCommand"; }
        }

        public object Value
        {
            // Builds a new string array from the list on each read, so a caller's array is not
            // changed by later ProcessLine or Reset calls.
            get { return faxAddresses.ToArray(typeof(string)); }
        }

        public bool Exist
        {
            get { return true; }
        }

        public string ValueForLog
        {
            get 
            {
                string valueForLog = string.Empty;
                // Each entry gets a trailing semicolon, the last one included. Example: entries
                // "a@x" and "b" give "a@x;b;". An empty list gives an empty string.
                foreach (object faxRecipient in faxAddresses)
                {
                    valueForLog += faxRecipient.ToString() + ';';
                }
                return valueForLog;
            }
        }

    }

    /// <summary>
    /// Parse the embedded print command.
    /// </summary>
    public class PrintEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {

        /// <summary>
        /// Printer names in arrival order. Duplicates are kept, and each parsed non-empty line adds
        /// one entry.
        /// </summary>
        ArrayList printerNames = new ArrayList();

        /// <summary>
        /// Only a successful parse with a non-empty name adds an entry. A successful parse with an
        /// empty value still returns true and adds nothing.
        /// </summary>
        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string printer = string.Empty;
            bool parsedOK = ParseSingleValue(line, CommandStart, out printer, fromCrystalReports);

            if (parsedOK && printer != string.Empty)
            {
                printerNames.Add(printer);
            }

            return parsedOK;
        }

        public void Reset()
        {
            // Removes every collected printer name.
            printerNames.Clear();
        }

        /// <summary>
        /// The name of the embedded command.
        /// </summary>
        public string CommandStart
        {
            get { return "print"; }
        }

        public string Name
        {
            get { return "PrintEmbeddedCommand"; }
        }

        public object Value
        {
            // Returns the live ArrayList rather than a copy, so later ProcessLine or Reset calls
            // change what a caller already holds.
            get { return printerNames; }
        }

        public bool Exist
        {
            get { return true; }
        }

        public string ValueForLog
        {
            get 
            {
                string valueForLog = string.Empty;
                // Same semicolon-terminated format as the fax log text, for example
                // "Laser1;Laser2;".
                foreach (object printer in printerNames)
                {
                    valueForLog += printer.ToString() + ';';
                }
                return valueForLog;
            }
        }

    }

    /// <summary>
    /// Parse the embedded delivery method command.
    /// </summary>
    public class DeliveryEmbeddedCommand : GenericParser, IEmbeddedCommand
    {
        /// <summary>
        /// Distinct delivery types from the most recent line that parsed with at least one option,
        /// in order of first appearance in that line.
        /// </summary>
        private List<DeliveryType> deliveryOptions = new List<DeliveryType>();
        /// <summary>
        /// Read by Value to decide whether more than one delivery option is handed out.
        /// </summary>
        private bool isBatchLicensed;

        public DeliveryEmbeddedCommand(bool isBatchLicensed)
        {
            this.isBatchLicensed = isBatchLicensed;
        }

        /// <summary>
        /// Each successful line that has options replaces the earlier list instead of adding to it.
        /// Every option is lower-cased and then parsed case-sensitively, so only enum names written
        /// in lower case can match. Enum.Parse also accepts numeric text.
        /// </summary>
        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            List<string> deliveryMethodOptions = null;

            bool parsedOK = Parse(line, CommandStart, out deliveryMethodOptions, fromCrystalReports);
            // A parsed line with zero options leaves the previous list as it was, and it still
            // returns true.
            if (parsedOK && deliveryMethodOptions.Count > 0)
            {
                deliveryOptions.Clear();

                DeliveryType deliveryMethodOption;
                foreach (string sMethodOption in deliveryMethodOptions)
                {
                    try
                    {
                        // Example: options "Email", "email" and "bogus" all reach Enum.Parse in
                        // lower case. If "email" is a member, it is stored once and "bogus" is
                        // skipped after logging.
                        deliveryMethodOption = (DeliveryType)Enum.Parse(typeof(DeliveryType), sMethodOption.ToLower(), false);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(LogLevels.logERROR, ex, "DeliveryEmbeddedCommand:ProcessLine() enum parse error");
                        // Only these two exception types are treated as a bad option and skipped.
                        // Anything else is rethrown after logging.
                        if (ex is ArgumentException || ex is System.InvalidCastException)
                        {
                            continue;                           // Just ignore and skip - we're being lenient.
                        }
                        else
                        {
                            throw;
                        }
                    }
                    // Stops a type from being added twice when a line repeats an option.
                    if (!deliveryOptions.Contains(deliveryMethodOption))
                    {
                        deliveryOptions.Add(deliveryMethodOption);
                    }
                }
            }

            return parsedOK;
        }

        public void Reset()
        {
            // Empties the option list. The licence flag set in the constructor stays as it was.
            deliveryOptions.Clear();
        }

        /// <summary>
        /// The name of the embedded command.
        /// </summary>
        public string CommandStart
        {
            get { return "deliveryoption"; }
        }

        public string Name
        {
            get { return "DeliveryEmbeddedCommand"; }
        }

        public object Value
        {
            get 
            {
                // With a batch licence, every collected option is returned in stored order.
                if (isBatchLicensed)
                {
                    return deliveryOptions;
                }
                else
                {
                    // Without a batch licence, the stored list itself is cut to its first entry.
                    // The dropped options are then gone for later Value and ValueForLog reads too.
                    // Example: [A, B, C] becomes [A]. An empty list stays empty.
                    if (deliveryOptions != null && deliveryOptions.Count > 1)
                    {
                        deliveryOptions.RemoveRange(1, deliveryOptions.Count - 1);
                    }
                    return deliveryOptions;
                }
            }
        }

        public bool Exist
        {
            get { return true; }
        }

        public string ValueForLog
        {
            get 
            {
                string valueForLog = string.Empty;
                // Enum names, each followed by a semicolon.
                foreach (DeliveryType deliveryMethodOption in deliveryOptions)
                {
                    valueForLog += deliveryMethodOption.ToString() + ';';
                }
                return valueForLog;
            }
        }

    }

    /// <summary>
    /// Parse the embedded outputfilename command
    /// </summary>
    public class OutNameEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {

        /// <summary>
        /// Last non-empty output name, possibly shortened to fit the length limit below.
        /// </summary>
        string outputFileName = string.Empty;

        /// <summary>
        /// Only a successful parse with a non-empty name replaces the stored name. Earlier names
        /// are overwritten, not joined.
        /// </summary>
        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string outName = string.Empty;
            bool parsedOK = ParseSingleValue(line, CommandStart, out outName, fromCrystalReports);

            if (parsedOK && outName != string.Empty)
            {
                // The limit is 260 minus the length of the local folder path. Example: with a
                // 60-character local folder the threshold is 200, so a name of 200 or more
                // characters is cut to its first 194. GetLocalFolder is called once for the test
                // and again for the cut.
                if (outName.Length >= 260 - ZDFileInfo.GetLocalFolder().Length)
                {
                    outName = outName.Substring(0, 260 - ZDFileInfo.GetLocalFolder().Length - 6);           // 6 so we get room for an extension if required
                }
                outputFileName = outName;
            }

            return parsedOK;
        }

        public void Reset()
        {
            // Clears the name so a later document does not inherit it.
            outputFileName = string.Empty;
        }

        /// <summary>
        /// The name of the embedded command.
        /// </summary>
        public string CommandStart
        {
            get { return "outputfilename"; }
        }

        public string Name
        {
            get { return "OutNameEmbeddedCommand"; }
        }

        public object Value
        {
            get { return outputFileName; }
        }

        public bool Exist
        {
            get { return true; }
        }

        public string ValueForLog
        {
            get { return outputFileName; }
        }

    }

    /// <summary>
    /// Parse the embedded classtype command.
    /// </summary>
    public class ClassTypeEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {

        /// <summary>
        /// Last non-empty value given with the doctype keyword.
        /// </summary>
        string classType = string.Empty;

        /// <summary>
        /// A later non-empty value overwrites an earlier one. An empty value leaves the stored type
        /// unchanged but still returns the parse result.
        /// </summary>
        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string type = string.Empty;
            bool parsedOK = ParseSingleValue(line, CommandStart, out type, fromCrystalReports);

            if (parsedOK && type != string.Empty)
            {
                classType = type;
            }

            return parsedOK;
        }

        public void Reset()
        {
            classType = string.Empty;
        }

        /// <summary>
        /// The name of the embedded command.
        /// </summary>
        public string CommandStart
        {
            // The keyword is "doctype", which differs from the class name.
            get { return "doctype"; }
        }

        public string Name
        {
            get { return "ClassTypeEmbeddedCommand"; }
        }

        public object Value
        {
            get { return classType; }
        }

        public bool Exist
        {
            get { return true; }
        }

        public string ValueForLog
        {
            get { return classType; }
        }

    }
    
    /// <summary>
    /// Parse the embedded archive folder command.
    /// </summary>
    public class ArchiveFolderEmbeddedCommand : ArchiveFolderParser, IEmbeddedCommand
    {

        /// <summary>
        /// Compared, upper-cased, with the text after the last comma of a plain folder line.
        /// </summary>
        const string NO_CLIENT_SUBFOLDERS = "NO_CLIENT_SUBFOLDERS";

        /// <summary>
        /// Plain folder paths joined with semicolons, in the order their lines arrived.
        /// </summary>
        string archiveFolder = string.Empty;
        /// <summary>
        /// SharePoint or Dalmevel targets joined with semicolons, kept separate from the plain
        /// folder list.
        /// </summary>
        string SPOrZDFolder = string.Empty;
        /// <summary>
        /// Starts true and is set again by every plain folder line, so the last such line decides
        /// it.
        /// </summary>
        bool clientSubfolders = true;
        private bool isBatchLicensed;

        public ArchiveFolderEmbeddedCommand(bool isBatchLicensed)
        {
            this.isBatchLicensed = isBatchLicensed;
        }

        /// <summary>
        /// A private folder, when present, is appended after ", ". It therefore becomes the text
        /// after the last comma and is handled by the comma rule below.
        /// </summary>
        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string folder = string.Empty;
            string privateFolder = string.Empty;

            bool parsedOK = ParseArchiveFolder(line, out folder, out privateFolder, fromCrystalReports);
            string lineFolder = folder;
            if (privateFolder != string.Empty)
            {
                lineFolder += ", " + privateFolder;
            }

            if (parsedOK && lineFolder != string.Empty)
            {
                // SharePoint or Dalmevel targets are collected apart from plain folders, and they
                // never affect the client subfolder flag.
                if (isSharePointSiteOrDalmevel(lineFolder))
                {
                    if (SPOrZDFolder == string.Empty)
                    {
                        SPOrZDFolder = lineFolder;
                    }
                    else
                    {
                        SPOrZDFolder = SPOrZDFolder + ";" + lineFolder;
                    }
                }
                else
                {
                    // Whatever follows the last comma is read as an option word and is never
                    // stored as part of the path. Example: "C:\Docs, NO_CLIENT_SUBFOLDERS" stores
                    // "C:\Docs" and sets the flag to false. "C:\Docs, Other" stores "C:\Docs",
                    // sets the flag to true and drops "Other".
                    int index = lineFolder.LastIndexOf(',');
                    if (index != -1)
                    {
                        string lastWord = lineFolder.Substring(index + 1);
                        lastWord = lastWord.Trim();
                        clientSubfolders = (lastWord.ToUpper() == NO_CLIENT_SUBFOLDERS) ? false : true;

                        if (archiveFolder == string.Empty)
                        {
                            archiveFolder = lineFolder.Substring(0, index);
                        }
                        else
                        {
                            archiveFolder = archiveFolder + ";" + lineFolder.Substring(0, index);
                        }
                    }
                    else
                    {
                        // A line without a comma is stored whole and turns client subfolders back
                        // on. Example: "C:\A, NO_CLIENT_SUBFOLDERS" followed by "D:\B" leaves
                        // "C:\A;D:\B" with the flag true.
                        if (archiveFolder == string.Empty)
                        {
                            archiveFolder = lineFolder;
                        }
                        else
                        {
                            archiveFolder = archiveFolder + ";" + lineFolder;
                        }
                        clientSubfolders = true;
                    }

                }
            }
            return parsedOK;
        }

        public void Reset()
        {
            // Clears both folder lists. clientSubfolders is not touched here and keeps the value
            // left by earlier lines.
            archiveFolder = string.Empty;
            SPOrZDFolder = string.Empty;
        }


        /// <summary>
        /// The name of the embedded command.
        /// </summary>
        public string CommandStart
        {
            // The keyword given to the parser is "archivefolder".
            get { return "archivefolder"; }
        }

        public string Name
        {
            get { return "ArchiveFolderEmbeddedCommand"; }
        }
        

        public object Value
        {            
            get
            { 
                // The array is always three entries long: plain folders, SharePoint/Dalmevel
                // folders, and "YES"/"NO" for client subfolders. Without a batch licence the
                // second entry is always empty, even when lines set it.
                if (isBatchLicensed)
                {    
                    return new string[] { archiveFolder, SPOrZDFolder, clientSubfolders ? "YES" : "NO" };
                }
                else
                {
                    return new string[] { archiveFolder, "", clientSubfolders ? "YES" : "NO" };
                }
            }
        }

        public bool Exist
        {
            get { return true; }
        }


        public string ValueForLog
        {
            get
            {
                // The log shows only the SharePoint/Dalmevel list when there is one, and the plain
                // folder list is left out of it.
                if (SPOrZDFolder != string.Empty)
                {
                    return SPOrZDFolder;
                }
                else
                {
                    return archiveFolder;
                }
            }
        }
    }

    /// <summary>
    /// Parse the saveaspdf embedded command
    /// </summary>
    public class SaveAsPDFEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {

        /// <summary>
        /// Raw text given after the keyword. No yes/no meaning is applied to it here.
        /// </summary>
        private string saveAsPDF = string.Empty;

        /// <summary>
        /// Last non-empty value wins, and empty values are ignored.
        /// </summary>
        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string savePDF = string.Empty;
            bool parsedOK = ParseSingleValue(line, CommandStart, out savePDF, fromCrystalReports);

            if (parsedOK && savePDF != string.Empty)
            {
                saveAsPDF = savePDF;
            }

            return parsedOK;
        }

        public void Reset()
        {
            saveAsPDF = string.Empty;
        }

        /// <summary>
        /// The name of the embedded command.
        /// </summary>
        public string CommandStart
        {
            get { return "saveaspdf"; }
        }

        public string Name
        {
            get { return "SaveAsPDFEmbeddedCommand"; }
        }

        public object Value
        {
            get { return saveAsPDF; }
        }

        public bool Exist
        {
            get { return true; }
        }

        public string ValueForLog
        {
            get { return saveAsPDF; }
        }

    }

    /// <summary>
    /// Parse the coversheet embedded command.
    /// </summary>
    public class CoversheetEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {

        /// <summary>
        /// Last non-empty cover sheet value, stored as given.
        /// </summary>
        private string coversheet = string.Empty;

        /// <summary>
        /// A later non-empty value replaces an earlier one. An empty value keeps the stored one.
        /// </summary>
        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string cover = string.Empty;
            bool parsedOK = ParseSingleValue(line, CommandStart, out cover, fromCrystalReports);

            if (parsedOK && cover != string.Empty)
            {
                coversheet = cover;
            }

            return parsedOK;
        }

        public void Reset()
        {
            coversheet = string.Empty;
        }

        /// <summary>
        /// The name of the embedded command.
        /// </summary>
        public string CommandStart
        {
            get { return "coversheet"; }
        }

        public string Name
        {
            get { return "CoversheetEmbeddedCommand"; }
        }

        public object Value
        {
            get { return coversheet; }
        }

        public bool Exist
        {
            get { return true; }
        }

        public string ValueForLog
        {
            get { return coversheet; }
        }

    }

    /// <summary>
    /// Parse the letterhead embedded command.
    /// </summary>
    public class LetterheadEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {

        /// <summary>
        /// Last non-empty letterhead value, stored as given.
        /// </summary>
        private string letterhead = string.Empty;

        /// <summary>
        /// Same last-non-empty rule as the other single-value commands.
        /// </summary>
        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string head = string.Empty;
            bool parsedOK = ParseSingleValue(line, CommandStart, out head, fromCrystalReports);

            if (parsedOK && head != string.Empty)
            {
                letterhead = head;
            }

            return parsedOK;
        }

        public void Reset()
        {
            letterhead = string.Empty;
        }

        /// <summary>
        /// The name of the embedded command.
        /// </summary>
        public string CommandStart
        {
            get { return "letterhead"; }
        }

        public string Name
        {
            get { return "LetterheadEmbeddedCommand"; }
        }

        public object Value
        {
            get { return letterhead; }
        }

        public bool Exist
        {
            get { return true; }
        }

        public string ValueForLog
        {
            get { return letterhead; }
        }

    }


    /// <summary>
    /// Parse the embedded resolution command.
    /// Values can be : High, Normal, Draft
    /// Value : 1: High, 2: Normal, 3: Draft.
    /// </summary>
    public class ResolutionEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {
        /// <summary>
        /// Holds 1, 2 or 3 after a parsed value, and 0 before any value or after Reset.
        /// </summary>
        short resolution;

        /// <summary>
        /// Matching ignores case. Any other non-empty word falls back to 2 and logs a warning.
        /// Example: "DRAFT" gives 3, and "fine" gives 2 with a warning.
        /// </summary>
        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string res = string.Empty;
            bool parsedOK = ParseSingleValue(line, CommandStart, out res, fromCrystalReports);

            if (parsedOK && res != string.Empty)
            {
                switch (res.ToLower())
                {
                    case "high":
                        resolution = 1;
                        break;
                    case "normal":
                        resolution = 2;
                        break;
                    case "draft":
                        resolution = 3;
                        break;
                    default:
                        resolution = 2;
                        Logger.Log(LogLevels.logWARN, "EmbeddedCommand.FindEmbeddedCommands(): Error in embedded command in quality");
                        break;
                }
            }

            return parsedOK;
        }

        public void Reset()
        {
            // 0 is a value that no parsed line produces, so it marks that no quality was set.
            resolution = 0;
        }

        /// <summary>
        /// The name of the embedded command.
        /// </summary>
        public string CommandStart
        {
            get { return "quality"; }
        }

        public string Name
        {
            get { return "ResolutionEmbeddedCommand"; }
        }

        public object Value
        {
            // Returned as a boxed short, not as text.
            get { return resolution; }
        }

        public bool Exist
        {
            get { return true; }
        }

        public string ValueForLog
        {
            get { return resolution.ToString(); }
        }

    }

    /// <summary>
    /// Parse the chargecode embedded command.
    /// </summary>
    public class ChargeCodeEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {
        /// <summary>
        /// Last non-empty charge code, stored as given.
        /// </summary>
        string chargeCode = string.Empty;

        #region IEmbeddedCommand implementation

        /// <summary>
        /// An empty value after the keyword leaves the earlier code in place.
        /// </summary>
        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string charge = string.Empty;
            bool parsedOK = ParseSingleValue(line, CommandStart, out charge, fromCrystalReports);

            if (parsedOK && charge != string.Empty)
            {
                chargeCode = charge;
            }

            return parsedOK;
        }

        public void Reset()
        {
            chargeCode = string.Empty;
        }

        /// <summary>
        /// The name of the embedded command.
        /// </summary>
        public string CommandStart
        {
            // The keyword is "charge".
            get { return "charge"; }
        }

        public string Name
        {
            get { return "ChargeCodeEmbeddedCommand"; }
        }

        public object Value
        {
            get { return chargeCode; }
        }

        public bool Exist
        {
            get { return true; }
        }

        public string ValueForLog
        {
            get { return chargeCode; }
        }

        #endregion IEmbeddedCommand implementation
    }


    /// <summary>
    /// Parse the embedded preview command.
    /// </summary>
    public class PreviewEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {

        /// <summary>
        /// Turned on by any successful preview line and turned off only by Reset.
        /// </summary>
        bool preview = false;
        /// <summary>
        /// Separates "never given" from false, unlike commands whose Exist is fixed to true.
        /// </summary>
        bool exist = false;

        /// <summary>
        /// Any successful parse turns preview on, whatever text follows the keyword, an empty value
        /// included. No line can switch it off.
        /// </summary>
        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string pre = string.Empty;
            bool parsedOK = ParseSingleValue(line, CommandStart, out pre, fromCrystalReports);        // don't need this - just is preview set.

            if (parsedOK)
            {
                exist = true;
                preview = true;
            }

            return parsedOK;
        }

        public void Reset()
        {
            preview = false;
            exist = false;
        }

        ///<summary>
        /// The name of the embedded command.
        ///</summary>
        public string CommandStart
        {
            get { return "preview"; }
        }

        public string Name
        {
            get { return "PreviewEmbeddedCommand"; }
        }

        public object Value
        {
            get { return preview; }
        }

        public bool Exist
        {
            // False until a preview line is seen, so callers can tell a missing command apart from
            // a given one.
            get { return exist; }
        }

        public string ValueForLog
        {
            get 
            {
                // Empty text when no preview line was seen, otherwise "True".
                if (exist)
                {
                    return preview.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

    }

    /// <summary>
    /// Parse the from embedded command.
    /// </summary>
    public class FromEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {

        /// <summary>
        /// Last non-empty from value, stored as given.
        /// </summary>
        private string from = string.Empty;

        /// <summary>
        /// An empty value after the keyword leaves the stored sender unchanged.
        /// </summary>
        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string fm = string.Empty;
            bool parsedOK = ParseSingleValue(line, CommandStart, out fm, fromCrystalReports);

            if (parsedOK && fm != string.Empty)
            {
                from = fm;
            }

            return parsedOK;
        }

        public void Reset()
        {
            from = string.Empty;
        }

        /// <summary>
        /// The name of the embedded command.
        /// </summary>
        public string CommandStart
        {
            get { return "from"; }
        }

        public string Name
        {
            get { return "FromEmbeddedCommand"; }
        }

        public object Value
        {
            get { return from; }
        }

        public bool Exist
        {
            get { return true; }
        }

        public string ValueForLog
        {
            get { return from; }
        }

    }

    /// <summary>
    /// Parse the priority embedded command.
    /// Possible values : background, normal, urgent.  Case insensitive.
    /// </summary>
    public class PriorityEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {

        /// <summary>
        /// Holds 1, 2 or 3 after a parsed value, and 0 before any value or after Reset.
        /// </summary>
        short priority;

        /// <summary>
        /// Matching ignores case. An unknown non-empty word becomes 2 and logs a warning. Example:
        /// "URGENT" gives 3, and "low" gives 2.
        /// </summary>
        public bool ProcessLine (string line,  bool fromCrystalReports)
        {
            string pri = string.Empty;
            bool parsedOK = ParseSingleValue(line, CommandStart, out pri, fromCrystalReports);

            if (parsedOK && pri != string.Empty)
            {
                switch (pri.ToLower())
                {
                    case "background":
                        priority = 1;
                        break;
                    case "normal":
                        priority = 2;
                        break;
                    case "urgent":
                        priority = 3;
                        break;
                    default:
                        priority = 2;
                        Logger.Log(LogLevels.logWARN, "EmbeddedCommand.FindEmbeddedCommands(): Error in embedded command priority {0}");
                        break;

                }
            }

            return parsedOK;
        }

        public void Reset()
        {
            // 0 marks that no priority was set, since parsed lines give only 1 to 3.
            priority = 0;
        }

        /// <summary>
        /// The name of the embedded command.
        /// </summary>
        public string CommandStart
        {
            get { return "priority"; }
        }

        public string Name
        {
            get { return "PriorityEmbeddedCommand"; }
        }

        public object Value
        {
            // Returned as a boxed short.
            get { return priority; }
        }

        public bool Exist
        {
            get { return true; }
        }

        public string ValueForLog
        {
            get { return priority.ToString(); }
        }

    }

    /// <summary>
    /// Default Hyperlink Parser
    /// </summary>
    public class HyperlinkEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {
        /// <summary>
        /// Last non-empty hyperlink value, stored unchanged.
        /// </summary>
        private string hyperlink = string.Empty;

        /// <summary>
        /// Processes the embedded command string into an EmbeddedCommand class.
        /// </summary>
        /// <param name="line">The line to be processed.</param>
        /// <param name="fromCrystalReports">Whether from Crystal Reports or not</param>
        /// <returns>True - if line processed correctly otherwise false</returns>
        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string hyp = string.Empty;
            bool parsedOK = ParseSingleValue(line, CommandStart, out hyp, fromCrystalReports); 

            if (parsedOK && hyp != string.Empty)
            {
                // Replaces any earlier hyperlink. Empty values are skipped.
                hyperlink = hyp;
            }

            return parsedOK;
        }

        /// <summary>
        /// Resets the value.
        /// </summary>
        public void Reset()
        {
            hyperlink = string.Empty;
        }

        /// <summary>
        /// The name of the embedded command.
        /// </summary>
        public string CommandStart
        {
            get { return "hyperlink"; }
        }

        public string Name
        {
            get { return "HyperlinkEmbeddedCommand"; }
        }

        public object Value
        {
            get { return hyperlink; }
        }

        public bool Exist
        {
            get { return true; }
        }

        public string ValueForLog
        {
            get { return hyperlink; }
        }

    }

    /// <summary>
    /// Parse the archivedocument embedded command.
    /// </summary>
    public class ArchiveDocumentEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {
        /// <summary>
        /// Holds "yes", "no" or an empty string.
        /// </summary>
        private string archiveDocument = string.Empty;

        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            //Possible inputs are yes, on, true, no, off and false
            string archiveDoc;
            bool parsedOK = ParseSingleValue(line, CommandStart, out archiveDoc, fromCrystalReports);

            // Synonyms are folded to "yes" or "no", ignoring case. An unrecognised non-empty word
            // clears a value set by an earlier line. Example: "On" gives "yes", and a later
            // "maybe" gives empty.
            if (parsedOK && archiveDoc != string.Empty)
            {
                switch (archiveDoc.ToLower())
                {
                    case "yes":
                    case "on":
                    case "true":
                        archiveDocument = "yes";
                        break;
                    case "no":
                    case "off":
                    case "false":
                        archiveDocument = "no";
                        break;
                    default:
                        archiveDocument = string.Empty;
                        break;
                }
            }

            return parsedOK;
        }

        public void Reset()
        {
            archiveDocument = string.Empty;
        }

        /// <summary>
        /// The name of the embedded command.
        /// </summary>
        public string CommandStart
        {
            get { return "archivedocument"; }
        }

        public string Name
        {
            get { return "ArchiveDocumentEmbeddedCommand"; }
        }

        public object Value
        {
            get { return archiveDocument; }
        }

        public bool Exist
        {
            get { return true; }
        }

        public string ValueForLog
        {
            get { return archiveDocument; }
        }

    }

    /// <summary>
    /// Parse the archivedocumentype embedded command.
    /// </summary>
    public class ArchiveDocumentTypeEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {
        /// <summary>
        /// Last non-empty document type, stored as given.
        /// </summary>
        private string archiveDocumentType = string.Empty;

        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string archiveDocType;
            bool parsedOK = ParseSingleValue(line, CommandStart, out archiveDocType, fromCrystalReports);

            // An empty value keeps the previous type.
            if (parsedOK && archiveDocType != string.Empty)
            {
                archiveDocumentType = archiveDocType;
            }

            return parsedOK;
        }

        public void Reset()
        {
            archiveDocumentType = string.Empty;
        }

        /// <summary>
        /// The name of the embedded command.
        /// </summary>
        public string CommandStart
        {
            // The keyword is "archivedocumenttype", which is longer than "archivedocument". The
            // two commands differ only by this suffix.
            get { return "archivedocumenttype"; }
        }

        public string Name
        {
            get { return "ArchiveDocumentTypeEmbeddedCommand"; }
        }

        public object Value
        {
            get { return archiveDocumentType; }
        }

        public bool Exist
        {
            get { return true; }
        }

        public string ValueForLog
        {
            get { return archiveDocumentType; }
        }

    }

    /// <summary>
    /// Parse the recipientName embedded command.
    /// </summary>
    public class RecipientNameEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {
        /// <summary>
        /// Last non-empty recipient name.
        /// </summary>
        private string recipientName = string.Empty;

        /// <summary>
        /// The various ways to define the RecipientName folder
        /// </summary>
        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string name = string.Empty;
            // Parsed with the keyword "name". A later non-empty value overwrites an earlier one.
            bool parsedOK = ParseSingleValue(line, CommandStart, out name, fromCrystalReports);

            if (parsedOK && name != string.Empty)
            {
                recipientName = name;
            }

            return parsedOK;
        }

        public void Reset()
        {
            recipientName = string.Empty;
        }

        /// <summary>
        /// The name of the embedded command.
        /// </summary>
        public string CommandStart
        {
            get { return "name"; }
        }

        public string Name
        {
            get { return "RecipientNameEmbeddedCommand"; }
        }

        public object Value
        {
            get { return recipientName; }
        }

        public bool Exist
        {
            get { return true; }
        }

        public string ValueForLog
        {
            get { return recipientName; }
        }

    }

    /// <summary>
    /// Parse the recipientOrganisation embedded command.
    /// </summary>
    public class RecipientOrganisationEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {
        /// <summary>
        /// Last non-empty organisation, from either spelling of the keyword.
        /// </summary>
        private string recipientOrganisation = string.Empty;

        // Use the British English spelling with an "s" as well as the American English spelling with a "z"
        const string CmdRecipientOrganization = "organization:";

        /// <summary>
        /// The various ways to define the RecipientOrganisation folder
        /// </summary>
        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string organisation = string.Empty;
            // If the British-spelling parse fails or yields an empty value, the line is parsed
            // again with the American-spelling keyword, and that second result becomes the return
            // value. So a line that matched "organisation" with an empty value can still return
            // false.
            bool parsedOK = ParseSingleValue(line, CommandStart, out organisation, fromCrystalReports);

            if (parsedOK && organisation != string.Empty)
            {
                recipientOrganisation = organisation;
            }
            else // Just in case they used the American English command
            {
                // Check for an organization
                parsedOK = ParseSingleValue(line, CmdRecipientOrganization, out organisation, fromCrystalReports);

                if (parsedOK && organisation != string.Empty)
                {
                    recipientOrganisation = organisation;
                }
            }

            return parsedOK;
        }

        public void Reset()
        {
            recipientOrganisation = string.Empty;
        }

        /// <summary>
        /// The name of the embedded command.
        /// </summary>
        public string CommandStart
        {
            // The default will be the British English Spelling
            get { return "organisation"; }
        }

        public string Name
        {
            get { return "RecipientOrganisationEmbeddedCommand"; }
        }

        public object Value
        {
            get { return recipientOrganisation; }
        }

        public bool Exist
        {
            get { return true; }
        }

        public string ValueForLog
        {
            get { return recipientOrganisation; }
        }
    }

    /// <summary>
    /// Tracks a yes/no batch hold setting. Exist reports whether the most recent parsed line held a
    /// recognised word.
    /// </summary>
    public class BatchPreviewEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {
        /// <summary>
        /// True only after a recognised yes/no word, and cleared by an unrecognised one.
        /// </summary>
        private bool exist = false;
        private bool batchHold = false;

        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string str;
            bool parsedOK = this.ParseSingleValue(line, this.CommandStart, out str, fromCrystalReports);
            // Returns true for any successful parse, even when the value is not recognised. An
            // empty value leaves both flags unchanged.
            if (parsedOK && (str != string.Empty))
            {
                try
                {
                    // yes, on and true turn the hold on, while no, off and false turn it off,
                    // ignoring case.
                    switch (str.ToLower())
                    {
                        case "yes":
                        case "on":
                        case "true":
                            this.batchHold = true;
                            this.exist = true;
                            return parsedOK;

                        case "no":
                        case "off":
                        case "false":
                            this.batchHold = false;
                            this.exist = true;
                            return parsedOK;
                    }
                    // For an unrecognised word, exist is cleared but batchHold keeps what an
                    // earlier line set. Example: "yes" then "maybe" leaves Exist false and Value
                    // true.
                    this.exist = false;
                }
                catch (ArgumentException)
                {
                    this.exist = false;
                }
                catch (NullReferenceException)
                {
                    this.exist = false;
                }
            }
            return parsedOK;
        }

        public void Reset()
        {
            // Both flags go back to false, so a new document starts with no hold and no command
            // present.
            this.exist = false;
            this.batchHold = false;
        }

        public string CommandStart
        {
            get { return "batchpreview"; }
        }

        public string Name
        {
            get { return "BatchPreviewEmbeddedCommand"; }
        }

        public object Value
        {
            // Returned as a boxed bool. Read it together with Exist.
            get { return this.batchHold; }
        }

        public bool Exist
        {
            get { return this.exist; }

        }
        public string ValueForLog
        {
            get
            {
                // Empty text when no recognised value is present, otherwise "True" or "False".
                if (!this.exist)
                {
                    return string.Empty;
                }
                return this.batchHold.ToString();
            }

        }


    }

    /// <summary>
    /// Holds a batch name. Exist is set by any successful batch line, even one with no name.
    /// </summary>
    public class BatchEmbeddedCommand : GenericParser, IEmbeddedCommand
    {
        string batchName = string.Empty;
        bool exist = false;

        /// <summary>
        /// Any successful parse marks the command present. More than one argument is logged and
        /// false is returned, but exist is already set and the earlier name stays. Exactly one
        /// argument becomes the name without trimming. Zero arguments leave the name as it was.
        /// </summary>
        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            List<string> argumentList;
            bool parsedOK = Parse(line, CommandStart, out argumentList, fromCrystalReports);

            if (parsedOK == true)
            {
                exist = true;
                if (argumentList.Count > 1)
                {
                    Logger.Log(LogLevels.logWARN ,string.Format("BatchEmbeddedCommand.ProcessLine(): Wrong format ('{0}')", line));
                    return false;
                }
                if (argumentList.Count == 1)
				{
                    batchName = argumentList[0];
				}
            }

            return parsedOK;
        }

        public void Reset()
        {
            // Clears both the present flag and the name.
            exist = false;
            batchName = string.Empty;
        }

        public string CommandStart
        {
            get { return "batch"; }
        }

        public string Name
        {
            get { return "BatchEmbeddedCommand"; }
        }

        public object Value
        {
            get { return batchName; }
        }

        public bool Exist
        {
            get { return exist; }
        }

        public string ValueForLog
        {
            get { return batchName; }
        }
    }

    /// <summary>
    /// Collects named field values, plus two Act-specific command forms, into FieldItem entries
    /// keyed by name.
    /// </summary>
    public class FieldsEmbeddedCommand : DynamicFieldParser, IEmbeddedCommand
    {
        /// <summary>
        /// Keywords for the two Act forms, each built from "%%" and a bracketed keyword ending in a
        /// colon. They are passed to Parse in place of CommandStart.
        /// </summary>
        private const string CmdActContactHistory = "%%" + "[actcontacthistory:";
        private const string CmdActHistoryOptions = "%%" + "[acthistoryoptions:";
        /// <summary>
        /// Fixed keys under which the Act values are stored. They are public so readers of Value
        /// can look them up.
        /// </summary>
        public const string DynFieldAct_MyCompany = "Act_MyCompany";
        public const string DynFieldAct_ContactName = "Act_ContactName";
        public const string DynFieldAct_ContactEmail = "Act_ContactEmail";
        public const string DynFieldAct_Regarding = "Act_Regarding";
        public const string DynFieldAct_AttachFile = "Act_AttachFile";
        public const string DynFieldAct_MessageOption = "Act_MessageOption";
        public const string DynFieldAct_AttachmentOption = "Act_AttachmentOption";

        /// <summary>
        /// One entry per key. StoreField updates an entry in place when its key repeats.
        /// </summary>
        private List<FieldItem> fields = new List<FieldItem>();
        private bool isBatchLicensed;

        public FieldsEmbeddedCommand(bool isBatchLicensed)
        {
            this.isBatchLicensed = isBatchLicensed;
        }

        /// <summary>
        /// Tries three forms in order and stops at the first that parses: a field line, an Act
        /// contact history line, then an Act history options line.
        /// </summary>
        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string key = string.Empty;
            string fieldValue = string.Empty;
            string archive = string.Empty;
            // Starts as STRING and is not changed, so every field here is stored with the STRING
            // type.
            DynamicsFieldType embCmdFieldtype = DynamicsFieldType.STRING;
            
            bool parsedOK = ParseField(line, out key, out fieldValue, out archive, fromCrystalReports);

            if (parsedOK)
            {
                // The archive marker applies only with a batch licence, where it is compared
                // upper-cased to "ARCHIVE". Without the licence every field is stored with archive
                // off.
                if (isBatchLicensed)
                {
                    if (archive.ToUpper() == "ARCHIVE")
                    {
                        StoreField(key, fieldValue, true, embCmdFieldtype);
                    }
                    else
                    {
                        StoreField(key, fieldValue, false, embCmdFieldtype);
                    }
                }
                else
                {
                    StoreField(key, fieldValue, false, DynamicsFieldType.STRING);
                }
                return parsedOK;
            }

            List<string> valueList;
            parsedOK = Parse(line, CmdActContactHistory, out valueList, fromCrystalReports);
            if (parsedOK)
            {
                // Needs at least three values: company, contact name and email. A fourth and a
                // fifth are optional. Example: five values store all five keys, three store the
                // first three, and two only log a warning and still return true.
                if (valueList.Count < 3)
                {
                    Logger.Log(LogLevels.logWARN, "FieldsEmbeddedCommand.ProcessLine(): Too few arguments in line ActContactHistory");
                }
                else
                {
                    StoreField(DynFieldAct_MyCompany, valueList[0].Trim(), false, DynamicsFieldType.STRING);
                    StoreField(DynFieldAct_ContactName, valueList[1].Trim(), false, DynamicsFieldType.STRING);
                    StoreField(DynFieldAct_ContactEmail, valueList[2].Trim(), false, DynamicsFieldType.STRING);
                    if (valueList.Count >= 4)
                    {
                        StoreField(DynFieldAct_Regarding, valueList[3].Trim(), false, DynamicsFieldType.STRING);
                    }
                    if (valueList.Count >= 5)
                    {
                        StoreField(DynFieldAct_AttachFile, valueList[4].Trim(), false, DynamicsFieldType.STRING);
                    }
                }
                return parsedOK;
            }

            parsedOK = Parse(line, CmdActHistoryOptions, out valueList, fromCrystalReports);
            if (parsedOK)
            {
                // Needs two values, and any values after the second are ignored. Fewer than two
                // only log a warning.
                if (valueList.Count < 2)
                {
                    Logger.Log(LogLevels.logWARN, "FieldsEmbeddedCommand.ProcessLine(): Too few arguments in line ActHistoryOptions");
                }
                else
                {
                    StoreField(DynFieldAct_MessageOption, valueList[0].Trim(), false, DynamicsFieldType.STRING);
                    StoreField(DynFieldAct_AttachmentOption, valueList[1].Trim(), false, DynamicsFieldType.STRING);
                }
            }
            // Holds the result of the last attempt, so the method returns false only when all
            // three forms fail.
            return parsedOK;
        }

        public void Reset()
        {
            // Drops every stored field, Act keys included.
            fields.Clear();
        }

        /// <summary>
        /// The name of the embedded command.
        /// </summary>
        public string CommandStart
        {
            get { return "field"; }
        }

        public string Name
        {
            get { return "FieldsEmbeddedCommand"; }
        }

        public object Value
        {
            // Returns the list of stored field items.
            get { return fields; }
        }

        public bool Exist
        {
            get { return true; }
        }

        public string ValueForLog
        {
            get 
            {
                string valueForLog = string.Empty;
                // Each entry is written as "key - value;". Example: "Client - Acme;Ref - 42;". No
                // entries give an empty string.
                foreach (FieldItem @field in fields)
                {
                    object obj = valueForLog;
                    valueForLog = string.Concat(new object[] { obj, @field.Key, " - ", @field.Value, ';' });
                }
                return valueForLog;
            }
        }

        /// <summary>
        /// Looks up the key with an exact, case-sensitive match. An existing entry gets the new
        /// value and archive flag but keeps its list position and its original Type. A new key is
        /// appended with all four values.
        /// </summary>
        public void StoreField(string embCmdKey, string embCmdValue, bool archive, DynamicsFieldType type)
        {
            FieldItem field = new FieldItem(embCmdKey, embCmdValue, archive, type) ;
            int index = fields.FindIndex(item => item.Key == embCmdKey);
            if (index != -1)
            {
                fields[index].Value = embCmdValue;
                fields[index].Archive = archive;
                fields[index].Value = embCmdValue;
            }
            else
            {
                fields.Add(field);
            }
        }

    }

    /// <summary>
    /// Mutable holder for one field. The key is fixed at construction, while value, archive flag
    /// and type can be changed.
    /// </summary>
    public class FieldItem
    {
        private bool archive;
        private string key = string.Empty;
        private string fieldValue = string.Empty;
        private DynamicsFieldType type = DynamicsFieldType.STRING;

        public FieldItem(string key, string value, bool archive, DynamicsFieldType type)
        {
            this.key = key;
            fieldValue = value;
            this.archive = archive;
            this.type = type;
        }

        public string Key
        {
            get { return key; }
        }

        public string Value
        {
            get { return fieldValue; }
            set { fieldValue = value; }
        }

        public bool Archive
        {
            get { return archive; }
            set { archive = value; }
        }

        public DynamicsFieldType Type
        {
            get { return type; }
            set { type = value; }
        }
    }

    /// <summary>
    /// To Store the Publish attachment data 
    /// SBPublish File.pdf,c:\\repository\\stats.xml,no"
    /// </summary>
    public class AttachmentItem
    {
        /// <summary>
        /// Attachment text as passed in, with no checks.
        /// </summary>
        private string attachment = string.Empty;
        private string stationery = string.Empty;
        /// <summary>
        /// Null when no on-top setting was given, so callers can tell it apart from an explicit
        /// "no".
        /// </summary>
        private bool? onTop = null;

        /// <summary>
        /// AttachmentItem
        /// </summary>
        public AttachmentItem(string attachment, string stationery, string onTop)
        {
            this.attachment = attachment;
            this.stationery = stationery;
            // Null or empty text leaves onTop null. "yes" in any case gives true, and any other
            // text gives false. Example: "No" and "maybe" both give false.
            if (!string.IsNullOrEmpty(onTop))
            {
                this.onTop = (onTop.ToLower() == "yes");
            }
        }

        public string Attachment
        {
            get { return attachment; }
        }

        public string Stationery
        {
            get { return stationery; }
        }

        public bool? OnTop
        {
            get { return onTop; }
        }
    }

    /// <summary>
    /// Parse the embedded publish command.
    /// </summary>
    public class PublishEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {

        public PublishEmbeddedCommand()
        {
        }


        /// <summary>
        /// The whole publish text is stored unsplit. Any splitting into parts is left to whoever
        /// reads Value.
        /// </summary>
        private string publishString = string.Empty;

        /// <summary>
        /// A later non-empty value replaces an earlier one. Empty values keep the stored text.
        /// </summary>
        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string pblsh = string.Empty;
            bool parsedOK = ParseSingleValue(line, CommandStart, out pblsh, fromCrystalReports);

            if (parsedOK && pblsh != string.Empty)
            {
                publishString = pblsh;
            }

            return parsedOK;
        }

        public void Reset()
        {
            publishString = string.Empty;
        }

        /// <summary>
        /// The name of the embedded command.
        /// </summary>
        public string CommandStart
        {
            get { return "publish"; }
        }

        public string Name
        {
            get { return "PublishEmbeddedCommand"; }
        }

        public object Value
        {
            get { return publishString; }
        }

        public bool Exist
        {
            get { return true; }
        }

        public string ValueForLog
        {
            get { return publishString; }
        }
    }

}
