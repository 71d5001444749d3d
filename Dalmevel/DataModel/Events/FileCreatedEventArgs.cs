/*
 * Gives handlers a created file's name, which only the constructor can set.
 */
using System;

namespace Dalmevel.DataModel.Events
{
    public class FileCreatedEventArgs : EventArgs
    {
        public string FileName
        {
            get;
            private set;
        }

        public FileCreatedEventArgs(string fileName)
        {
            this.FileName = fileName;
        }
    }
}
