/*
 * Carries the path of a dropped file to handlers; only the constructor sets it.
 */
using System;

namespace Dalmevel.DataModel.Events
{
    public class DropEventArgs : EventArgs
    {
        public string FilePath
        {
            get;
            private set;
        }

        public DropEventArgs(string filePath)
        {
            this.FilePath = filePath;
        }
    }
}
