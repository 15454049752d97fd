/*
 * Gathers a snapshot of the web server and its host for the running request: the constructor reads
 * request server variables, runtime and environment values, a registry value and two kernel32
 * calls, and stores each result in a string or struct property. Current reuses an instance held in
 * the request's Items collection or builds a new one. CheckObject and GetObj test whether a COM
 * object can be created, and GetCPUInfo turns WMI instances into a DataTable, signalling failure
 * through a null result plus ExceptionMessage. Each string the code needs is produced by the Text
 * helper.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Web;
using Microsoft.Win32;

namespace Oblelor.Common
{
    /// <summary>
    /// All properties except ExceptionMessage are filled once, in the constructor; the setters are
    /// public, so callers can overwrite any value afterward.
    /// </summary>
    public class ServerInfo
    {
        private string machineName;
        private string serverName;
        private string ipAddress;
        private string port;
        private string frameworkLanguage;
        private string frameworkVersion;
        private string serverTime;
        private string osVersion;
        private string ieVersion;
        private string iis;
        private string tickCount;
        private string scriptTimeout;
        private string physicalPath;
        private string translatedPath;
        private string systemRoot;
        private string programFiles;
        private string logicalDrive;
        private string serverTimezone;
        /// <summary>
        /// Filled by GetSystemInfo during construction; copied in and out by value because it is a
        /// struct.
        /// </summary>
        private CPU_INFO cpuInfo;
        private MEMORY_INFO memoryInfo;
        /// <summary>
        /// Size of the managed heap in kilobytes at construction time.
        /// </summary>
        private double useMonery;
        /// <summary>
        /// Written only by GetCPUInfo when it catches an exception.
        /// </summary>
        private string exceptionMessage;

        /// <summary>
        /// Native call with no return value; it writes its results into the struct passed by
        /// reference, so the struct layout below must match what it expects.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetSystemInfo")]
        public static extern void GetSystemInfo(ref CPU_INFO cpuinfo);

        /// <summary>
        /// Same pattern as GetSystemInfo: the memory figures come back through the ref struct.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GlobalMemoryStatus")]
        public static extern void GlobalMemoryStatus(ref MEMORY_INFO meminfo);

        /// <summary>
        /// Must run inside an ASP.NET request, because HttpContext.Current is dereferenced at once
        /// with no null check.
        /// </summary>
        public ServerInfo()
        {
            HttpContext context = HttpContext.Current;
            MachineName = context.Server.MachineName;
            ServerName = context.Request.ServerVariables[Text(71760, 871885926)];
            IPAddress = context.Request.ServerVariables[Text(71584, 256838694)];
            Port = context.Request.ServerVariables[Text(71668, 704582112)];
            FrameworkLanguage = CultureInfo.InstalledUICulture.EnglishName;

            Version version = Environment.Version;
            // Joins the four parts of Environment.Version in order, Major, Minor, Build, Revision,
            // with a separator string between each pair.
            FrameworkVersion = string.Concat(new object[]
            {
                version.Major,
                Text(71548, 1805541449),
                version.Minor,
                Text(71560, 1370384625),
                version.Build,
                Text(71572, 2135319979),
                version.Revision
            });

            // Uses the current culture's default date and time format, so the text differs between
            // servers with different cultures.
            ServerTime = DateTime.Now.ToString();
            OSVersion = GetOSVersion();
            IEVersion = GetIEVersion();
            IIS = context.Request.ServerVariables[Text(71424, 1704868031)];

            // TickCount is milliseconds since boot as a signed int; the uint cast keeps values
            // past int.MaxValue positive, so the result holds until the 32-bit counter wraps after
            // about 49.7 days. Example: 7,200,000 ms / 3,600,000 gives 2 hours.
            int uptimeHours = (int)((uint)Environment.TickCount / 3600000u);
            TickCount = uptimeHours.ToString(Text(71404, 419010747));
            ScriptTimeout = context.Server.ScriptTimeout.ToString();

            PhysicalPath = context.Request.ServerVariables[Text(71132, 2042923969)];
            TranslatedPath = context.Request.ServerVariables[Text(71280, 178659042)];
            SystemRoot = Environment.ExpandEnvironmentVariables(Text(70916, 952747861));
            ProgramFiles = Environment.ExpandEnvironmentVariables(Text(71016, 1634663167));

            // A zeroed struct is handed to the native call, which overwrites its fields.
            CPU_INFO cpu = new CPU_INFO();
            GetSystemInfo(ref cpu);
            CPUInfo = cpu;

            MEMORY_INFO memory = new MEMORY_INFO();
            GlobalMemoryStatus(ref memory);
            MemoryInfo = memory;

            // GetLogicalDrives returns roots such as "C:\" and "D:\"; after joining with the
            // separator, each directory separator becomes a space, giving "C: " then the separator
            // then "D: ".
            LogicalDrive = string.Join(Text(70864, 571506627), Directory.GetLogicalDrives()).Replace(Path.DirectorySeparatorChar, ' ');

            DateTime now = DateTime.Now;
            // The two clock reads happen a moment apart, so the difference is not an exact whole
            // number; rounding to whole hours absorbs that, and half-hour zones such as +5:30 also
            // come out as a whole number.
            int offset = (int)Math.Round((now - DateTime.UtcNow).TotalHours);
            // Only positive offsets get an extra prefix, since negative numbers already carry
            // their minus sign; zero prints as "0".
            ServerTimezone = offset > 0 ? Text(70852, 1540634690) + offset.ToString() : offset.ToString();
            // Passing false reads the heap size without forcing a collection; 2,097,152 bytes
            // becomes 2048.
            UseMonery = GC.GetTotalMemory(false) / 1024d;
        }

        public static ServerInfo Current
        {
            // A fresh instance is not stored back into Items, so each call without a cached entry
            // runs every collector again, including registry and native calls.
            get
            {
                ServerInfo info;
                if (HttpContext.Current.Items[Text(71852, 1517376085)] != null)
                {
                    info = (ServerInfo)HttpContext.Current.Items[Text(71936, 1927253723)];
                }
                else
                {
                    info = new ServerInfo();
                }
                return info;
            }
        }

        /// <summary>
        /// Picks a label from the platform and version numbers; any case not matched below falls
        /// back to the default label held in name.
        /// </summary>
        private string GetOSVersion()
        {
            string name = Text(72020, 2020038866);
            string result;
            OperatingSystem os = Environment.OSVersion;
            switch (os.Platform)
            {
                case PlatformID.Win32Windows:
                    // The Win32Windows branch tells versions apart by minor number 0, 10 or 90,
                    // and for 10 also by the revision compared as text.
                    int minor = os.Version.Minor;
                    if (minor == 0)
                    {
                        result = Text(73736, 1760419774);
                    }
                    else if (minor == 10)
                    {
                        if (os.Version.Revision.ToString() == Text(73420, 1325090930))
                        {
                            result = Text(73136, 1079419103);
                        }
                        else
                        {
                            result = Text(73052, 1625189022);
                        }
                    }
                    else if (minor == 90)
                    {
                        result = Text(73572, 1770270743);
                    }
                    else
                    {
                        result = Text(73464, 1236254702);
                    }
                    break;

                case PlatformID.Win32NT:
                    // Only major versions 3, 4 and 5 change the label; for major 5, only minors 0,
                    // 1 and 2 do. A version such as 6.1 keeps the default label.
                    switch (os.Version.Major)
                    {
                        case 3:
                            name = Text(72848, 1871708239);
                            break;
                        case 4:
                            name = Text(72652, 1617648849);
                            break;
                        case 5:
                            switch (os.Version.Minor)
                            {
                                case 0:
                                    name = Text(72472, 962515404);
                                    break;
                                case 1:
                                    name = Text(72308, 88715643);
                                    break;
                                case 2:
                                    name = Text(72128, 410385246);
                                    break;
                            }
                            break;
                    }
                    result = name;
                    break;

                default:
                    result = name;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Any exception from CreateObject, such as an unregistered ProgID, is turned into false;
        /// the created object is discarded and used only as a test.
        /// </summary>
        public bool CheckObject(string ObjString)
        {
            bool result;
            try
            {
                HttpContext.Current.Server.CreateObject(ObjString);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        public string GetObj(string Obj)
        {
            // Maps the CheckObject result onto one of two display strings.
            string result = CheckObject(Obj) ? Text(73968, 484532593) : Text(73900, 2054285977);
            return result;
        }

        private string GetIEVersion()
        {
            // The subkey must exist, because OpenSubKey returns null for a missing key and the
            // next line calls GetValue on it.
            RegistryKey key = Registry.LocalMachine.OpenSubKey(Text(74220, 1419118163));
            // GetValue returns the supplied default when the value name is missing, so the result
            // is only empty-safe once the key has opened.
            string version = key.GetValue(Text(74632, 1725508422), Text(74652, 1349587785)).ToString();
            return version;
        }

        /// <summary>
        /// Returns a table with one row per WMI instance, or null after any exception, in which
        /// case ExceptionMessage holds the reason.
        /// </summary>
        public DataTable GetCPUInfo()
        {
            DataTable table = new DataTable();
            // The first column is created before the try block and then reused as a variable for
            // each later column.
            DataColumn column = new DataColumn();
            DataTable result = null;
            try
            {
                ManagementClass management = new ManagementClass(Text(74696, 866275150));
                ManagementObjectCollection instances = management.GetInstances();

                column.DataType = Type.GetType(Text(77340, 309572237));
                column.ColumnName = Text(77440, 806669267);
                // Auto-increment with seed 1 and step 1 numbers the rows 1, 2, 3 in insertion
                // order; the loop below never sets this column.
                column.AutoIncrement = true;
                column.AutoIncrementSeed = 1L;
                column.AutoIncrementStep = 1L;
                table.Columns.Add(column);

                column = new DataColumn();
                column.DataType = Type.GetType(Text(77232, 2020812405));
                column.ColumnName = Text(77140, 1093801252);
                table.Columns.Add(column);

                column = new DataColumn();
                column.DataType = Type.GetType(Text(77032, 1816410098));
                column.ColumnName = Text(76940, 1603869569);
                table.Columns.Add(column);

                column = new DataColumn();
                column.DataType = Type.GetType(Text(76832, 1222097519));
                column.ColumnName = Text(76692, 780568845);
                table.Columns.Add(column);

                column = new DataColumn();
                column.DataType = Type.GetType(Text(76476, 1435753047));
                column.ColumnName = Text(76584, 587771811);
                table.Columns.Add(column);

                column = new DataColumn();
                column.DataType = Type.GetType(Text(76368, 1061887841));
                column.ColumnName = Text(76276, 667150722);
                table.Columns.Add(column);

                column = new DataColumn();
                column.DataType = Type.GetType(Text(76068, 1178141323));
                column.ColumnName = Text(76176, 1671172172);
                table.Columns.Add(column);

                // Each instance fills six of the seven columns from six WMI properties; a missing
                // property name throws and sends control to the catch block.
                ManagementObjectCollection.ManagementObjectEnumerator enumerator = instances.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    ManagementObject item = (ManagementObject)enumerator.Current;
                    DataRow row = table.NewRow();
                    row[Text(75884, 493405504)] = item[Text(75976, 270097681)];
                    row[Text(75700, 1390378377)] = item[Text(75792, 1954995523)];
                    row[Text(75020, 1358997795)] = item[Text(75160, 883647837)];
                    row[Text(75300, 1096248327)] = item[Text(75408, 1697782564)];
                    row[Text(75516, 393888108)] = item[Text(75608, 1028169588)];
                    row[Text(74820, 964047721)] = item[Text(74920, 1896148815)];
                    table.Rows.Add(row);
                }
                result = table;
            }
            catch (Exception ex)
            {
                // Success never clears this message, so a value may remain from an earlier failure
                // on the same instance.
                ExceptionMessage = ex.Message;
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Meaningful only right after GetCPUInfo returns null.
        /// </summary>
        public string ExceptionMessage
        {
            get { return exceptionMessage; }
            set { exceptionMessage = value; }
        }

        /// <summary>
        /// Kilobytes of managed heap as measured in the constructor, not a live figure.
        /// </summary>
        public double UseMonery
        {
            get { return useMonery; }
            set { useMonery = value; }
        }

        public MEMORY_INFO MemoryInfo
        {
            get { return memoryInfo; }
            set { memoryInfo = value; }
        }

        public CPU_INFO CPUInfo
        {
            get { return cpuInfo; }
            set { cpuInfo = value; }
        }

        /// <summary>
        /// Whole-hour offset from UTC, with a prefix only when positive.
        /// </summary>
        public string ServerTimezone
        {
            get { return serverTimezone; }
            set { serverTimezone = value; }
        }

        public string LogicalDrive
        {
            get { return logicalDrive; }
            set { logicalDrive = value; }
        }

        public string ProgramFiles
        {
            get { return programFiles; }
            set { programFiles = value; }
        }

        public string SystemRoot
        {
            get { return systemRoot; }
            set { systemRoot = value; }
        }

        public string TranslatedPath
        {
            get { return translatedPath; }
            set { translatedPath = value; }
        }

        public string PhysicalPath
        {
            get { return physicalPath; }
            set { physicalPath = value; }
        }

        public string ScriptTimeout
        {
            get { return scriptTimeout; }
            set { scriptTimeout = value; }
        }

        /// <summary>
        /// Whole hours since the machine started, formatted as text.
        /// </summary>
        public string TickCount
        {
            get { return tickCount; }
            set { tickCount = value; }
        }

        public string IIS
        {
            get { return iis; }
            set { iis = value; }
        }

        public string IEVersion
        {
            get { return ieVersion; }
            set { ieVersion = value; }
        }

        public string OSVersion
        {
            get { return osVersion; }
            set { osVersion = value; }
        }

        public string ServerTime
        {
            get { return serverTime; }
            set { serverTime = value; }
        }

        public string FrameworkVersion
        {
            get { return frameworkVersion; }
            set { frameworkVersion = value; }
        }

        public string FrameworkLanguage
        {
            get { return frameworkLanguage; }
            set { frameworkLanguage = value; }
        }

        public string Port
        {
            get { return port; }
            set { port = value; }
        }

        public string IPAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        public string ServerName
        {
            get { return serverName; }
            set { serverName = value; }
        }

        public string MachineName
        {
            get { return machineName; }
            set { machineName = value; }
        }

        /// <summary>
        /// Every string in the class is produced here from two integers; string.Intern makes
        /// repeated calls with the same arguments share one string instance.
        /// </summary>
        private static string Text(int offset, int key)
        {
            return string.Intern((string)HG6n4NvXesrVilggaU.ULhkUJ5IoY6XBG4b7b.QCKt1rmQ1(OEhwCculI7Nfm536pp.i.hd(offset), key));
        }

        /// <summary>
        /// Field order and sizes must match the structure GetSystemInfo writes; the UIntPtr fields
        /// are pointer-sized, so their width follows the process bitness.
        /// </summary>
        public struct CPU_INFO
        {
            public uint OEMID;
            public uint PageSize;
            public UIntPtr MinimumApplicationAddress;
            public UIntPtr MaximumApplicationAddress;
            public UIntPtr ActiveProcessorMask;
            public uint Count;
            public uint Type;
            public uint AllocationGranularity;
            public uint Level;
            public uint Revision;
        }

        /// <summary>
        /// Field order must match the structure GlobalMemoryStatus fills; the second field receives
        /// the percentage of memory in use, from 0 to 100.
        /// </summary>
        public struct MEMORY_INFO
        {
            public uint Length;
            public uint OnUse;
            public uint All;
            public uint CanUse;
            public uint Exchange;
            public uint CanExchange;
            public uint Virtual;
            public uint CanUseVirtual;
        }
    }
}
