/*
 * Keeps a process-wide copy of the site's base configuration from an XML file and refreshes it on
 * a 15-second timer. SiteBaseConfigs is the public entry point: its static constructor loads the
 * config through SiteBaseConfigFileManager, and each timer tick replaces the cached object with
 * the result of ReloadConfig. The file manager resolves the file path once and keeps the file's
 * last write time next to its own static copy. Saving stores the given object in the manager's
 * static copy and writes it to that path.
 */
using System;
using System.Security.Cryptography;
using System.Security;
using System.Web;
using System.Timers;

namespace Oblelor.Common.Config
{
    /// <summary>
    /// 站点的基本信息配置管理器
    /// </summary>
    public class SiteBaseConfigs
    {
        private static object currentLock;

        static System.Timers.Timer t;

        static SiteBaseConfigInfo info;

        /// <summary>
        /// The config is loaded before the timer starts, so GetBaseConfig has a value from the
        /// first call.
        /// </summary>
        static SiteBaseConfigs()
        {
           
            currentLock = new object();


            // The interval is in milliseconds, so 15000 means a reload every 15 seconds; AutoReset
            // keeps it repeating.
            t = new Timer(15000);
            info = SiteBaseConfigFileManager.LoadConfig();
            t.AutoReset = true;
            t.Enabled = true;
            t.Elapsed += new ElapsedEventHandler(TimerCallBack);
            t.Start();

            
        }

        //time callback 
        private static void TimerCallBack(object sender, EventArgs e)
        {
            ResetConfig();
        }

        //重新载入配置文件
        public static void ResetConfig()
        {
            info = SiteBaseConfigFileManager.ReloadConfig();
        }

        /// <summary>
        /// 取得配置信息
        /// </summary>
        /// <returns></returns>
        public static SiteBaseConfigInfo GetBaseConfig()
        {
            // The field is read once into a local, so the caller gets one whole object even if a
            // timer tick swaps the field at the same moment.
            SiteBaseConfigInfo i = info;
            return i;
        }

        /// <summary>
        /// save the config
        /// </summary>
        public static bool SaveConfig(SiteBaseConfigInfo baseconfiginfo)
        {
            SiteBaseConfigFileManager manager = new SiteBaseConfigFileManager();
            // The object is stored in the manager's static copy first, because the instance
            // SaveConfig writes whatever that copy holds; SiteBaseConfigs.info still holds the old
            // object until the next reload.
            SiteBaseConfigFileManager.info = baseconfiginfo;
            return manager.SaveConfig();
        }

    }

    class SiteBaseConfigFileManager : DefaultConfigFileManager
    {
        private static object lock_info;
        private static SiteBaseConfigInfo _info;
        private static DateTime _LastWriteTime;
        public static string _xml_file_path;

        static SiteBaseConfigFileManager()
        {
            //init -- get last modify datetime from the file

            lock_info = new object();
            // The path is cleared before xml_file_path is read, so the getter resolves it and
            // checks that the file exists before the timestamp and contents are read.
            _xml_file_path = null;
            _LastWriteTime = System.IO.File.GetLastWriteTime(xml_file_path);
            _info = (SiteBaseConfigInfo)DeserializeInfo(xml_file_path, typeof(SiteBaseConfigInfo));
        }

        /// <summary>
        ///当前实际配置影响
        /// </summary>
        public static IConfigInfo info
        {
            get{ return _info; }
            // Any value that is not a SiteBaseConfigInfo fails here with an InvalidCastException.
            set{_info = (SiteBaseConfigInfo)value;}
        }

        /// <summary>
        /// 配置文件的路径
        /// </summary>
        public static string xml_file_path
        {
            get
            {
                if (_xml_file_path == null)
                {
                    System.Web.HttpContext CurrentContext = System.Web.HttpContext.Current;
                    // When there is no HTTP request, as on a timer thread, the path is built from
                    // the application base directory instead of Server.MapPath.
                    if (CurrentContext == null)
                    {
                        _xml_file_path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, OblelorConstant.SITECONFIGPATH);
                    }
                    else
                    {
                        _xml_file_path = CurrentContext.Server.MapPath(OblelorConstant.SITECONFIGPATH);
                    }
                    if (!System.IO.File.Exists(_xml_file_path))
                    {
                        throw new Exception("Current not look like config path ! \n");
                    }
                }
                return _xml_file_path;
            }
        }

        /// <summary>
        /// 载入配置项目
        /// </summary>
        /// <returns></returns>
        public static SiteBaseConfigInfo LoadConfig()
        {
            // The last write time is passed by reference so the base loader can update the stored
            // timestamp along with the cached object.
            _info = (SiteBaseConfigInfo)LoadConfig(ref _LastWriteTime, xml_file_path, info);
            return info as SiteBaseConfigInfo;
        }

        /// <summary>
        /// 重新载入配置项目
        /// </summary>
        /// <returns></returns>
        public static SiteBaseConfigInfo ReloadConfig()
        {
            _info = (SiteBaseConfigInfo)LoadConfig(ref _LastWriteTime, xml_file_path, info, false);
            return info as SiteBaseConfigInfo;
        }

        public override bool SaveConfig()
        {
            return SaveConfig(xml_file_path, info);
        }

    } 
}
