using System;
using System.Collections.Generic;
using System.IO;
using System.Security;

namespace Dalmevel.Core
{
    ///This class inherits IComparer.
    ///Use this class to perform comparison of two FILE names
    ///by file date of creation in descending or by a
    ///descend date of creation.
    public class GenericDescendDateFileNameSorter : IComparer<string>
    {
        // Fields
        ///Hold a reverse order value
        private bool reverse;

        // Constructor
        ///Initializes an instance of the GenericDescendDateFileNameSorter
        public GenericDescendDateFileNameSorter()
        { }

        ///Initializes an instance of the GenericDescendDateFileNameSorter
        /// <param name="reverse">Pass true for reverse order sorting</param>
        public GenericDescendDateFileNameSorter(bool reverse)
        {
            // The parameterless constructor leaves this false, so newest-first is the default.
            this.reverse = reverse;
        }

        // Methods
        ///Compares two string file names by a date of file creation.
        /// <param name="x">First string file name</param>
        /// <param name="y">Second string file name</param>
        public int Compare(string x, string y)
        {
            var _x = x;
            var _y = y;
            // A null or empty name on either side compares equal to anything, without touching the
            // file system.
            if (!string.IsNullOrEmpty(_x) && !string.IsNullOrEmpty(_y))
            {
                try
                {
                    FileInfo _fileInfoX = new FileInfo(_x);
                    FileInfo _fileInfoY = new FileInfo(_y);
                    if (reverse)
                    {
                        // With reverse set, the natural order puts the oldest file first.
                        return Comparer<DateTime>.Default.Compare(_fileInfoX.CreationTime, _fileInfoY.CreationTime);
                    }
                    // Arguments are swapped so the later creation time sorts first, giving
                    // newest-first order when reverse is false.
                    return Comparer<DateTime>.Default.Compare(_fileInfoY.CreationTime, _fileInfoX.CreationTime);
                }
                catch (Exception ex)
                {

                    // Only path, access and I/O failures make the pair count as equal; any other
                    // exception is rethrown.
                    if (ex is ArgumentException ||
                        ex is IOException ||
                        ex is NotSupportedException ||
                        ex is UnauthorizedAccessException ||
                        ex is SecurityException)
                    {
                        return 0; // assume files are equal.
                    }

                    throw;
                }

            }
            else
            {
                return 0; //No comparison.
            }
        }
    }
}
