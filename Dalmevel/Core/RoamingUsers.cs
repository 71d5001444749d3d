/*
 * Reports whether roaming users are enabled, read from a named value under a local-machine
 * registry key. The result is held on one lazily created shared instance.
 */
namespace Dalmevel.Core
{
    using System;
    using Microsoft.Win32;
    using System.Runtime.InteropServices;

    /// <summary>
    /// RoamingUsers contains information about if dalmevel is setup for roaming users
    /// </summary>
    [ComVisible(false)]
    public class RoamingUsers
    {
        private bool isRead;
        private bool isRoaming;
        private static RoamingUsers theRoamingUsers;

        /// <summary>
        /// Protected, so instances come from TheRoamingUsers or subclasses. Roaming becomes true
        /// only when the RoamingUsers value is the string "1"; a missing key, a missing value or
        /// any other text leaves it false.
        /// </summary>
        protected RoamingUsers()
        {
            if (!this.isRead)
            {
                this.isRead = true;
                
                RegistryKey myKey = Registry.LocalMachine.OpenSubKey("Software\\Pribevel\\ZenvoVel");

                if (myKey != null)
                {
                    foreach (string valueName in myKey.GetValueNames())
                    {
                        if (valueName != null && valueName == "RoamingUsers")
                        {
                            string value = (string)myKey.GetValue(valueName);
                            
                            if (value != null && value.Length > 0 && value.Equals("1"))
                            {
                                this.isRoaming = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The instance is created on the first call and reused afterwards, so registry changes
        /// made later are not seen.
        /// </summary>
        public static RoamingUsers TheRoamingUsers()
        {
            if (theRoamingUsers == null)
            {
                theRoamingUsers = new RoamingUsers();
            }

            return theRoamingUsers;
        }

        /// <summary>
        /// Gets a value indicating whether Roaming
        /// </summary>
        public bool Roaming
        {
            get
            {
                return this.isRoaming;
            }
        }
    }
}
