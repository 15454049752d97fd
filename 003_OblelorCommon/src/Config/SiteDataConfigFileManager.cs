/*
 * Keeps one shared SiteDataInfo read from Config\SiteData.config and reloads it through
 * DefaultConfigFileManager.LoadConfig. The static constructor resolves the path, records the
 * file's last write time and deserializes the first instance. GetConfigInfo and GetNewConfigInfo
 * pass that time by ref and store the cast result of LoadConfig as the new instance. The path is
 * resolved once and cached in _mappath: from the web root when an HttpContext exists, otherwise
 * from the app domain base directory.
 */
using System;
using System.IO;
using System.Web;

namespace Oblelor.Common.Config
{
    /// <summary>
    /// 站点静态配置文件info管理类
    /// </summary>
    internal class SiteDataConfigFileManager : Oblelor.Common.Config.DefaultConfigFileManager
    {
        private static object _instance;

        private static object _sync = new object();
        /// <summary>
        /// Last write time taken in the static constructor; passed by ref so LoadConfig can update
        /// it between reloads.
        /// </summary>
        private static DateTime  _configtime;

        public static object  _mappath = null;

        static SiteDataConfigFileManager()
        {
            _configtime = File.GetLastWriteTime(ConfigFilePath);
            _instance = (SiteDataInfo)DefaultConfigFileManager.DeserializeInfo(ConfigFilePath, typeof(SiteDataInfo));
        }

        /// <summary>
        /// 配置文件info实例
        /// </summary>
        public static IConfigInfo Instance
        {
            get { return (IConfigInfo)SiteDataConfigFileManager._instance; }
            // The cast means assigning any IConfigInfo that is not a SiteDataInfo throws
            // InvalidCastException.
            set { SiteDataConfigFileManager._instance = (SiteDataInfo)value; }
        }

        private static string  ConfigFilePath
        {
            get
            {
                if (_mappath == null)
                {
                    HttpContext context =HttpContext.Current;

                    if (context != null)
                    {
                        _mappath = context.Server.MapPath("~/") + @"Config\SiteData.config";
                    }
                    else
                    {
                        _mappath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Config\SiteData.config");
                    }

                    // The existence check runs only on the first read; later reads return the
                    // cached path even if the file has since gone. A throw here during the static
                    // constructor leaves the type unusable.
                    if (!File.Exists((string)_mappath))
                    {
                        throw new Exception("获取WEB应用程序路径出错:错误编号:code:" + "");
                    }
                }

                return (string)_mappath;
            }
        }

        public static SiteDataInfo GetConfigInfo()
        {
            object info = DefaultConfigFileManager.LoadConfig(ref SiteDataConfigFileManager._configtime, ConfigFilePath, SiteDataConfigFileManager.Instance);
            SiteDataConfigFileManager._instance = (SiteDataInfo)info;
            return (Instance as SiteDataInfo);
        }

        public static SiteDataInfo GetNewConfigInfo()
        {
            // Differs from GetConfigInfo only by passing false as the extra LoadConfig argument.
            object info = DefaultConfigFileManager.LoadConfig(ref SiteDataConfigFileManager._configtime, ConfigFilePath, SiteDataConfigFileManager.Instance, false);
            SiteDataConfigFileManager._instance = (SiteDataInfo)info;
            return (Instance as SiteDataInfo);
        }

        public override bool SaveConfig()
        {
            // Writes the current shared instance back to the same cached path.
            bool result = SaveConfig(ConfigFilePath, SiteDataConfigFileManager.Instance);
            return result;
        }
    }
}
