namespace Dalmevel.FileSystem
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    using Utilities;
    using DataModel.Data;
    using DataModel.Interfaces;
    using DataObject = Dalmevel.DataModel.Data.DataObject;

    /// <summary>
    /// Converts file based data objects to files.
    /// </summary>
    public class FileDataObjectConverter : IDataObjectConverter
    {
        /// <summary>
        /// Indicates if this converter can handle the passed data object by returning true or false.
        /// </summary>
        /// <param name="dataObject">The system data object.</param>
        /// <returns>True or false</returns>
        public bool CanHandle(DataObject dataObject)
        {
            Logger.LogMethodStart();

            if (dataObject == null)
            {
                throw new ArgumentNullException("dataObject");
            }

            // A drop counts only when every entry is an existing file. One folder in the drop
            // rejects all of it.
            if (dataObject.GetDataPresent(DataFormats.FileDrop) && dataObject.GetData(DataFormats.FileDrop) != null)
            {
                string[] files = (string[])dataObject.GetData(DataFormats.FileDrop);

                foreach (string file in files)
                {
                    // File.GetAttributes throws if the path no longer exists, so a vanished file
                    // makes CanHandle throw rather than return false.
                    if (IsFolder(file))
                    {
                        // we only want files
                        return false;
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the data object info based on the details in the data object passed in.
        /// </summary>
        /// <param name="dataObject">The system data object.</param>
        /// <returns>A data object info object</returns>
        public DataObjectInfo GetDataObjectInfo(DataObject dataObject)
        {
            if (dataObject == null)
            {
                throw new ArgumentNullException("dataObject");
            }

            DataObjectInfo info = new DataObjectInfo();
            // This assumes CanHandle has already accepted the object. With no FileDrop data, files
            // is null and reading Length throws.
            string[] files = (string[])dataObject.GetData(DataFormats.FileDrop);
            info.ItemCount = files.Length;

            return info;
        }

        /// <summary>
        /// Converts the data object to files.
        /// </summary>
        /// <param name="dataObject">The system data object.</param>
        /// <param name="temporaryFileManager">A service to use when handling temporary files</param>
        /// <returns>A string array of file names</returns>
        public string[] ConvertToFiles(DataObject dataObject, ITemporaryFileManager temporaryFileManager)
        {
            Logger.LogMethodStart();

            if (dataObject == null)
            {
                throw new ArgumentNullException("dataObject");
            }

            string[] files = (string[])dataObject.GetData(DataFormats.FileDrop);
            // A missing or empty drop gives an empty array, never null. temporaryFileManager is
            // not used, because the dropped paths are already files.
            return files != null && files.Length > 0 ? files : new string[0];
        }

        /// <summary>
        /// Tests whether the path is a folder.
        /// </summary>
        /// <param name="path">Relative or absolute file path.</param>
        /// <returns>True if path is a folder, false if a file.</returns>
        private static bool IsFolder(string path)
        {
            return (File.GetAttributes(path) & FileAttributes.Directory) == FileAttributes.Directory;
        }
    }
}
