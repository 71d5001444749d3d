using System.Linq;
using Microsoft.Win32;

namespace Dalmevel.Utilities
{
    /// <summary>
    /// Registry helpers (keys relative to HKEY_CURRENT_USER or HKEY_LOCAL_MACHINE) and text decoding.
    /// </summary>
    public static class CommonFunctions
    {
        /// <summary>
        /// The value, or null when the key or value is absent.
        /// </summary>
        public static object ReadHKCURegistryValue(string key, string name)
        {
            return ReadValue(Registry.CurrentUser, key, name);
        }

        public static object ReadHKLMRegistryValue(string key, string name)
        {
            return ReadValue(Registry.LocalMachine, key, name);
        }

        /// <summary>
        /// The machine value; when absent, defaultValue is written and returned.
        /// </summary>
        public static T ReadHKLMRegistryValueOrWriteIfNotThere<T>(string key, string name, T defaultValue)
        {
            using (RegistryKey readKey = Registry.LocalMachine.OpenSubKey(key))
            {
                object value = readKey == null ? null : readKey.GetValue(name);
                if (value != null)
                {
                    return (T)value;
                }
            }
            using (RegistryKey regKey = Registry.LocalMachine.CreateSubKey(key))
            {
                regKey.SetValue(name, defaultValue);
                return defaultValue;
            }
        }

        public static void WriteHKCURegistryValue(string key, string name, object value)
        {
            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(key))
            {
                regKey.SetValue(name, value);
            }
        }

        public static void DeleteHKLMRegistryValue(string key, string name)
        {
            using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(key, true))
            {
                if (regKey != null)
                {
                    regKey.DeleteValue(name, false);
                }
            }
        }

        /// <summary>
        /// Text printed through Crystal Reports comes out as glyph indices, 29 below the character codes:
        /// decoding adds 29 to each character, encoding subtracts it.
        /// </summary>
        public static string ConvertWith29Offset(string line, bool encode)
        {
            if (string.IsNullOrEmpty(line))
            {
                return line;
            }
            return new string(line.Select(c => (char)(encode ? c - 29 : c + 29)).ToArray());
        }

        private static object ReadValue(RegistryKey root, string key, string name)
        {
            using (RegistryKey regKey = root.OpenSubKey(key))
            {
                return regKey == null ? null : regKey.GetValue(name);
            }
        }
    }
}
