/*
 * Keeps the site data settings in a static field that is loaded once when the type is first used
 * and then reloaded every 15 seconds by a repeating timer, so readers always get the result of the
 * most recent load. Reads go through GetDataConfig and the three properties built on it, while
 * SaveConfig writes through DefaultConfigFileManager without touching the cached field.
 */
namespace Oblelor.Common.Config
{
    using System.Data;
    using System.Management;
    using System.Timers;

    /// <summary>
    /// 站点基础数据 - 动态检测版
    /// </summary>
    public class SiteDataConfigs
    {
        private static object lockHelper;
        private static System.Timers.Timer configTimer;
        private static SiteDataInfo configInfo;

        static SiteDataConfigs()
        {
            lockHelper = new object();
            // 15000.0 milliseconds gives a reload every 15 seconds.
            configTimer = new System.Timers.Timer(15000.0);
            // The first value comes from LoadConfig, while timer reloads and ResetConfig use
            // LoadRealConfig.
            configInfo = (SiteDataInfo) DefaultConfigFileManager.LoadConfig();
            configTimer.AutoReset = true;
            configTimer.Enabled = true;
            configTimer.Elapsed += new ElapsedEventHandler(SiteDataConfigs.Timer_Elapsed);
            configTimer.Start();
        }

        private static void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            ResetConfig();
        }

        public static void ResetConfig()
        {
            // Replaces the cached reference as a whole, so a caller still holding an earlier
            // SiteDataInfo keeps the old values.
            configInfo = (SiteDataInfo) DefaultConfigFileManager.LoadRealConfig();
        }

        public static SiteDataInfo GetDataConfig()
        {
            return configInfo;
        }

        public static bool SaveConfig(SiteDataInfo datainfo)
        {
            DefaultConfigFileManager manager = new DefaultConfigFileManager();
            // The object to store is passed through the static ConfigInfo property, which is set
            // before the instance SaveConfig call.
            DefaultConfigFileManager.ConfigInfo = datainfo;
            return manager.SaveConfig();
        }

        public static string GetDBConnectString
        {
            get
            {
                string fileName = null;
                // DBConnectString is mapped from a site path to a file path, which is then
                // appended after the format text.
                fileName = SiteHelper.MapPath(GetDataConfig().DBConnectString);
                return string.Format(string.Intern("CONNECT_STRING_FORMAT{0}"), fileName);
            }
        }

        public static string GetTablePrefix
        {
            get
            {
                return GetDataConfig().TablePrefix;
            }
        }

        public static string GetDbType
        {
            get
            {
                return GetDataConfig().DbType;
            }
        }
	}
}
