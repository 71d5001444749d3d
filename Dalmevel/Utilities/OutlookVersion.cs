/*
 * Reads the default value of the Outlook.Application CurVer key, a ProgID, and takes the number
 * after its last dot as the major version.
 */
using System;
using Microsoft.Win32;

namespace Dalmevel.Utilities
{
    /// <summary>
    /// The major version of the installed Outlook, as registered for Outlook.Application (0 when none is).
    /// </summary>
    public static class OutlookVersion
    {
        public const int None = 0;
        public const int Outlook2000 = 9;
        public const int OutlookXP = 10;
        public const int Outlook2003 = 11;
        public const int Outlook2007 = 12;
        public const int Outlook2010 = 14;
        public const int Outlook2013 = 15;
        public const int Outlook2016 = 16;

        public static int GetOutlookVersion()
        {
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"Outlook.Application\CurVer"))
            {
                string progId = key == null ? null : key.GetValue(null) as string;
                int version;
                // For example, "Outlook.Application.16" yields 16. A missing key, a missing value
                // or a non-numeric suffix yields None.
                if (progId == null || !int.TryParse(progId.Substring(progId.LastIndexOf('.') + 1), out version))
                    return None;
                return version;
            }
        }
    }
}
