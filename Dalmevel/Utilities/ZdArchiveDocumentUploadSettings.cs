namespace Dalmevel.Utilities
{
    /// <summary>
    /// Specifies a list of options that can be used when uploading documents to a Dalmevel archive.
    /// 
    /// This class is used by the ZdArchiveFolder and ZdArchiveList classes.
    /// 
    /// To use these settings, create an instance of this class. If you plan to use the same setting
    /// for several document uploads, then it might be a good idea to create once instance of this
    /// class and keep it throughout. Now set the properties that you feel is relevant to the upload
    /// and pass it as an argument in the ZdArchiveFolder.AddDocument method. The upload will then
    /// take your settings into account.
    /// 
    /// These settings is not required and are optional. All properties have default values.
    /// </summary>
    public class ZdArchiveDocumentUploadSettings
    {
        ///<summary>
        ///Specify what should happen if the archive found an existing document using the external key.
        ///</summary>
        /// <remarks>
        /// As of version 7.5, this is specifying what should happen in 2 situations:
        /// - If there is already a document with the same external key.
        /// - If there is already a document with the name and path as the new document.
        /// 
        /// Default: ActionIfExistsType.Fail
        /// </remarks>
        public ActionIfExistsType ActionIfExists
        {
            // An upload made with a fresh instance uses Fail unless this is set.
            get { return actionIfExists; }
            set { actionIfExists = value; }
        }

        /// <summary>
        /// Default used when the caller leaves the option alone.
        /// </summary>
        private ActionIfExistsType actionIfExists = ActionIfExistsType.Fail; 
    }
}
