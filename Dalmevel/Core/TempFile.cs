namespace Dalmevel.Core
{
	using Dalmevel.Utilities;
    using System.Runtime.InteropServices;
    using Dalmevel.DataModel.Enums;
    /// <summary>
    /// Dalmevel.Core.TempFile provides the functionality to create a temporary
    /// file on the system
    /// </summary>
    [ComVisible(false)]
    public class TempFile
    {

		#region Constructor
		
        /// <summary>
        /// Create a temporary file using the GetTempFile API
        /// to ensure that the temporary file resides in a directory
        /// recognized as a temporary directory by the system
        /// </summary>
        /// <returns>string containing the path and name
        /// of the temporary file</returns>
        public static string CreateFile() 
        {
            // The name comes from FileSystem.FileIO.GetTempFileName under the system temp
            // directory, with the TMP prefix from CommonConstants.
            string filename = FileSystem.FileIO.GetTempFileName(FileSystem.FileIO.TempDirectory, CommonConstants.TMP);
			return filename;
		}

        /// <summary>
        /// Create a temporary file using the GetTempFile API
        /// to ensure that the temporary file resides in a directory
        /// recognized as a temporary directory by the system
        /// </summary>
        /// <returns>string containing the path and name
        /// of the temporary file</returns>
        public static string CreateFileInTempDirectory(string subLocation)
        {
            // subLocation is treated as a path relative to the temp directory.
            string tmpFileName =
                FileSystem.FileIO.CombinePath(FileSystem.FileIO.TempDirectory, subLocation);

            // ensure the directory exists
            FileSystem.FileIO.GenerateFolder(tmpFileName);
            
            // now create the file
            tmpFileName = FileSystem.FileIO.GetTempFileName(tmpFileName, CommonConstants.TMP);
            // The returned path lies inside the subfolder created above.
            return tmpFileName;

        }
        #endregion

    }

}
