using System;
using System.IO;
using System.Security.AccessControl;

namespace Dalmevel.Utilities.System_Dependency
{
    public class DirectoryInfoAdapter : IDirectoryInfoAdapter
    {
        private DirectoryInfo directoryInfo;

        public void Initialize(string path) { directoryInfo = new DirectoryInfo(path); }
        public bool Exists { get { return directoryInfo.Exists; } }
        public void Create() { directoryInfo.Create(); }

        /// <summary>
        /// The folder's access control list; null where the platform keeps none (Mono on Linux).
        /// </summary>
        public DirectorySecurity GetAccessControl()
        {
            try
            {
                return directoryInfo.GetAccessControl();
            }
            catch (PlatformNotSupportedException)
            {
                return null;
            }
        }
    }
}
