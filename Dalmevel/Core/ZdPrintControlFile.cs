using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;

using Dalmevel.Utilities;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
    /// <summary>
    /// This class defines a set of print control files as well as operations on these
    /// </summary>
    public class ZdPrintControlFile
    {
        #region Constants

        /// <summary>
        /// The root single document attribute name
        /// </summary>
        private const string ROOT = "ZdPrintControlFile";
        /// <summary>
        /// The Dalmevel print control file Status attribute name
        /// </summary>
        private const string STATUS = "Status";
        /// <summary>
        /// The collection of print file details
        /// </summary>
        private const string RECORDS = "Records";
        /// <summary>
        /// The element name for each print file in this print control file
        /// </summary>
        private const string RECORD = "Record";

        #endregion

        #region Properties
        /// <summary>
        /// Holds the status of this control file, either InProgress or Finished
        /// </summary>
        private PrintStatus status;
        /// <summary>
        /// Holds the set of print file for this control file
        /// </summary>
        private List<string> records;
        /// <summary>
        /// These are file names that are reserved, i.e. can not be used as a print control file due
        /// to the operating system reserving them for other devices and processes
        /// </summary>
        private string[] reservedFileNames;
        /// <summary>
        /// Gets or Sets the PrintStatus
        /// </summary>
        public PrintStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Gets the number of records that are referenced by this control file
        /// </summary>
        public int RecordCount
        {
            get
            {
                if (records != null)
                    return records.Count;
                else
                    return 0;
            }
        }
        /// <summary>
        /// Gets the set of print files that are referenced by this control file
        /// </summary>
        public List<string> Records 
        { 
            get { return records; }
            set { records = value; }
        }

            #endregion

        /// <summary>
        /// Constructor for this control file. We initialise the status and records and the
        /// list of reserved file names
        /// </summary>
        public ZdPrintControlFile()
        {
            // A new control file starts as InProgress with an empty record list, so Write and
            // AddRecord never see a null list.
            Status = PrintStatus.InProgress;
            Records = new List<string>();
            // device names reserved by the operating system
            reservedFileNames = new string[] { "AUX", "CON", "NUL", "PRN" };  
        }
        /// <summary>
        /// Sets the print status of this control file to be the input
        /// </summary>
        /// <param name="newStatus"></param>
        public void SetPrintStatus(int newStatus)
        {
            // The cast does not check the value; an integer outside PrintStatus is stored as it is
            // and written as a number.
            Status = (PrintStatus)newStatus;
        }
        /// <summary>
        /// Add the print file to the list of records, where the print file is now referenced
        /// by this control file
        /// </summary>
        /// <param name="recordName"></param>
        public void AddRecord(string recordName)
        {
            records.Add(recordName);
        }
        /// <summary>
        /// Serialise this control file to the XML destination
        /// </summary>
        /// <param name="filename"></param>
        public void Write(string filename)
        {
            Logger.Log(LogLevels.logTRACE,"ZdPrintControlFile.Write() - Function entered");

            try
            {
                // Rewrites the file with only the root and status, then reloads it, so any records
                // already in the file are replaced rather than added to.
                createControlFile(filename);
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(filename);
                XmlElement root = xmlDoc.DocumentElement;
                // set the root attributes
                root.SetAttribute(STATUS, Status.ToString() );
                // set the print file elements
                XmlElement recordsElement = xmlDoc.CreateElement(RECORDS);
                foreach (string rec in Records)
                {
                    XmlElement recordElement = xmlDoc.CreateElement(RECORD);
                    XmlText recordText = xmlDoc.CreateTextNode(rec);
                    recordElement.AppendChild(recordText);
                    recordsElement.AppendChild(recordElement);
                }
                root.AppendChild(recordsElement);

                xmlDoc.Save(filename);
            }
            catch (Exception e)
            {
                Logger.Log(LogLevels.logERROR, e,
                    string.Format("ZdPrintControlFile.Write() - Exception occurred while trying to serialize a print control file ('{0}')", filename));
                throw;
            }
        }
        /// <summary>
        /// Deserialize the control file from the file name destination
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static ZdPrintControlFile Read(string filename)
        {
            Logger.Log(LogLevels.logTRACE,"ZdPrintControlFile.Read() - Function entered");

            ZdPrintControlFile cf = new ZdPrintControlFile();
            XmlDocument xFile = new XmlDocument();

            try
            {
                try
                {
                    xFile.Load(filename);
                }
                catch (FileNotFoundException)
                {
                    // Not an error in this case
                    Logger.Log(LogLevels.logERROR, string.Format(
                        "ZdPrintControlFile.Read() - file doesn't exist ('{0}')", filename));
                    // A missing file is not treated as a failure: an empty InProgress instance is
                    // returned, while other load errors return null.
                    return cf;
                }
                XmlElement root = xFile.DocumentElement;
                // Enum.Parse throws when the attribute is missing or empty, and then Read returns
                // null.
                cf.Status = (PrintStatus)Enum.Parse(typeof(PrintStatus), root.GetAttribute(STATUS));

                // Searches the whole document for Record elements, wherever they sit.
                XmlNodeList nodes = xFile.GetElementsByTagName(RECORD);
                foreach (XmlElement node in nodes)
                {
                    cf.AddRecord(node.InnerText);
                }

            }
            catch (Exception e)
            {
                Logger.Log(LogLevels.logERROR, e,
                    string.Format("ZdPrintControlFile.Read() - Exception occurred while trying to deserialize a print control file ('{0}')", filename));
                return null;
            }
            return cf;
        }

        /// <summary>
        /// Create an pribevel control file, and return the file name as the output
        /// </summary>
        /// <param name="refPrefix"></param>
        /// <returns></returns>
        public string Create(string refPrefix)
        {
            Logger.Log(LogLevels.logTRACE,"ZdPrintControlFile.Create() - Function entered");
            string rootRegKey = String.Format(@"SOFTWARE\{0}\{1}", "Pribevel", "Dalmevel PDF");
            CommonFunctions.WriteHKCURegistryValue(rootRegKey, "ReferencePrefix", refPrefix);

            string printerOutputFolder = ZDFileInfo.GetPrinterOutputFolder();
            string fileName = "AAA";
            try
            {
                // Names run in sequence from AAA toward ZZZ. If ZZZ also exists, it falls back to
                // AAA, and createControlFile then overwrites AAA.xml.
                while (File.Exists(Path.Combine(printerOutputFolder, fileName + ".xml")))
                {
                    if (fileName == "ZZZ")
                    {
                        fileName = "AAA";
                        break;
                    }
                    fileName = GenerateNextFileName(fileName);
                    // Skips one reserved device name, for example CON becomes COO. The skipped-to
                    // name is not rechecked for existence until the loop tests it again.
                    if (isReservedFileName(fileName))
                    {
                        fileName = GenerateNextFileName(fileName);
                    }
                }
                
                createControlFile(Path.Combine(printerOutputFolder, fileName + ".xml"));

                return fileName;
            }
            catch (Exception e)
            {
                Logger.Log(LogLevels.logERROR, e,
                    string.Format("ZdPrintControlFile.Create() - Exception occurred while trying to create a print control file ('{0}')", fileName));
            }
            // Returns an empty string only when an exception escapes; createControlFile catches
            // its own errors.
            return "";
        }
        /// <summary>
        /// generate the next filename that this control file can use
        /// </summary>
        /// <param name="previousName"></param>
        /// <returns></returns>
        public string GenerateNextFileName(string previousName)
        {
            Logger.Log(LogLevels.logTRACE,"ZdPrintControlFile.generateNextFileName() - Function entered");
            // Expects at least three characters; a shorter name throws IndexOutOfRangeException.
            // Only the first three characters are incremented.
            previousName = previousName.ToUpper();

            int offset = 2;
            char[] newName = previousName.ToCharArray();

            // Works like a base-26 counter with carry, for example "AAZ" gives "ABA". "ZZZ" wraps
            // around to "AAA".
            while (offset >= 0 && newName[offset] == 'Z')
            {
                newName[offset] = 'A';
                offset--;
            }

            if (offset >= 0)
            {
                // The increment is on the char value, so it only stays within A to Z when the
                // input is letters.
                newName[offset]++;
            }
            return new string(newName);
        }
        /// <summary>
        /// Creates a control file holding the root element and the current status
        /// </summary>
        /// <param name="filename"></param>
        private void createControlFile(string filename)
        {
            try
            {
                XmlTextWriter xmlWriter = new XmlTextWriter(filename, Encoding.UTF8);
                xmlWriter.Formatting = Formatting.Indented;
                // Writes the XML declaration so that the later Load sees UTF-8.
                xmlWriter.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                xmlWriter.WriteStartElement(ROOT);
                // Close ends the open root element before the document is reloaded to add the
                // status.
                xmlWriter.Close();
                XmlDocument xFile = new XmlDocument();
                xFile.Load(filename);
                XmlElement root = xFile.DocumentElement;

                root.SetAttribute(STATUS, Status.ToString() );
                xFile.Save(filename);
            }
            catch(Exception e)
            {
                Logger.Log(LogLevels.logERROR, e,
                    string.Format("ZdPrintControlFile.createControlFile() - Exception occurred while trying to create a print control file ('{0}')", filename));
            }
        }
        /// <summary>
        /// Indicates whether the input file name is one of the reserved devices
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool isReservedFileName(string fileName)
        {
            for (int i = 0; i < reservedFileNames.Length; i++)
            {
                // Compared in upper case, so "con" also matches.
                if (fileName.ToUpper().Equals(reservedFileNames[i]))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
