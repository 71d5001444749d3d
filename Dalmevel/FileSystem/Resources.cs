/*
 * Exposes localized message texts through one shared ResourceManager. Each property looks up its
 * text anew on every read, under a key equal to its own name, so the text follows the current UI
 * culture at the time of the call.
 */
namespace Dalmevel.FileSystem
{
    using System.Resources;

    /// <summary>
    /// The strings of Resources.resx, embedded as Dalmevel.FileSystem.Resources.resources.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The base name must match the embedded resource's name in this assembly. If it does not,
        /// the first property read throws MissingManifestResourceException.
        /// </summary>
        internal static readonly ResourceManager ResourceManager = new ResourceManager("Dalmevel.FileSystem.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// GetString returns null, rather than throwing, when a key is absent from the resource
        /// file.
        /// </summary>
        internal static string UserReason_UnexpectedError
        {
            get { return ResourceManager.GetString("UserReason_UnexpectedError"); }
        }

        internal static string AdminAction_UnexpectedError
        {
            get { return ResourceManager.GetString("AdminAction_UnexpectedError"); }
        }

        internal static string UserReason_PathTooLong
        {
            get { return ResourceManager.GetString("UserReason_PathTooLong"); }
        }

        internal static string UserReason_AccessDenied
        {
            get { return ResourceManager.GetString("UserReason_AccessDenied"); }
        }

        internal static string AdminAction_AccessDenied
        {
            get { return ResourceManager.GetString("AdminAction_AccessDenied"); }
        }

        internal static string AdminReason_IOError
        {
            get { return ResourceManager.GetString("AdminReason_IOError"); }
        }

        internal static string AdminAction_IOError
        {
            get { return ResourceManager.GetString("AdminAction_IOError"); }
        }

        internal static string UserReason_IOError
        {
            get { return ResourceManager.GetString("UserReason_IOError"); }
        }

        internal static string UserAction_IOError
        {
            get { return ResourceManager.GetString("UserAction_IOError"); }
        }
    }
}
