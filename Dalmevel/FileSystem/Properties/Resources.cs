/*
 * Reads administrator message texts from the assembly's embedded resources by key, with one
 * property per key. Each getter calls GetString on the shared ResourceManager, which chooses the
 * culture from the current thread's UI culture.
 */
namespace Dalmevel.FileSystem.Properties
{
    using System.Resources;

    /// <summary>
    /// The strings of Resources.resx, embedded as Dalmevel.FileSystem.Properties.Resources.resources.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The base name must match the embedded resource's name without the .resources suffix; if
        /// it does not, every getter throws MissingManifestResourceException.
        /// </summary>
        internal static readonly ResourceManager ResourceManager = new ResourceManager("Dalmevel.FileSystem.Properties.Resources", typeof(Resources).Assembly);

        internal static string AdminReason_FailedInitializeTemporaryFileManager
        {
            // Returns null when the key is missing from the resource file.
            get { return ResourceManager.GetString("AdminReason_FailedInitializeTemporaryFileManager"); }
        }

        internal static string AdminReason_UninitializedTemporaryFileManager
        {
            get { return ResourceManager.GetString("AdminReason_UninitializedTemporaryFileManager"); }
        }

        internal static string AdminReason_TargetFolderNotMatching
        {
            get { return ResourceManager.GetString("AdminReason_TargetFolderNotMatching"); }
        }

        internal static string AdminReason_AddFileFailed
        {
            get { return ResourceManager.GetString("AdminReason_AddFileFailed"); }
        }

        internal static string AdminResult_DeleteFailed
        {
            get { return ResourceManager.GetString("AdminResult_DeleteFailed"); }
        }

        internal static string AdminReason_DeleteFailed
        {
            get { return ResourceManager.GetString("AdminReason_DeleteFailed"); }
        }
    }
}
