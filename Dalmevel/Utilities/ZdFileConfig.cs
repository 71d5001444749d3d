/*
 * Saves and loads the same settings XML as ZdAdConfig, but in a plain file chosen by the caller,
 * and clears the config's dirty flag after a save. It also supplies the network config file name
 * and a local cache file path. It decides whether that cache is recent enough to use: a cache
 * written less than seven days ago is valid.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Dalmevel.Core;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Utilities
{

    [ComVisible(false)]
    public class ZdFileConfig
    {
        private ZdConfig zdConfig;

        public ZdFileConfig(ZdConfig config)
        {
            this.zdConfig = config;
        }

        /// <summary>
        /// StreamWriter replaces any existing file at that path; IsDirty is cleared only after the
        /// write and close succeed.
        /// </summary>
        public void Save(string filename)
        {
            var writer = new StreamWriter(filename);
            writer.Write(zdConfig.CreateSettingsXml());
            writer.Close();

            // indicate that we are not dirty
            zdConfig.IsDirty = false;
        }

        public void Load(string filename)
        {
            var reader = new StreamReader(filename);
            zdConfig.SetSettingsXml(reader.ReadToEnd());
            reader.Close();
        }

        public static string NetworkConfigFilename
        {
            get
            {
                return "config.xml";
            }
        }

        public static string ConfigCacheFilepath
        {
            get
            {
                // The cache sits under a fixed name in the folder returned by
                // ZDFileInfo.GetLocalFolder.
                string cacheFolder = ZDFileInfo.GetLocalFolder();
                string cacheFile = Path.Combine(cacheFolder, "configcache.xml");

                return cacheFile;
            }
        }

        public static bool IsCacheValid()
        {
            try
            {
                DateTime modifiedTime = File.GetLastWriteTime(ConfigCacheFilepath);
                DateTime now = DateTime.Now;
                // Worked case: for a file written three days ago, now is earlier than modified
                // time plus seven days, so the result is true; for one written eight days ago it
                // is false. GetLastWriteTime reports a missing file with a far-past time, so a
                // missing cache also counts as invalid.
                if (now < modifiedTime.AddDays(7))
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                // Logging is skipped when no logger is set, so the check can run before logging is
                // configured.
                if (Logger.IsLoggerSet())
                {
                    Logger.Log(LogLevels.Info, e, "Unable to read cached config file");
                }

                if (e is ArgumentException ||
                    e is NullReferenceException ||
                    e is IOException ||
                    e is UnauthorizedAccessException ||
                    e is NotSupportedException )
                {
                    //The cache is treated as invalid
                }
                else
                {
                    throw;
                }
            }
            return false;
        }

    }

}
