/*
 * Writes an XML-shaped diagnostic trace of the process through System.Diagnostics.Trace, but only
 * when the registry key for the chosen component holds a positive Debugging value. LogAppStartInfo
 * must run first: it may add a file listener under the temp folder, then opens an Application
 * element holding a system summary from WMI and the registry. LogStartFunction and LogEndFunction
 * wrap each traced call in a Function element with memory, handle and I/O snapshots. LogAppEndInfo
 * closes the Application element. Every writer checks for more than one trace listener, and
 * element nesting relies on the global Trace indent level that all these calls share.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;

using Microsoft.Win32;
using System.Globalization;
using System.Management;
using System.Runtime.InteropServices;

namespace Dalmevel.Core
{
    public class ZdPerfMon
    {
        /// <summary>
        /// Picks which HKLM key LogAppStartInfo reads the Debugging flag from.
        /// </summary>
        public enum ZdComponent
        {
            ZdClient = 0,
            ZdApi = 1,
            ZdExtUtils = 2,
            ZdServer = 3
        }

        // Singleton to make sure, that only one instance occurs at a time
        private static ZdPerfMon instance;

        /// <summary>
        /// With uiFlags 0, GetGuiResources returns the process's GDI object count.
        /// </summary>
        [DllImport("User32", EntryPoint = "GetGuiResources")]
        private static extern int GetGuiResources(IntPtr hProcess, int uiFlags);

        public static ZdPerfMon ThePerfMon
        {
            get
            {
                if (instance == null)
                {
                    // The second null check inside the lock stops two threads that both passed the
                    // outer check from each creating an instance.
                    lock (typeof(ZdPerfMon))
                        if (instance == null)
                        {
                            instance = new ZdPerfMon();
                        }
                }

                return instance;
            }
        }

        private ZdPerfMon()
        {
            // Each trace line reaches the file at once, so the log stays complete even if the
            // process ends without flushing.
            Trace.AutoFlush = true; // write every change to the file straight away
        }

        public void LogAppStartInfo(ZdComponent component)
        {
            string registryKeyPath = string.Empty;
            string logFilePath = string.Empty;

            // An unmatched component leaves the key path empty, so no listener is added.
            switch (component)
            {
                case ZdComponent.ZdClient:
                    registryKeyPath = @"Software\Pribevel\ZenvoVel";
                    break;
                case ZdComponent.ZdApi:
                    registryKeyPath = @"Software\Pribevel\DalmevelAPI";
                    break;
                case ZdComponent.ZdExtUtils:
                    registryKeyPath = @"Software\Pribevel\Dalmevel External Utilities";
                    break;
                case ZdComponent.ZdServer:
                    registryKeyPath = @"Software\Pribevel\Dalmevel Document Converter";
                    break;
            }
            // This gives a path like <temp>\Zd Debugging\<process name>
            // (yyyy-MM-dd_HH-mm-ss.ff).xml. The hundredths of a second in the timestamp separate
            // logs from processes started close together.
            logFilePath = Path.Combine(Path.GetTempPath(), Path.Combine("Zd Debugging", string.Format("{0} ({1:yyyy-MM-dd_HH-mm-ss.ff}).xml", Process.GetCurrentProcess().ProcessName, DateTime.Now)));

            // The log path is always non-empty here, so only the registry key path decides this
            // test.
            if (registryKeyPath != string.Empty && logFilePath != string.Empty)
            {
                try
                {
                    RegistryKey rk = Registry.LocalMachine.OpenSubKey(registryKeyPath);

                    if (rk != null)
                    {
                        // A missing value unboxes null and a non-DWORD value fails the cast.
                        // Either exception lands in the catch below, which leaves tracing off.
                        int isDebugOn = (int)rk.GetValue("Debugging");

                        if (isDebugOn > 0)
                        {
                            if (!Directory.Exists(Path.GetDirectoryName(logFilePath)))
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(logFilePath));
                            }
                            // This listener is what lifts Trace.Listeners.Count above 1 and
                            // switches on all the writers in this class.
                            Trace.Listeners.Add(new TextWriterTraceListener(logFilePath));
                        }
                    }
                }
                catch
                {
                    // soft failure
                }
            }


            // Trace.Listeners normally starts with only the default listener, so a count above 1
            // means some listener was added, here or elsewhere.
            if (Trace.Listeners.Count > 1)
            {
                Trace.WriteLine(string.Format("<Application Name=\"{0}\" StartupTime=\"{1}\">", Process.GetCurrentProcess().ProcessName, DateTime.Now.ToString()));
                Trace.Indent();

                writeSystemInformation();
            }
        }

        private void writeTag(string tagName, string value)
        {
            Trace.WriteLine(string.Format("<{0}>{1}</{0}>", tagName, value));
        }

        private void writeSystemInformation()
        {
            Trace.WriteLine("<SystemInformation>");
            Trace.Indent();

            // One searcher is reused for all three queries by swapping its query string.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_OperatingSystem");
            foreach (ManagementObject mo in searcher.Get())
            {
                writeTag("OS", mo["Caption"].ToString());
                writeTag("OSArchitecture", mo["OSArchitecture"].ToString());
                writeTag("OSLanguage", mo["OSLanguage"].ToString());
                writeTag("OSVersion", mo["Version"].ToString());
            }

            searcher.Query.QueryString = "select * from Win32_ComputerSystem";
            foreach (ManagementObject mo in searcher.Get())
            {
                writeTag("TotalPhysicalMemory", mo["TotalPhysicalMemory"].ToString());
            }

            // Each CPU that WMI reports gets its own Processor element inside this wrapper.
            Trace.WriteLine("<Processors>");
            Trace.Indent();
            searcher.Query.QueryString = "select * from Win32_Processor";
            foreach (ManagementObject mo in searcher.Get())
            {
                Trace.WriteLine("<Processor>");
                Trace.Indent();

                writeTag("Name", mo["Name"].ToString());
                writeTag("MaxClockSpeed", mo["MaxClockSpeed"].ToString());
                writeTag("AddressWidth", mo["AddressWidth"].ToString());
                writeTag("NumberOfCores", mo["NumberOfCores"].ToString());
                writeTag("NumberOfLogicalProcessors", mo["NumberOfLogicalProcessors"].ToString());

                Trace.Unindent();
                Trace.WriteLine("</Processor>");
            }
            Trace.Unindent();
            Trace.WriteLine("</Processors>");

            if (IsOutlookInstalled())
            {
                writeTag("OutlookInstalled", "true");
                writeTag("OutlookVersion", this.GetOfficeVersion().ToString());
            }
            else
            {
                writeTag("OutlookInstalled", "false");
            }

            Trace.Unindent();
            Trace.WriteLine("</SystemInformation>");
        }

        private void writeMemoryInformation()
        {
            // The timestamp uses ten-thousandths of a second, so the snapshots taken by
            // LogStartFunction and LogEndFunction can be subtracted to time a call.
            Trace.WriteLine(string.Format("<MemoryInformation Time=\"{0:HH:mm:ss.ffff}\">", DateTime.Now));
            Trace.Indent();

            writeTag("NonPagedSystemMemorySize", Process.GetCurrentProcess().NonpagedSystemMemorySize64.ToString());
            writeTag("PagedSystemMemorySize", Process.GetCurrentProcess().PagedSystemMemorySize64.ToString());
            writeTag("PagedMemorySize", Process.GetCurrentProcess().PagedMemorySize64.ToString());
            writeTag("VirtualMemorySize", Process.GetCurrentProcess().PeakVirtualMemorySize64.ToString());
            // Passing false does not force a collection first, so this is the managed heap size as
            // it stands.
            writeTag("MemoryFromGC", System.GC.GetTotalMemory(false).ToString());
            writeTag("Threads", Process.GetCurrentProcess().Threads.Count.ToString());
            writeTag("Handles", Process.GetCurrentProcess().HandleCount.ToString());
            writeTag("GDICount", GetGuiResourcesGDICount().ToString());

            ulong IOReads, IOWrites;
            // The I/O tags are left out when WMI finds no process matching this name.
            if (GetCurrentProcessInfo(out IOReads, out IOWrites))
            {
                writeTag("IOReads", IOReads.ToString());
                writeTag("IOWrites", IOWrites.ToString());
            }

            writeTag("CacheSize", StorageOfItems.Documents.Count.ToString());
            Trace.Unindent();
            Trace.WriteLine("</MemoryInformation>");
        }

        /// <summary>
        /// This Unindent pairs with the Indent from LogAppStartInfo, so it should be called once,
        /// at shutdown.
        /// </summary>
        public void LogAppEndInfo()
        {
            if (Trace.Listeners.Count > 1)
            {
                Trace.Unindent();
                Trace.WriteLine("</Application>");
            }
        }

        /// <summary>
        /// Each call must be matched by LogEndFunction. Otherwise the Function elements and the
        /// indent level stop balancing.
        /// </summary>
        public void LogStartFunction(string name)
        {
            if (Trace.Listeners.Count > 1)
            {
                Trace.WriteLine(string.Format("<Function Name=\"{0}\" Time=\"{1:HH:mm:ss.ffff}\">", name, DateTime.Now));
                Trace.Indent();

                writeMemoryInformation();
            }
        }

        public void LogEndFunction()
        {
            if (Trace.Listeners.Count > 1)
            {
                writeMemoryInformation();

                Trace.Unindent();
                Trace.WriteLine(string.Format("</Function>"));
            }
        }

        private bool IsOutlookInstalled()
        {
            // The version-independent ProgID is tried first. If it fails, the highest numeric
            // Office subkey under HKCU is used to try a versioned ProgID.
            Type objClassType = Type.GetTypeFromProgID("Outlook.Application", false);
            if (objClassType == null)
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office", false))
                {
                    if (key != null)
                    {
                        double highestVersion = 0;
                        double version = 0;
                        string[] versions = key.GetSubKeyNames();
                        for (int i = 0; i < versions.Length; i++)
                        {
                            version = 0;
                            try
                            {
                                // Parsing with en-US reads "16.0" as 16 in any culture. Names that
                                // are not numbers throw, are skipped, and leave version at 0.
                                version = Convert.ToDouble(versions[i], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
                            }
                            catch
                            {
                            }

                            if (version > highestVersion)
                            {
                                highestVersion = version;
                            }
                        }

                        if (highestVersion != 0)
                        {
                            // With subkeys "14.0" and "16.0" this tries "Outlook.Application.16".
                            // The Replace turns a comma decimal from a culture-formatted ToString
                            // into a dot.
                            objClassType = Type.GetTypeFromProgID("Outlook.Application." + highestVersion.ToString().Replace(",", "."), false);
                        }
                    }
                }
            }

            return objClassType != null;
        }

        private int GetOfficeVersion()
        {
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"Outlook.Application\CurVer", false))
            {
                if (key != null)
                {
                    // "Outlook.Application.16" yields 16 after the last dot. If the default value
                    // is missing, the fallback yields 9.
                    string currentVer = key.GetValue("", "Outlook.Application.9").ToString();
                    int pos = currentVer.LastIndexOf(".");
                    if (pos >= 0)
                    {
                        currentVer = currentVer.Remove(0, pos + 1);
                        return Convert.ToInt32(currentVer);
                    }
                }
            }

            // 0 is returned when the CurVer key is absent or its value has no dot.
            return 0;
        }

        private bool GetCurrentProcessInfo(out ulong IOReads, out ulong IOWrites)
        {
            IOReads = 0;
            IOWrites = 0;

            // Backslashes and single quotes are escaped so the name fits inside the WQL string
            // literal.
            string processFileName = (Process.GetCurrentProcess().ProcessName + ".exe").Replace("\\", "\\\\").Replace("'", "\\'");
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(string.Format("select Name,ReadOperationCount,WriteOperationCount from Win32_Process where Name='{0}'", processFileName));
            foreach (ManagementObject mo in searcher.Get())
            {
                IOReads = (ulong)mo["ReadOperationCount"];
                IOWrites = (ulong)mo["WriteOperationCount"];

                // Only the first matching process is read. With several processes of the same
                // executable name, the counts may belong to another one.
                return true;
            }

            return false;
        }

        private static int GetGuiResourcesGDICount()
        {
            return GetGuiResources(Process.GetCurrentProcess().Handle, 0);
        }
    }
}
