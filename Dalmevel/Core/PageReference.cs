using System;
using Dalmevel.Controllers;
using Dalmevel.Utilities;
using Microsoft.Win32;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
    /// <summary>
    /// This class holds records in a user-defined reference to help locate a document
    /// </summary>
    public class PageReference
    {
		#region Properties
		/// <summary>
		/// The page reference string
		/// </summary>
        public string Reference { get; private set; }

		/// <summary>
		/// The page reference Print Job ID
		/// </summary>
        public string PrintID { get; private set; }

		/// <summary>
		/// The page reference Record ID
		/// </summary>
        public string RecordID { get; private set; }

		/// <summary>
		/// The page reference copy number
		/// </summary>
        public int CopyNumber { get; private set; }
		#endregion

		#region Constructors
		/// <summary>
		/// PageReference constructor
		/// </summary>
		/// <param name="reference">A built Dalmevel Reference string</param>
		public PageReference(string reference)
		{
			this.Reference = reference;
			ReadReferenceSections();
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Reads the print ID, record ID and copy number from the reference.
		/// </summary>
		private void ReadReferenceSections()
		{
            Logger.Log(LogLevels.debug, string.Format("PageReference.ReadReferenceSections() Reference: {0}", Reference));

			try
            {
                // Layout expected: the print ID is the 3 characters starting two after the first
                // colon, and the record ID the 5 characters after the space that follows it.
                PrintID = Reference.Substring(Reference.IndexOf(':') + 2, 3);
                // Example: for "X: 123 45678 - 2" this gives print ID "123" and record ID "45678".
                RecordID = Reference.Substring(Reference.IndexOf(':') + 6, 5);
				// With no dash, IndexOf returns -1 and the whole reference becomes the right side.
				string rightSide = Reference.Substring(Reference.IndexOf('-') + 1).Trim();
                int numDigits = 0;
                for (int i = 0; i < rightSide.Length; i++)
                {
                    if (!char.IsDigit(rightSide, i)) break;
                    numDigits++;
                }
                // Only the leading digits after the dash count. With none, int.Parse gets an empty
                // string and throws FormatException, which the catch below handles.
                CopyNumber = int.Parse(rightSide.Substring(0, numDigits));

				Logger.Log(LogLevels.debug,
					String.Format("PageReference.ReadReferenceSections(): Parsed line. Print ID: {0}, Record ID: {1}, Copy No: {2}",
						PrintID, RecordID, CopyNumber));
			}
			catch (Exception ex) when (ex is ArgumentOutOfRangeException || ex is FormatException)
			{
				// A reference too short for the fixed offsets, or with no copy number, lands here
				// and gives empty IDs and copy 0.
				Logger.Log(LogLevels.errors, "PageReference.ReadReferenceSections(): Error parsing line: " + Reference);
				// Set the value to empty as parsing the line failed
				PrintID = string.Empty;
                RecordID = string.Empty;
                CopyNumber = 0;
            }
		}
		#endregion

		#region Static methods
		/// <summary>
		/// Get the reference prefix stored in the current user's registry.
		/// </summary>
		/// <returns>A reference prefix.  A blank string is returned if there is none registered</returns>
		public static string GetReferencePrefix()
		{
            Logger.Log(LogLevels.debug, "PageReference.GetReferencePrefix()");
			// The prefix is read per user from HKEY_CURRENT_USER under this key.
			string path = String.Format("SOFTWARE\\{0}\\{1}", "Pribevel", "Dalmevel PDF");
			object value = CommonFunctions.ReadHKCURegistryValue(path, "ReferencePrefix");
			if (value != null)
			{
                Logger.Log(LogLevels.debug, "PageReference.GetReferencePrefix(): Found prefix: " + value.ToString());
				// Any stored value type is returned as its string form.
				return value.ToString();
			}

            Logger.Log(LogLevels.debug, "PageReference.GetReferencePrefix(): Prefix not found");
            return string.Empty;
		}
		#endregion
	}
}
