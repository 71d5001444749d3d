/*
 * Two IComparer implementations that order items by date, newest first unless built with reverse
 * set to true. DescendingDateComparer compares boxed DateTime values directly.
 * DescendDateFileNameSorter treats its arguments as file paths and compares the files' creation
 * times, so every comparison it makes reads the file system.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Dalmevel.Core
{
	/// <summary>
	/// Compares dates in descending order.
	/// </summary>
    [ComVisible(false)]
    public class DescendingDateComparer : IComparer
	{
        /// <summary>
        /// False when built with the parameterless constructor, which gives newest-first order;
        /// true swaps the arguments so older dates sort first.
        /// </summary>
        private bool reverse;

        public DescendingDateComparer()
        {
        }

        public DescendingDateComparer(bool reverse)
        {
            this.reverse = reverse;
        }
		public int Compare(Object x, Object y)
		{
			// Only values whose runtime type is exactly DateTime are compared; any other pair
			// falls through and is reported as equal.
			if(typeof(DateTime) == x.GetType() && typeof(DateTime) == y.GetType())
			{
				// Compare the the dates to find which one is greater.
                if (reverse)
                {
                return DateTime.Compare((DateTime) x, (DateTime) y);
                }
                    return DateTime.Compare((DateTime)y, (DateTime)x);
			}

			return 0;
		}
	}

    [ComVisible(false)]
    public class DescendDateFileNameSorter : IComparer
    {
        private bool reverse;

        public DescendDateFileNameSorter()
        {
        }

        public DescendDateFileNameSorter(bool reverse)
        {
            this.reverse = reverse;
        }
        public int Compare(Object x, Object y)
        {
            string filename1 = x as String;
            string filename2 = y as String;

            // Arguments that are null, empty or not strings make the pair compare equal instead of
            // raising.
            if (!string.IsNullOrEmpty(filename1) && !string.IsNullOrEmpty(filename2))
            {
                try
                {
                    FileInfo fiX = new FileInfo(filename1);
                    FileInfo fiY = new FileInfo(filename2);

                    if (reverse)
                    {
                        return Comparer<DateTime>.Default.Compare(fiX.CreationTime, fiY.CreationTime);
                    }
                    return Comparer<DateTime>.Default.Compare(fiY.CreationTime, fiX.CreationTime);
                }
                catch (Exception ex)
                {
                    // Path and access failures, such as a malformed path or denied permission,
                    // make the pair compare equal; any other exception type is rethrown.
                    if(ex is ArgumentException || ex is IOException || ex is NotSupportedException || ex is UnauthorizedAccessException || ex is System.Security.SecurityException)
                    {
                        return 0;
                    }
                    else throw;
                }
            }

            return 0;
        }
    }
}
