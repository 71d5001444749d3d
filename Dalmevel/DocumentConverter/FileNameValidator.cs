/*
 * Turns a possibly unusable name into one that can be written to disk. The name part is forced to
 * ASCII, and nine reserved characters in it become underscores. The directory part is kept as it
 * is, unless the name is an attachment. GetValidFileName splits the name and encodes it, then
 * passes the name part to RemoveInvalidFileChars, which callers may also use on its own.
 */
using System;
using System.IO;
using Dalmevel.DataModel.Enums;
using Dalmevel.Utilities;
using System.Text;

namespace Dalmevel.DocumentConverter
{
    static public class FileNameValidator
    {
        #region Constants
        public const string SLASH = "/";
        public const string BACKSLASH = @"\";
        public const string COLON = ":";
        public const string STAR = "*";
        public const string QMARK = "?";
        public const string QUOTE = @"""";
        public const string LESSTHAN = "<";
        public const string MORETHAN = ">";
        public const string PIPE = "|";
        /// <summary>
        /// Underscore is not among the nine replaced characters, so the replacements in
        /// RemoveInvalidFileChars never undo one another.
        /// </summary>
        public const string REPLACEMENT_CHARACTER = "_"; 
        #endregion

        #region Methods

        public static string GetValidFileName(string filename, bool isAttachment)
        {
            var filenameOnly = string.Empty;
            var filepath = string.Empty;
            try
            {
                // If the name cannot be split, the whole input is treated as the name, so any
                // separators in it later become underscores.
                filenameOnly = Path.GetFileName(filename);
            }
            catch (ArgumentException ex)
            {
                Logger.Log(LogLevels.logERROR, "Filename is not valid for {0} - {1}", filename, ex.Message);
                filenameOnly = filename;
            }

            try
            {
                // Attachments keep no directory, so their result is the cleaned name alone.
                if (!isAttachment)
                {
                    filepath = Path.GetDirectoryName(filename);
                    if (filepath != string.Empty) filepath += @"\";
                }
            }
            catch (ArgumentException ex)
            {
                Logger.Log(LogLevels.logERROR, "Filepath is not valid for {0}, probably an attachment - {1}", filename, ex.Message);
                filepath = string.Empty;
            }

            // Check Code Page
            byte[] srcBytes = Encoding.ASCII.GetBytes(filenameOnly);
            // The ASCII round trip turns each non-ASCII character into a question mark, which the
            // next step then replaces; for example café.pdf becomes caf?.pdf and then caf_.pdf.
            ASCIIEncoding encoding = new ASCIIEncoding();
            filenameOnly = encoding.GetString(srcBytes);

            filenameOnly = RemoveInvalidFileChars(filenameOnly);
            // Only the name part was cleaned, so the directory prefix keeps its backslashes and
            // any drive colon.
            var validatedFileName = string.Format("{0}{1}", filepath, filenameOnly);
            return validatedFileName;
        }

        public static string RemoveInvalidFileChars(string validatedFileName)
        {
            validatedFileName = validatedFileName.Replace(SLASH, REPLACEMENT_CHARACTER);
            validatedFileName = validatedFileName.Replace(BACKSLASH, REPLACEMENT_CHARACTER);
            validatedFileName = validatedFileName.Replace(COLON, REPLACEMENT_CHARACTER);
            validatedFileName = validatedFileName.Replace(STAR, REPLACEMENT_CHARACTER);
            validatedFileName = validatedFileName.Replace(QMARK, REPLACEMENT_CHARACTER);
            validatedFileName = validatedFileName.Replace(QUOTE, REPLACEMENT_CHARACTER);
            validatedFileName = validatedFileName.Replace(LESSTHAN, REPLACEMENT_CHARACTER);
            validatedFileName = validatedFileName.Replace(MORETHAN, REPLACEMENT_CHARACTER);
            validatedFileName = validatedFileName.Replace(PIPE, REPLACEMENT_CHARACTER);
            return validatedFileName; 
        } 

        #endregion
    }
}
