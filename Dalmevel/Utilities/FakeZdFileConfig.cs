using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Dalmevel.Core;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Utilities
{
    [ComVisible(false)]
    public class FakeZdFileConfig
    {
        private FakeZdConfig zdConfig;
	
        public FakeZdFileConfig(FakeZdConfig config)
        {
            zdConfig = config;
        }

        /// <summary>
        /// Replaces the whole config contents with the file's XML.
        /// </summary>
        public void Load(string filename)
        {
            StreamReader sr = new StreamReader(filename);
            zdConfig.SetSettingsXml(sr.ReadToEnd());
            sr.Close();
        }

        public static string ConfigCacheFilepath
        {
            get
            {
                return Path.Combine(ZDFileInfo.GetLocalFolder(), "configcache.xml");
            }
        }

        public static bool IsCacheValid()
        {
            try
            {
                // A missing file yields a 1601 write time rather than an exception, so it counts
                // as invalid.
                DateTime ClientFile = File.GetLastWriteTime(ZdFileConfig.ConfigCacheFilepath);
                // The cache is valid for seven days after its last write; a future write time also
                // counts as valid.
                DateTime Now = DateTime.Now;

                // Cache is good for a while, but not for long - a day is a long time in the context,
                // so let's say a week. Our client can cope with some strangeness, and config files change
                // relatively little when compared to number of lookups.

                if (Now < ClientFile.AddDays(7))
                    return true;
            }
            catch (Exception exc)
            {
                Logger.Log(LogLevels.info, exc, "Unable to read cached config file");

                if ((exc is System.IO.IOException) ||
                    (exc is System.ArgumentException) ||
                    (exc is NotSupportedException) ||
                    (exc is System.UnauthorizedAccessException))
                {
                    // catching acceptable exception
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
