/*
 * Event data for a finished scan: the file path is passed to the DropEventArgs base, and a success
 * flag is stored alongside it.
 */
using System.Runtime.InteropServices;

namespace Dalmevel.DataModel.Events
{
    [ComVisible(false)]
    public class ScanningFinishedEventArgs : DropEventArgs
    {
        public bool Success 
        {      
            get;
            private set;
        }

        public ScanningFinishedEventArgs(bool success, string filePath)
            :base(filePath)
        {
            this.Success = success;
        }
    }
}
